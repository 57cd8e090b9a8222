/*
 * Manages customer rows for an organization. Reads call stored procedures that return Customer
 * models: a full list, one record by GlobalId, and a duplicate list. Add fills the full profile
 * and uses OrganizationDM on the same context to issue a customer code when none is given.
 * AddByPhone, AddByCustomerName and AddByEmail create minimal rows from a single value, which also
 * becomes the DisplayName. Update and Remove find the row by GlobalId, do nothing when it is
 * missing, and Remove only sets IsDeleted. Every write sets the update stamp from the caller's
 * UpdatedBy and DateHelper's "PST" time.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System;
using System.Net.NetworkInformation;
using System.Security.Claims;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Query.Internal;
using BrideRen.Data.Table;
using BrideRen.Models;
using BrideRen.Helpers;

namespace BrideRen.Data.DataModel
{
    public class CustomerDM : BaseDM
    {
        public CustomerDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<Customer> GetAllByOrgId(int pOrgId)
        {
            SqlParameter OrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // ToList runs the procedure right away, so an organization with no customers gives an
            // empty list.
            return dbCDB.dsCustomer.FromSqlRaw("exec pr_SELECT_CustomerAllByOrgId @OrganizationId", OrganizationId).ToList();
        }

        public Customer GetByGlobalId(string pGlobalId)
        {
            SqlParameter GlobalId = new SqlParameter("@GlobalId", pGlobalId);
            // Returns null for no match. SingleOrDefault throws if the procedure returns more than
            // one row.
            return dbCDB.dsCustomer.FromSqlRaw("exec pr_SELECT_CustomerDetailByGlobalId @GlobalId", GlobalId).ToList().SingleOrDefault();
        }

        public List<Customer> GetDuplicateByOrgId(int pOrgId)
        {
            SqlParameter OrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // Returns whatever rows the procedure reports as duplicates. This class does not merge
            // or change them.
            return dbCDB.dsCustomer.FromSqlRaw("exec pr_SELECT_CustomerDuplicateByOrgId @OrganizationId", OrganizationId).ToList();
        }

        public string Add(Customer pCustomer)
        {
            // OrganizationDM is built on this same context, so the code lookup below shares the
            // connection and change tracker used by this method.
            OrganizationDM odm = new OrganizationDM(dbCDB);
            // Text fields pass through StringHelper.GetValue and the group id through
            // IntegerHelper.GetValue before they are stored. The custom fields are not set here;
            // only Update writes them.
            tblCustomer tblCustomer = new tblCustomer()
            {
                FirstName = StringHelper.GetValue(pCustomer.FirstName),
                LastName = StringHelper.GetValue(pCustomer.LastName),
                DisplayName = StringHelper.GetValue(pCustomer.DisplayName),
                CustomerGroupId = IntegerHelper.GetValue(pCustomer.CustomerGroupId),
                Company = StringHelper.GetValue(pCustomer.Company),
                Note = StringHelper.GetValue(pCustomer.Note),                               
                Email = StringHelper.GetValue(pCustomer.Email),
                Phone = StringHelper.GetValue(pCustomer.Phone),
                AlternativeName = StringHelper.GetValue(pCustomer.AlternativeName),
                IsDeleted = false,
                OrganizationId = pCustomer.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(), 
                CreatedBy = pCustomer.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pCustomer.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")

            };
            
            // Only null triggers a generated code, so an empty string from the caller is stored as
            // given. For example, with CustomerCode null and OrganizationId 7, the code becomes
            // GetNextCustomerCode(7) as text, so a result of 1005 is stored as "1005".
            if (pCustomer.CustomerCode == null)
            {
                // The code is fetched before the customer row is added and saved, so the lookup
                // does not see this new row.
                tblCustomer.CustomerCode = odm.GetNextCustomerCode(Convert.ToInt32(pCustomer.OrganizationId)).ToString();
            }
            else
            {
                tblCustomer.CustomerCode = pCustomer.CustomerCode;
            }

            dbCDB.tblCustomer.Add(tblCustomer);
            dbCDB.SaveChanges();
            // The GlobalId returned here is the key that Update and Remove match on.
            return tblCustomer.GlobalId;
        }

        public void Update(Customer pCustomer)
        {
            // Finds a tracked entity by GlobalId. If no row matches, the method returns without
            // saving or reporting anything.
            tblCustomer tblCustomer = dbCDB.tblCustomer.SingleOrDefault(a => a.GlobalId == pCustomer.GlobalId);
            if (tblCustomer != null)
            {
                tblCustomer.FirstName = StringHelper.GetValue(pCustomer.FirstName);
                tblCustomer.LastName = StringHelper.GetValue(pCustomer.LastName);
                tblCustomer.DisplayName = StringHelper.GetValue(pCustomer.DisplayName);
                tblCustomer.Company = StringHelper.GetValue(pCustomer.Company);
                tblCustomer.Note = StringHelper.GetValue(pCustomer.Note);
                tblCustomer.CustomerGroupId = IntegerHelper.GetValue(pCustomer.CustomerGroupId);
                // The four custom fields are written only on this path, since Add leaves them
                // unset.
                tblCustomer.CustomField1 = StringHelper.GetValue(pCustomer.CustomField1);
                tblCustomer.CustomField2 = StringHelper.GetValue(pCustomer.CustomField2);
                tblCustomer.CustomField3 = StringHelper.GetValue(pCustomer.CustomField3);
                tblCustomer.CustomField4 = StringHelper.GetValue(pCustomer.CustomField4);
                // The caller's CustomerCode overwrites the stored one. No new code is generated
                // here, even when the value passed is null.
                tblCustomer.CustomerCode = StringHelper.GetValue(pCustomer.CustomerCode);
                tblCustomer.Email = StringHelper.GetValue(pCustomer.Email);
                tblCustomer.Phone = StringHelper.GetValue(pCustomer.Phone);
                tblCustomer.AlternativeName = StringHelper.GetValue(pCustomer.AlternativeName);
                tblCustomer.UpdatedDate = DateHelper.GetLocalTime("PST");
                tblCustomer.UpdatedBy = pCustomer.UpdatedBy;
                // OrganizationId, GlobalId and the created fields are not touched by an update.
                dbCDB.SaveChanges();                
            }
        }
        
        public void Remove(Customer pCustomer)
        {
            tblCustomer tblCustomer = dbCDB.tblCustomer.SingleOrDefault(a => a.GlobalId == pCustomer.GlobalId);
            if (tblCustomer != null)
            {
                // A soft delete: the row stays in the table with IsDeleted set to true.
                tblCustomer.IsDeleted = true;
                tblCustomer.UpdatedDate = DateHelper.GetLocalTime("PST");
                tblCustomer.UpdatedBy = pCustomer.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }


        public string AddByPhone(Customer pCustomer)
        {
            // Only the phone is stored, and it is copied into DisplayName. Unlike Add, this path
            // assigns no CustomerCode and sets no name fields.
            tblCustomer tblCustomer = new tblCustomer()
            {
                Phone = StringHelper.GetValue(pCustomer.Phone),               
                DisplayName = StringHelper.GetValue(pCustomer.Phone),
                IsDeleted = false,
                OrganizationId = pCustomer.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pCustomer.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pCustomer.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

            dbCDB.tblCustomer.Add(tblCustomer);
            dbCDB.SaveChanges();
            return tblCustomer.GlobalId;            
        }

        public string AddByCustomerName(Customer pCustomer)
        {
            // The single name value fills both FirstName and DisplayName. LastName and
            // CustomerCode are left unset.
            tblCustomer tblCustomer = new tblCustomer()
            {
                FirstName = StringHelper.GetValue(pCustomer.CustomerName),
                DisplayName = StringHelper.GetValue(pCustomer.CustomerName),
                IsDeleted = false,
                OrganizationId = pCustomer.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pCustomer.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pCustomer.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

            dbCDB.tblCustomer.Add(tblCustomer);
            dbCDB.SaveChanges();
            return tblCustomer.GlobalId;
        }

        public string AddByEmail(Customer pCustomer)
        {
            // The email fills both Email and DisplayName. As with the other minimal inserts, no
            // CustomerCode is assigned.
            tblCustomer tblCustomer = new tblCustomer()
            {
                Email = StringHelper.GetValue(pCustomer.Email),
                DisplayName = StringHelper.GetValue(pCustomer.Email),
                IsDeleted = false,
                OrganizationId = pCustomer.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pCustomer.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pCustomer.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

            dbCDB.tblCustomer.Add(tblCustomer);
            dbCDB.SaveChanges();
            return tblCustomer.GlobalId;
        }
    }

}
