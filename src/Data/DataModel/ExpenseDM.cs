/*
 * Reads expenses and edits them in place, where each expense is stored as a tblPurchaseOrder row
 * matched by GlobalId. Reads run stored procedures into dsExpense. Each update method loads the
 * tracked purchase-order row, changes its own set of columns and commits with SaveChanges. Update
 * rewrites the editable fields and derives the paid state from PaidDate. UpdateCategory and
 * UpdatePaymentFinancialAccount each change a single column plus the audit fields.
 */
using BrideRen.Data.DataModel;
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class ExpenseDM : BaseDM
    {
        public ExpenseDM(CDBDataContext context) : base(context)
        {
        }

        public List<Expense> GetAllByOrgId(int pOrgId)
        {
            SqlParameter parameterOrgId = new SqlParameter("@OrganizationId", pOrgId);

            // The procedure shapes the rows into Expense, and lists are never read from
            // tblPurchaseOrder directly here.
            return dbCDB.dsExpense.FromSqlRaw(@"exec pr_SELECT_ExpenseAllByOrgId @OrganizationId", parameterOrgId).ToList();
        }
        public Expense GetByGlobalId(string pGlobalId)
        {
            SqlParameter parameterGlobalId = new SqlParameter("@GlobalId", pGlobalId);

            // ToList runs the exec, then SingleOrDefault returns null for no row and throws for
            // several.
            return dbCDB.dsExpense.FromSqlRaw(@"exec pr_SELECT_ExpenseDetailByGlobalId @GlobalId", parameterGlobalId)
                        .ToList()
                        .SingleOrDefault();
        }

        public void Update(Expense pExpense)
        {
            tblPurchaseOrder dt = dbCDB.tblPurchaseOrder
                                  .Where(a => a.GlobalId == pExpense.GlobalId)
                                  .SingleOrDefault();

            // An unknown GlobalId means nothing is written.
            if (dt != null)
            {
                dt.ExpenseCategoryId = pExpense.ExpenseCategoryId.GetValue();

                dt.Description = pExpense.Description.GetValue();
                dt.Note = pExpense.Note.GetValue();

                dt.OrderTotal = pExpense.OrderTotal;

                dt.PaymentFinancialAccountId = pExpense.PaymentFinancialAccountId;
                dt.PaymentReferenceNumber = pExpense.PaymentReferenceNumber;

                // PaidDate drives the paid state. Clearing it resets only PaidDate and IsPaid, so
                // a row once paid and later cleared keeps status 4 and its old ReceivedDate and
                // SubmittedDate.
                if (pExpense.PaidDate == null)
                {
                    dt.PaidDate = null;
                    dt.IsPaid = false;
                }
                else
                {
                    // A paid expense gets status 4, and its received and submitted dates are set
                    // to the paid date, so all three dates match.
                    dt.PaidDate = pExpense.PaidDate;
                    dt.IsPaid = true;
                    dt.PurchaseOrderStatusId = 4;

                    dt.ReceivedDate = pExpense.PaidDate;
                    dt.SubmittedDate = pExpense.PaidDate;
                }

                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = pExpense.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
        public void UpdateCategory(Expense pExpense)
        {
            tblPurchaseOrder dt = dbCDB.tblPurchaseOrder
                                  .Where(a => a.GlobalId == pExpense.GlobalId)
                                  .SingleOrDefault();

            if (dt != null)
            {
                // The value is assigned as given, without GetValue, unlike in Update.
                dt.ExpenseCategoryId = pExpense.ExpenseCategoryId;

                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = pExpense.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
        public void UpdatePaymentFinancialAccount(Expense pExpense)
        {
            tblPurchaseOrder dt = dbCDB.tblPurchaseOrder
                                  .Where(a => a.GlobalId == pExpense.GlobalId)
                                  .SingleOrDefault();

            if (dt != null)
            {
                // Only the account changes. PaidDate, IsPaid and PaymentReferenceNumber stay as
                // they were.
                dt.PaymentFinancialAccountId = pExpense.PaymentFinancialAccountId;

                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = pExpense.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }


    }
}
