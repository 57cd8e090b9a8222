/*
 * Maintains the named customer groups of an organization. Reads call stored procedures and return
 * CustomerGroup models. Add issues a GlobalId, and Update and Remove match rows by that GlobalId.
 * Remove only marks the row deleted, and both do nothing when no row matches.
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
    public class CustomerGroupDM : BaseDM
    {
        public CustomerGroupDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<CustomerGroup> GetAllByOrgId(int pOrgId)
        {
            SqlParameter OrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // ToList runs the procedure at once, so an organization with no groups gives an empty
            // list.
            return dbCDB.dsCustomerGroup.FromSqlRaw("exec pr_SELECT_CustomerGroupAllByOrgId @OrganizationId", OrganizationId).ToList();
        }

        public CustomerGroup GetByGlobalId(string pGlobalId)
        {
            SqlParameter GlobalId = new SqlParameter("@GlobalId", pGlobalId);
            // SingleOrDefault on the list gives null for no row and throws when the procedure
            // returns several.
            return dbCDB.dsCustomerGroup.FromSqlRaw("exec pr_SELECT_CustomerGroupDetailByGlobalId @GlobalId", GlobalId).ToList().SingleOrDefault();
        }

        public string Add(CustomerGroup item)
        {
            // The model's CustomerGroupName goes into the CustomerGroup column. The GlobalId is a
            // new uppercase GUID string and is returned to the caller after the save.
            tblCustomerGroup tblCustomerGroup = new tblCustomerGroup()
            {
                CustomerGroup = StringHelper.GetValue(item.CustomerGroupName),
                IsDeleted = false,
                OrganizationId = item.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")

            };
            dbCDB.tblCustomerGroup.Add(tblCustomerGroup);
            dbCDB.SaveChanges();
            return tblCustomerGroup.GlobalId;
        }

        public void Update(CustomerGroup item)
        {
            // Looks up a tracked row by GlobalId. Only the name and update stamp change, so
            // OrganizationId and the created fields stay as Add wrote them.
            tblCustomerGroup tblCustomerGroup = dbCDB.tblCustomerGroup.SingleOrDefault(a => a.GlobalId == item.GlobalId);
            if (tblCustomerGroup != null)
            {
                tblCustomerGroup.CustomerGroup = StringHelper.GetValue(item.CustomerGroupName);
                tblCustomerGroup.UpdatedDate = DateHelper.GetLocalTime("PST");
                tblCustomerGroup.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void Remove(CustomerGroup item)
        {
            tblCustomerGroup tblCustomerGroup = dbCDB.tblCustomerGroup.SingleOrDefault(a => a.GlobalId == item.GlobalId);
            if (tblCustomerGroup != null)
            {
                // A soft delete: the group row remains, with IsDeleted set and the update stamp
                // recording who removed it.
                tblCustomerGroup.IsDeleted = true;
                tblCustomerGroup.UpdatedDate = DateHelper.GetLocalTime("PST");
                tblCustomerGroup.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

    }

}
