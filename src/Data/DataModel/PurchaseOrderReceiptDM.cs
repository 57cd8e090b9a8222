/*
 * Reads purchase order receipt rows for an organization through stored procedures, either all of
 * them or those for one year, mapped onto PurchaseOrderReceipt via dsPurchaseOrderReceipt.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Models;

namespace BrideRen.Data.DataModel;

public class PurchaseOrderReceiptDM : BaseDM
{
    public PurchaseOrderReceiptDM(CDBDataContext context) : base(context)
    {
    }

    public List<PurchaseOrderReceipt> GetAllByOrgId(int pOrgId)
    {
        var spParameter = new SqlParameter("@OrganizationId", pOrgId);
        return dbCDB.dsPurchaseOrderReceipt.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderReceiptAllByOrgId @OrganizationId", spParameter).ToList();
    }
        
    /// <summary>
    /// The exec passes the two values to the procedure by position, so the order OrganizationId
    /// then Year must match the procedure's parameter order, while each placeholder binds to its
    /// SqlParameter by name.
    /// </summary>
    public List<PurchaseOrderReceipt> GetAllByOrgIdYear(int pOrgId, int pYear)
    {
        var spParameterOrgId = new SqlParameter("@OrganizationId", pOrgId);
        var spParameterYear = new SqlParameter("@Year", pYear);
        return dbCDB.dsPurchaseOrderReceipt.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderReceiptAllByOrgIdYear @OrganizationId,@Year", spParameterOrgId,spParameterYear).ToList();
    }
}
