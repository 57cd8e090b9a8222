/*
 * Reads and maintains expense categories for an organization. Reads go through stored procedures
 * into dsExpenseCategory. Writes create or find tracked tblExpenseCategory rows by their generated
 * GlobalId and commit each change with one SaveChanges call. Removal is a soft delete that only
 * sets IsDeleted and the audit fields.
 */
using BrideRen.Data.DataModel;
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class ExpenseCategoryDM : BaseDM
    {
        public ExpenseCategoryDM(CDBDataContext context) : base(context)
        {
        }

        public List<ExpenseCategory> GetAllByOrgId(int pOrgId)
        {
            SqlParameter parameterOrgId = new SqlParameter("@OrganizationId", pOrgId);

            // The org id is bound as @OrganizationId, and which rows return is decided by the
            // procedure.
            return dbCDB.dsExpenseCategory.FromSqlRaw(@"exec pr_SELECT_ExpenseCategoryAllByOrgId @OrganizationId", parameterOrgId).ToList();
        }
        public ExpenseCategory GetByGlobalId(string pGlobalId)
        {
            SqlParameter parameterGlobalId = new SqlParameter("@GlobalId", pGlobalId);

            // The exec result is materialized before SingleOrDefault because raw exec SQL can't be
            // composed further. A null result means no match, and more than one row throws.
            return dbCDB.dsExpenseCategory.FromSqlRaw(@"exec pr_SELECT_ExpenseCategoryDetailByGlobalId @GlobalId", parameterGlobalId)
                        .ToList()
                        .SingleOrDefault();
        }

        public string Add(ExpenseCategory item)
        {
            // The new row starts not deleted, with CreatedBy taken from item.UpdatedBy. An
            // uppercased new GUID becomes its key for later calls.
            tblExpenseCategory dt = new tblExpenseCategory()
            {
                Category = item.Category.GetValue(),

                IsDeleted = false,

                OrganizationId = item.OrganizationId,

                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

            dbCDB.tblExpenseCategory.Add(dt);

            dbCDB.SaveChanges();

            // This is returned so callers can address this category in Update or Remove.
            return dt.GlobalId;
        }
        public void Update(ExpenseCategory item)
        {
            tblExpenseCategory dt = dbCDB.tblExpenseCategory
                                      .Where(a => a.GlobalId == item.GlobalId)
                                      .SingleOrDefault();

            // A missing GlobalId makes this a silent no-op. Only Category and the audit fields
            // change, and OrganizationId stays fixed.
            if (dt != null)
            {
                dt.Category = item.Category.GetValue();

                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
        public void Remove(ExpenseCategory item)
        {
            tblExpenseCategory dt = dbCDB.tblExpenseCategory
                                      .Where(a => a.GlobalId == item.GlobalId)
                                      .SingleOrDefault();

            if (dt != null)
            {
                // The row and its GlobalId stay in the table, and only the flag and audit fields
                // change.
                dt.IsDeleted = true;

                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }


    }
}
