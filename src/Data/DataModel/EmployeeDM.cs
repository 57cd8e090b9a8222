/*
 * Reads and writes employee records scoped to an organization. Lookups call stored procedures into
 * dsEmployee. Add, Update and Remove work on tracked tblEmployee rows, created or found by their
 * string GlobalId, and save right away. Add is the one path that reaches past this class: when no
 * employee code is supplied, it asks an OrganizationDM built on the same dbCDB for the next code
 * before inserting. Remove only flags the row as deleted.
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
    public class EmployeeDM : BaseDM
    {
        public EmployeeDM(CDBDataContext context) : base(context)
        {
        }

        public List<Employee> GetAllByOrgId(int pOrgId)
        {
            SqlParameter parameterOrgId = new SqlParameter("@OrganizationId", pOrgId);

            // This is a parameterized exec, and filtering and ordering are left to the procedure.
            return dbCDB.dsEmployee.FromSqlRaw(@"exec pr_SELECT_EmployeeAllByOrgId @OrganizationId", parameterOrgId).ToList();
        }
        public Employee GetByGlobalId(string pGlobalId)
        {
            SqlParameter parameterGlobalId = new SqlParameter("@GlobalId", pGlobalId);

            // ToList runs the non-composable exec first, then SingleOrDefault picks in memory. It
            // gives null for no row and throws for more than one.
            return dbCDB.dsEmployee.FromSqlRaw(@"exec pr_SELECT_EmployeeDetailByGlobalId @GlobalId", parameterGlobalId)
                        .ToList()
                        .SingleOrDefault();
        }

        public string Add(Employee pEmployee)
        {
            // This is created up front but used only when the incoming EmployeeCode is null.
            OrganizationDM dmOrganization = new OrganizationDM(dbCDB);

            // Each text field and DepartmentId pass through GetValue before storage. CreatedBy
            // mirrors UpdatedBy, and the two timestamps come from separate GetLocalTime calls.
            tblEmployee dt = new tblEmployee()
            {
                FirstName = pEmployee.FirstName.GetValue(),
                LastName = pEmployee.LastName.GetValue(),
                PreferredName = pEmployee.PreferredName.GetValue(),
                Title = pEmployee.Title.GetValue(),

                Email = pEmployee.Email.GetValue(),
                Phone = pEmployee.Phone.GetValue(),

                Description = pEmployee.Description.GetValue(),



                DepartmentId = pEmployee.DepartmentId.GetValue(),

                IsDeleted = false,

                OrganizationId = pEmployee.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),

                CreatedBy = pEmployee.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),

                UpdatedBy = pEmployee.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

            // Only null triggers generation, so an empty string is stored as given. For example,
            // an employee added without a code for organization 7 gets GetNextEmployeeCode(7),
            // turned into text with ToString.
            if (pEmployee.EmployeeCode == null)
            {
                dt.EmployeeCode = dmOrganization.GetNextEmployeeCode(Convert.ToInt32(pEmployee.OrganizationId)).ToString();
            }
            else
            {
                dt.EmployeeCode = pEmployee.EmployeeCode;
            }

            dbCDB.tblEmployee.Add(dt);

            // The new row is inserted here, and its GlobalId is returned for later Update and
            // Remove calls.
            dbCDB.SaveChanges();

            return dt.GlobalId;
        }
        public void Update(Employee pEmployee)
        {
            tblEmployee dt = dbCDB.tblEmployee
                                  .Where(a => a.GlobalId == pEmployee.GlobalId)
                                  .SingleOrDefault();

            // If no row matches, nothing happens. Unlike Add, no code is generated here:
            // EmployeeCode is taken through GetValue as sent, and OrganizationId is never changed.
            if (dt != null)
            {
                dt.FirstName = pEmployee.FirstName.GetValue();
                dt.LastName = pEmployee.LastName.GetValue();
                dt.Title = pEmployee.Title.GetValue();
                dt.PreferredName = pEmployee.PreferredName.GetValue();

                dt.Email = pEmployee.Email.GetValue();
                dt.Phone = pEmployee.Phone.GetValue();

                dt.Description = pEmployee.Description.GetValue();

                dt.EmployeeCode = pEmployee.EmployeeCode.GetValue();

                dt.DepartmentId = pEmployee.DepartmentId.GetValue();

                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = pEmployee.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
        public void Remove(Employee pEmployee)
        {
            tblEmployee dt = dbCDB.tblEmployee
                                  .Where(a => a.GlobalId == pEmployee.GlobalId)
                                  .SingleOrDefault();

            if (dt != null)
            {
                // This is a soft delete: the row stays marked IsDeleted, keeping its EmployeeCode
                // and GlobalId.
                dt.IsDeleted = true;

                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = pEmployee.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }


    }
}
