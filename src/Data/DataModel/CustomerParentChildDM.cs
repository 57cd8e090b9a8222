/*
 * Links customers as parent and child and reads those links back. Both reads return Customer
 * models from stored procedures keyed by one customer id. Add stores a link row with its own
 * GlobalId. Remove marks that link deleted.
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
    public class CustomerParentChildDM : BaseDM
    {
        public CustomerParentChildDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<Customer> GetChildAllByCustomerId(int pCustomerId)
        {
            SqlParameter CustomerId = new SqlParameter("@CustomerId", pCustomerId);
            // The result is Customer rows read through dsCustomer, not link rows. An empty list
            // means the procedure found none.
            return dbCDB.dsCustomer.FromSqlRaw("exec pr_SELECT_CustomerChildAllByCustomerId @CustomerId", CustomerId).ToList();
        }

        public List<Customer> GetParentAllByCustomerId(int pCustomerId)
        {
            SqlParameter CustomerId = new SqlParameter("@CustomerId", pCustomerId);
            return dbCDB.dsCustomer.FromSqlRaw("exec pr_SELECT_CustomerParentAllByCustomerId @CustomerId", CustomerId).ToList();
        }

        public string Add(CustomerParentChild item)
        {
            // Nothing here checks for an existing pair, so calling this twice with the same ids
            // inserts two rows, each with its own GlobalId.
            tblCustomerParentChild tblCustomerParentChild = new tblCustomerParentChild()
            {
                ParentCustomerId = item.ParentCustomerId,
                ChildCustomerId = item.ChildCustomerId,
                IsDeleted = false,
                OrganizationId = item.OrganizationId,
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
                GlobalId = Guid.NewGuid().ToString().ToUpper()
            };
            dbCDB.tblCustomerParentChild.Add(tblCustomerParentChild);
            dbCDB.SaveChanges();
            return tblCustomerParentChild.GlobalId;
        }

        public void Remove(CustomerParentChild item)
        {
            // The match uses the model's CustomerParentChildGlobalId, not a GlobalId property. If
            // no link matches, nothing is changed or saved.
            tblCustomerParentChild tblCustomerParentChild = dbCDB.tblCustomerParentChild.SingleOrDefault(a => a.GlobalId == item.CustomerParentChildGlobalId);
            if (tblCustomerParentChild != null)
            {
                tblCustomerParentChild.IsDeleted = true;
                // Only IsDeleted and the update stamp change, so the parent and child ids stay on
                // the row.
                tblCustomerParentChild.UpdatedDate = DateHelper.GetLocalTime("PST");
                tblCustomerParentChild.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
