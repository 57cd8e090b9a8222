/*
 * Reads income records through stored procedures into Income models but writes them back onto
 * tblOrder rows, so an income here is the income side of an order matched by its GlobalId. Update
 * changes the income account, reference number, note and category, while UpdateCategory changes
 * only the category.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class IncomeDM : BaseDM
    {
        public IncomeDM(CDBDataContext context) : base(context)
        {
        }

        public List<Income> GetAllByOrgId(int pOrgId)
        {
            SqlParameter fparam1 = new SqlParameter("@OrganizationId", pOrgId);
            List<Income> Incomes = dbCDB.dsIncome.FromSqlRaw("exec pr_SELECT_IncomeAllByOrgId @OrganizationId", fparam1).ToList();

            return Incomes;
        }

        public Income? GetByGlobalId(string pGlobalId)
        {
            SqlParameter fparam1 = new SqlParameter("@GlobalId", pGlobalId);
            // The procedure results are materialized before SingleOrDefault, which gives null when
            // nothing matches and an exception when several rows come back.
            Income? Income = dbCDB.dsIncome.FromSqlRaw("exec pr_SELECT_IncomeDetailByGlobalId @GlobalId", fparam1).ToList().SingleOrDefault();

            return Income;
        }

        public void Update(Income pIncome)
        {
            // The Income's GlobalId is looked up in tblOrder. If no order has it, nothing is saved
            // and no error is raised.
            tblOrder? order = dbCDB.tblOrder.SingleOrDefault(a => a.GlobalId.Equals(pIncome.GlobalId));
            if (order != null)
            {
                order.IncomeToFinancialAccountId = IntegerHelper.GetValue(pIncome.IncomeToFinancialAccountId);
                order.IncomeReferenceNumber = StringHelper.GetValue(pIncome.IncomeReferenceNumber);
                order.OrderNote = StringHelper.GetValue(pIncome.OrderNote);
                // IncomeCategoryId is copied as given, without the helper conversion used for the
                // other fields.
                order.IncomeCategoryId = pIncome.IncomeCategoryId;

                order.UpdatedDate = DateHelper.GetLocalTime("PST");
                order.UpdatedBy = pIncome.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void UpdateCategory(Income pIncome)
        {
            // Only the category and audit fields are written, so the income account, reference
            // number and note keep their stored values.
            tblOrder? order = dbCDB.tblOrder.SingleOrDefault(a => a.GlobalId.Equals(pIncome.GlobalId));
            if (order != null)
            {
                order.IncomeCategoryId = pIncome.IncomeCategoryId;

                order.UpdatedDate = DateHelper.GetLocalTime("PST");
                order.UpdatedBy = pIncome.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
