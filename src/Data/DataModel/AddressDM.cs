/*
 * Reads postal addresses through stored procedures, by the address's GlobalId or by the GlobalId
 * of the owning customer or supplier, and writes them through the tracked tblAddress set. Add
 * stores CustomerId and SupplierId exactly as given and returns a new upper-case GUID string as
 * the row's GlobalId. Update and Remove find the row again by that value. Remove sets IsDeleted
 * instead of deleting, so the row stays in the table.
 */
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

    public class AddressDM : BaseDM
    {

        public AddressDM(CDBDataContext context) : base(context)
        {

        }
        public Address GetByGlobalId(string pGlobalId)
        {

            SqlParameter pGlobalIX = new SqlParameter("@GlobalId", pGlobalId);

            // Returns null when there is no row. More than one row from the procedure makes
            // SingleOrDefault throw InvalidOperationException.
            return dbCDB.dsAddress.FromSqlRaw("exec pr_SELECT_AddressDetailByGlobalId @GlobalId", pGlobalIX).ToList().SingleOrDefault();
        }
        public List<Address> GetAllByCustomerGlobalId(string pCustomerGlobalId)
        {

            SqlParameter pCustomerGlobalIX = new SqlParameter("@CustomerGlobalId", pCustomerGlobalId);

            // Filters by the customer's GlobalId string, whereas Add stores the integer CustomerId
            // on the row.
            return dbCDB.dsAddress.FromSqlRaw("exec pr_SELECT_AddressAllByCustomerGlobalId @CustomerGlobalId", pCustomerGlobalIX).ToList();

        }
        public List<Address> GetAllBySupplierGlobalId(string pSupplierGlobalId)
        {

            SqlParameter pSupplierGlobalIX = new SqlParameter("@SupplierGlobalId", pSupplierGlobalId);

            // Same shape as the customer lookup, keyed by the supplier's GlobalId string.
            return dbCDB.dsAddress.FromSqlRaw("exec pr_SELECT_AddressAllBySupplierGlobalId @SupplierGlobalId", pSupplierGlobalIX).ToList();

        }
        public string Add(Address pAddress)
        {
            // Free-text fields pass through StringHelper.GetValue and the two flags through
            // BooleanHelper.GetBoolean. StateCode, PostalCode, CountryCode and the id columns are
            // copied as they are. CreatedBy and UpdatedBy both take the input's UpdatedBy.
            var item = new tblAddress()
            {
                Label = StringHelper.GetValue(pAddress.Label),
                Attn = StringHelper.GetValue(pAddress.Attn),
                Attn2 = StringHelper.GetValue(pAddress.Attn2),
                Street = StringHelper.GetValue(pAddress.Street),
                Street2 = StringHelper.GetValue(pAddress.Street2),
                City = StringHelper.GetValue(pAddress.City),
                StateCode = pAddress.StateCode,
                PostalCode = pAddress.PostalCode,
                CountryCode = pAddress.CountryCode,
                Note = StringHelper.GetValue(pAddress.Note),
                IsDeleted = false,
                CustomerId = pAddress.CustomerId,
                SupplierId = pAddress.SupplierId,
                AddressTypeId = pAddress.AddressTypeId,            
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pAddress.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pAddress.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
                OrganizationId = pAddress.OrganizationId,
                IsShippingAddress = BooleanHelper.GetBoolean(pAddress.IsShippingAddress),
                IsBillingAddress = BooleanHelper.GetBoolean(pAddress.IsBillingAddress),

            };


            this.dbCDB.tblAddress.Add(item);
            this.dbCDB.SaveChanges();
            return item.GlobalId;
        }
        public void Update(Address pAddress)
        {
            // SingleOrDefault throws if two rows share the GlobalId and returns null if none does,
            // in which case nothing is saved.
            var item = dbCDB.tblAddress.SingleOrDefault(a => a.GlobalId == pAddress.GlobalId);
            if (item != null)
            {
                // CustomerId, SupplierId, AddressTypeId and OrganizationId are never reassigned
                // here, so Update cannot move an address to another owner or type.
                item.Label = StringHelper.GetValue(pAddress.Label);
                item.Attn = StringHelper.GetValue(pAddress.Attn);
                item.Attn2 = StringHelper.GetValue(pAddress.Attn2);
                item.Street = StringHelper.GetValue(pAddress.Street);
                item.Street2 = StringHelper.GetValue(pAddress.Street2);
                item.City = StringHelper.GetValue(pAddress.City);
                item.StateCode = pAddress.StateCode;
                item.PostalCode = pAddress.PostalCode;
                item.CountryCode = pAddress.CountryCode;
                item.Note = StringHelper.GetValue(pAddress.Note);

                item.IsShippingAddress = BooleanHelper.GetBoolean(pAddress.IsShippingAddress);
                item.IsBillingAddress = BooleanHelper.GetBoolean(pAddress.IsBillingAddress);
                item.UpdatedDate = DateHelper.GetLocalTime("PST");
                item.UpdatedBy = pAddress.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
        public void Remove(Address pAddress)
        {
            var item = dbCDB.tblAddress.SingleOrDefault(a => a.GlobalId == pAddress.GlobalId);
            if (item != null)
            {
                // This is a soft delete: the row keeps its data and only the flag and the audit
                // fields change.
                item.IsDeleted = true;
                item.UpdatedDate = DateHelper.GetLocalTime("PST");
                item.UpdatedBy = pAddress.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

    }
}
