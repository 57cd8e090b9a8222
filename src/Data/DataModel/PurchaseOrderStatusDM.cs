/*
 * Returns every purchase order status row from a parameterless stored procedure, mapped onto
 * PurchaseOrderStatus.
 */
using Microsoft.EntityFrameworkCore;
using BrideRen.Models;

namespace BrideRen.Data.DataModel;

public class PurchaseOrderStatusDM : BaseDM
{
    public PurchaseOrderStatusDM(CDBDataContext context) : base(context)
    {
    }

    public List<PurchaseOrderStatus> GetByAll()
    {
        return dbCDB.dsPurchaseOrderStatus.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderStatusAll").ToList();
    }
      
}
