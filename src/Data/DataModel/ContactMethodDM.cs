/*
 * Lists, creates, edits and soft-deletes a customer's contact methods. Each row holds a label, the
 * method text and a note. Reads go through stored procedures that are mapped into ContactMethod
 * models. Writes use the tracked tblContactMethod set on the shared context. Add generates the
 * GlobalId, and Update and Remove then use it to find the row. A missing GlobalId makes those two
 * calls do nothing rather than fail.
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
    public class ContactMethodDM : BaseDM
    {
        public ContactMethodDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<ContactMethod> GetAllByCustomerId(int pCustomerId)
        {
            SqlParameter CustomerId = new SqlParameter("@CustomerId", pCustomerId);
            // ToList runs the procedure right away, so a customer with no rows yields an empty
            // list.
            return dbCDB.dsContactMethod.FromSqlRaw("exec pr_SELECT_ContactMethodAllByCustomerId @CustomerId", CustomerId).ToList();
        }

        public ContactMethod GetByGlobalId(string pGlobalId)
        {
            SqlParameter GlobalId = new SqlParameter("@GlobalId", pGlobalId);
            // SingleOrDefault runs on the materialized list. It returns null when the procedure
            // gives no row and throws InvalidOperationException when it gives more than one.
            return dbCDB.dsContactMethod.FromSqlRaw("exec pr_SELECT_ContactMethodDetailByGlobalId @GlobalId", GlobalId).ToList().SingleOrDefault();
        }

        public string Add(ContactMethod pContactMethod)
        {          
            // The model's ContactMethodName fills the ContactMethod column. The GlobalId is a new
            // GUID in uppercase: 36 characters, 32 hex digits in 8-4-4-4-12 groups. It is set
            // here, so the caller knows it before the insert runs.
            tblContactMethod tblContactMethod = new tblContactMethod()
            {
                Label = StringHelper.GetValue(pContactMethod.Label),
                ContactMethod = StringHelper.GetValue(pContactMethod.ContactMethodName),
                Note = StringHelper.GetValue(pContactMethod.Note),
                IsDeleted = false,          
                CustomerId = pContactMethod.CustomerId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pContactMethod.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pContactMethod.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
                OrganizationId = pContactMethod.OrganizationId
                

            };
            dbCDB.tblContactMethod .Add(tblContactMethod);
            dbCDB.SaveChanges();
            // The returned GlobalId is the handle that Update and Remove later take to find this
            // row.
            return tblContactMethod.GlobalId;
        }

        public void Update(ContactMethod pContactMethod)
        {
            // The lookup returns a tracked entity, so the edits below are saved by SaveChanges. If
            // two rows ever share a GlobalId, SingleOrDefault throws instead of choosing one.
            tblContactMethod tblContactMethod = dbCDB.tblContactMethod.SingleOrDefault(a => a.GlobalId == pContactMethod.GlobalId);
            if (tblContactMethod != null)
            {
                tblContactMethod.Label = StringHelper.GetValue(pContactMethod.Label);
                tblContactMethod.ContactMethod = StringHelper.GetValue(pContactMethod.ContactMethodName);
                tblContactMethod.Note = StringHelper.GetValue(pContactMethod.Note);
                tblContactMethod.UpdatedDate = DateHelper.GetLocalTime("PST");                
                tblContactMethod.UpdatedBy = pContactMethod.UpdatedBy;
                // Only the label, method, note and update stamp change. CustomerId, OrganizationId
                // and the created fields keep the values written by Add.
                dbCDB.SaveChanges();                
            }
        }
        
        public void Remove(ContactMethod pContactMethod)
        {
            tblContactMethod tblContactMethod = dbCDB.tblContactMethod.SingleOrDefault(a => a.GlobalId == pContactMethod.GlobalId);
            if (tblContactMethod != null)
            {
                // A soft delete: the row stays in the table with IsDeleted set, and the update
                // stamp records who removed it and when.
                tblContactMethod.IsDeleted = true;
                tblContactMethod.UpdatedDate = DateHelper.GetLocalTime("PST");
                tblContactMethod.UpdatedBy = pContactMethod.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

    }

}
