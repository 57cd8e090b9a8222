/*
 * Reads purchase orders through stored procedures mapped onto dsPurchaseOrder, and writes them
 * through the tracked tblPurchaseOrder set on the shared dbCDB context. Callers identify an order
 * by its GlobalId string, an upper-case GUID that Add generates and that Update and Remove use to
 * find the row, doing nothing when no row matches. Add and Update both recompute
 * PurchaseOrderStatusId from which dates are set, so the caller's status value is always
 * overwritten. Remove only marks the row as deleted, and every write stamps its audit dates with
 * DateHelper.GetLocalTime("PST").
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Models;
using BrideRen.Data.Table;
using BrideRen.Helpers;

namespace BrideRen.Data.DataModel;

public class PurchaseOrderDM : BaseDM
{
    public PurchaseOrderDM(CDBDataContext context) : base(context)
    {
    }

    public PurchaseOrder? GetByGlobalId(string pGlobalId)
    {
        // Materialising with ToList before SingleOrDefault is needed because EF Core cannot
        // compose further operators over an exec call; the result is null when the procedure
        // returns no row and an exception when it returns more than one.
        var spParameter = new SqlParameter("@GlobalId", pGlobalId);
        return dbCDB.dsPurchaseOrder.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderDetailByGlobalId @GlobalId", spParameter).ToList().SingleOrDefault();
    }

    /// <summary>
    /// Queries the table directly instead of a procedure, with no IsDeleted filter, and returns 0
    /// as the not-found value; duplicate GlobalIds make SingleOrDefault throw.
    /// </summary>
    public int GetIdByGlobalId(string strGlobalId)
    {
        var rec = dbCDB.tblPurchaseOrder.SingleOrDefault(a => a.GlobalId == strGlobalId);
        if (rec == null)
        {
            return 0;
        }

        return Convert.ToInt32(rec.PurchaseOrderId);
    }

    /// <summary>
    /// Every filtering rule lives in the named procedure; the method only binds the id, and no
    /// matching rows give an empty list.
    /// </summary>
    public List<PurchaseOrder> GetAllByOrgId(int pOrgId)
    {
        var spParameter = new SqlParameter("@OrganizationId", pOrgId);
        return dbCDB.dsPurchaseOrder.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderAllByOrgId @OrganizationId", spParameter).ToList();
    }
        
    public List<PurchaseOrder> GetAllBySupplierId(int pSupplierId)
    {
        var spParameter = new SqlParameter("@SupplierId", pSupplierId);
        return dbCDB.dsPurchaseOrder.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderAllBySupplierId @SupplierId", spParameter).ToList();
    }
        
    public List<PurchaseOrder> GetAllByItemId(int pItemId)
    {
        var spParameter = new SqlParameter("@ItemId", pItemId);
        return dbCDB.dsPurchaseOrder.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderAllByItemId @ItemId", spParameter).ToList();
    }
        
    public List<PurchaseOrder> GetAllByProjectId(int pProjectId)
    {
        var spParameter = new SqlParameter("@ProjectId", pProjectId);
        return dbCDB.dsPurchaseOrder.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderAllByProjectId @ProjectId", spParameter).ToList();
    }

    /// <summary>
    /// Returns the newly generated GlobalId, which is the key the other write methods expect.
    /// </summary>
    public string Add(PurchaseOrder pPurchaseOrder)
    {
        OrganizationDM orgDM = new OrganizationDM(dbCDB);
        orgDM.GetByOrgId(Convert.ToInt32(pPurchaseOrder.OrganizationId));

        // PurchaseOrderNumber comes from the organization's next-number sequence, so any number on
        // the input is ignored; CreatedBy takes the caller's UpdatedBy, and the status set here is
        // replaced further down.
        var rec = new tblPurchaseOrder
        {
            Description = StringHelper.GetValue(pPurchaseOrder.Description),
            Note = StringHelper.GetValue(pPurchaseOrder.Note),
            OrderNumber = StringHelper.GetValue(pPurchaseOrder.OrderNumber),
            PurchaseOrderNumber = orgDM.GetNextPurchaseOrderNumber(Convert.ToInt32(pPurchaseOrder.OrganizationId)),
            OrderSubTotal = pPurchaseOrder.OrderSubTotal,
            OrderShipping = pPurchaseOrder.OrderShipping,
            OrderTax = pPurchaseOrder.OrderTax,
            OrderDiscount = pPurchaseOrder.OrderDiscount,
            OrderTotal = pPurchaseOrder.OrderTotal,
            BillingPeriodId = pPurchaseOrder.BillingPeriodId,
            PurchaseOrderDate = DateHelper.RemoveTime(pPurchaseOrder.PurchaseOrderDate),
            PaymentFinancialAccountId = IntegerHelper.GetValue(pPurchaseOrder.PaymentFinancialAccountId),
            ExpenseCategoryId = IntegerHelper.GetValue(pPurchaseOrder.ExpenseCategoryId),
            PaymentReferenceNumber = pPurchaseOrder.PaymentReferenceNumber,
            IsPaid = pPurchaseOrder.IsPaid,
            IsExpense = pPurchaseOrder.IsExpense,
            IsAutoPay = pPurchaseOrder.IsAutoPay,
            SupplierId = IntegerHelper.GetValue(pPurchaseOrder.SupplierId),
            ProjectId = IntegerHelper.GetValue(pPurchaseOrder.ProjectId),
            PurchaseOrderStatusId = pPurchaseOrder.PurchaseOrderStatusId,
            OrganizationId = pPurchaseOrder.OrganizationId,
            IsDeleted = false,
            GlobalId = Guid.NewGuid().ToString().ToUpper(),
            CreatedBy = pPurchaseOrder.UpdatedBy,
            CreatedDate = DateHelper.GetLocalTime("PST"),
            UpdatedBy = pPurchaseOrder.UpdatedBy,
            UpdatedDate = DateHelper.GetLocalTime("PST")
        };

        // Each true flag stamps the order date, time removed, as that milestone's date; a flag
        // that is not true leaves the date null.
        if (pPurchaseOrder.IsReceived == true)
        {
            rec.ReceivedDate = DateHelper.RemoveTime(pPurchaseOrder.PurchaseOrderDate);
        }

        if (pPurchaseOrder.IsSubmitted == true)
        {
            rec.SubmittedDate = DateHelper.RemoveTime(pPurchaseOrder.PurchaseOrderDate);
        }

        if (pPurchaseOrder.IsPaid == true)
        {
            rec.PaidDate = DateHelper.RemoveTime(pPurchaseOrder.PurchaseOrderDate);
        }

        // Received outranks submitted, and paid has no effect on status: with both IsReceived and
        // IsSubmitted true the status is 4, and with only IsPaid true it is 1.
        if (rec.ReceivedDate.HasValue)
        {
            rec.PurchaseOrderStatusId = 4;
        }
        else if (rec.SubmittedDate.HasValue)
        {
            rec.PurchaseOrderStatusId = 3;
        }
        else
        {
            rec.PurchaseOrderStatusId = 1;
        }

        dbCDB.tblPurchaseOrder.Add(rec);
        // The GlobalId is generated client-side above, so it is already set on rec when
        // SaveChanges returns.
        dbCDB.SaveChanges();
        return rec.GlobalId;
    }

    /// <summary>
    /// Unlike Add, milestone dates come from the input's own SubmittedDate, ReceivedDate and
    /// PaidDate rather than from flags, and PurchaseOrderNumber, OrganizationId and the Created
    /// fields are never changed.
    /// </summary>
    public void Update(PurchaseOrder pPurchaseOrder)
    {
        OrganizationDM orgDM = new OrganizationDM(dbCDB);
        orgDM.GetByOrgId(Convert.ToInt32(pPurchaseOrder.OrganizationId));

        var rec = dbCDB.tblPurchaseOrder.SingleOrDefault(a => a.GlobalId == pPurchaseOrder.GlobalId);

        if (rec != null)
        {
            rec.Description = StringHelper.GetValue(pPurchaseOrder.Description);
            rec.Note = StringHelper.GetValue(pPurchaseOrder.Note);
            rec.OrderNumber = StringHelper.GetValue(pPurchaseOrder.OrderNumber);
            rec.OrderSubTotal = pPurchaseOrder.OrderSubTotal;
            rec.OrderShipping = pPurchaseOrder.OrderShipping;
            rec.OrderTax = pPurchaseOrder.OrderTax;
            rec.OrderDiscount = pPurchaseOrder.OrderDiscount;
            rec.OrderTotal = pPurchaseOrder.OrderTotal;
            rec.BillingPeriodId = pPurchaseOrder.BillingPeriodId;
            rec.PurchaseOrderDate = DateHelper.RemoveTime(pPurchaseOrder.PurchaseOrderDate);
            rec.PaymentFinancialAccountId = pPurchaseOrder.PaymentFinancialAccountId;
            rec.ExpenseCategoryId = IntegerHelper.GetValue(pPurchaseOrder.ExpenseCategoryId);
            rec.PaymentReferenceNumber = pPurchaseOrder.PaymentReferenceNumber;
            rec.IsExpense = pPurchaseOrder.IsExpense;
            rec.IsAutoPay = pPurchaseOrder.IsAutoPay;
            rec.SupplierId = IntegerHelper.GetValue(pPurchaseOrder.SupplierId);
            rec.ProjectId = IntegerHelper.GetValue(pPurchaseOrder.ProjectId);
            // Overwritten a few lines below by the date-based status rule.
            rec.PurchaseOrderStatusId = pPurchaseOrder.PurchaseOrderStatusId;
            rec.SubmittedDate = DateHelper.RemoveTime(pPurchaseOrder.SubmittedDate);
            rec.ReceivedDate = DateHelper.RemoveTime(pPurchaseOrder.ReceivedDate);
            rec.PaidDate = DateHelper.RemoveTime(pPurchaseOrder.PaidDate);

            // IsPaid is derived from PaidDate, so the input's IsPaid value is ignored; clearing
            // PaidDate marks the order unpaid.
            if (rec.PaidDate.HasValue == false)
            {
                rec.IsPaid = false;           
            }
            else
            {
                rec.IsPaid = true;
            }

            // Same precedence as in Add: a received date gives 4, else a submitted date gives 3,
            // else 1.
            if (rec.ReceivedDate.HasValue)
            {
                rec.PurchaseOrderStatusId = 4;
            }
            else if (rec.SubmittedDate.HasValue)
            {
                rec.PurchaseOrderStatusId = 3;
            }
            else
            {
                rec.PurchaseOrderStatusId = 1;
            }

            rec.UpdatedDate = DateHelper.GetLocalTime("PST");
            rec.UpdatedBy = pPurchaseOrder.UpdatedBy;

            dbCDB.SaveChanges();
        }
    }

    /// <summary>
    /// Soft delete: the row stays in the table with IsDeleted set, and a GlobalId with no match
    /// leaves the database untouched.
    /// </summary>
    public void Remove(PurchaseOrder pPurchaseOrder)
    {
        var rec = dbCDB.tblPurchaseOrder.SingleOrDefault(a => a.GlobalId == pPurchaseOrder.GlobalId);

        if (rec != null)
        {
            rec.IsDeleted = true;
            rec.UpdatedDate = DateHelper.GetLocalTime("PST");
            rec.UpdatedBy = pPurchaseOrder.UpdatedBy;
            dbCDB.SaveChanges();
        }
    }

}
