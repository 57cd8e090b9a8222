/*
 * Manages item brands per organization and exposes them to callers as ProductBrand models. Listing
 * and single lookups run stored procedures, while Add, Update and Delete act on tracked
 * tblItemBrand rows. Those rows are identified by the uppercase GUID GlobalId that Add creates and
 * returns.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class ItemBrandDM : BaseDM
    {
        public ItemBrandDM(CDBDataContext context) : base(context)
        {
        }

        public List<ProductBrand> GetAllByOrgId(int pOrgId)
        {
            SqlParameter fparam1 = new SqlParameter("@OrganizationId", pOrgId);
            List<ProductBrand> itemBrands = dbCDB.dsItemBrand.FromSqlRaw("exec pr_SELECT_ItemBrandAllByOrgId @OrganizationId", fparam1).ToList();

            return itemBrands;
        }

        public ProductBrand? GetByGlobalId(string pGlobalId)
        {
            SqlParameter fparam1 = new SqlParameter("@GlobalId", pGlobalId);
            // ToList runs the procedure before SingleOrDefault, which returns null for no row and
            // throws for more than one.
            ProductBrand? itemBrand = dbCDB.dsItemBrand.FromSqlRaw("exec pr_SELECT_ItemBrandDetailByGlobalId @GlobalId", fparam1).ToList().SingleOrDefault();

            return itemBrand;
        }

        public string Add(ProductBrand item)
        {
            // Description is stored exactly as given, while Brand passes through
            // StringHelper.GetValue first. Both audit user fields take item.UpdatedBy.
            tblItemBrand itemBrd = new tblItemBrand
            {
                Brand = StringHelper.GetValue(item.Brand),
                IsDeleted = false,
                OrganizationId = item.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                Description = item.Description,
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
            };
            dbCDB.tblItemBrand.Add(itemBrd);
            dbCDB.SaveChanges();
            return itemBrd.GlobalId;
        }

        public void Update(ProductBrand item)
        {
            // Changes the brand, description and audit fields only, and an unknown GlobalId leaves
            // everything as it was.
            tblItemBrand? itemBrd = dbCDB.tblItemBrand.SingleOrDefault(a => a.GlobalId.Equals(item.GlobalId));
            if (itemBrd != null)
            {
                itemBrd.Brand = StringHelper.GetValue(item.Brand);
                itemBrd.Description = item.Description;
                itemBrd.UpdatedDate = DateHelper.GetLocalTime("PST");
                itemBrd.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void Delete(ProductBrand item)
        {
            // Delete does not remove the row. It sets IsDeleted to true, records who made the
            // change and when, and then saves.
            tblItemBrand? itemBrd = dbCDB.tblItemBrand.SingleOrDefault(a => a.GlobalId.Equals(item.GlobalId));
            if (itemBrd != null)
            {
                itemBrd.IsDeleted = true;
                itemBrd.UpdatedDate = DateHelper.GetLocalTime("PST");
                itemBrd.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
