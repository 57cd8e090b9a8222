/*
 * Reads and writes photo records through a database context handed in through the base class
 * constructor. Reads run stored procedures through FromSqlRaw with SqlParameter values and return
 * Photo models. Writes go through the tblPhoto table set and commit with SaveChanges. Adding,
 * attaching and deleting a photo also update a related object's photo field: Add asks the item,
 * product category or store data model to set a default photo, UpdateItemId makes the photo its
 * item's profile photo, and Remove clears item profile photos that name its filename. Deletion
 * only sets a flag, so rows stay in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class PhotoDM : BaseDM
	{
        public PhotoDM(CDBDataContext context) : base(context)
        {
           
        }

        public Photo? GetByGlobalId(string pGlobalId)
		{
			SqlParameter parameterGlobalId = new SqlParameter("@GlobalId", pGlobalId);

			// EF Core cannot compose further LINQ over an exec call, so ToList first materializes
			// the rows and SingleOrDefault then runs in memory; it returns null when the procedure
			// yields no row and throws when it yields more than one.
			return dbCDB.dsPhoto.FromSqlRaw("exec pr_SELECT_PhotoDetailByGlobalId @GlobalId", parameterGlobalId)
				.ToList()
				.SingleOrDefault();
		}


		public List<Photo> GetAllByOrgId(int pOrgId)
		{
			SqlParameter parameterOrgId = new SqlParameter("@OrganizationId", pOrgId);

			return dbCDB.dsPhoto.FromSqlRaw("exec pr_SELECT_PhotoAllByOrgId @OrganizationId", parameterOrgId)
				.ToList();
		}

		public List<Photo> GetAllByOrgIdTagName(int pOrgId, string pTagName)
		{
			SqlParameter parameterOrgId = new SqlParameter("@OrganizationId", pOrgId);
			SqlParameter parameterTagName = new SqlParameter("@TagName", pTagName);

			return dbCDB.dsPhoto.FromSqlRaw("exec pr_SELECT_PhotoAllByOrgIdTagName @OrganizationId, @TagName", parameterOrgId, parameterTagName)
				.ToList();
		}

		public List<Photo> GetAllByOrgIdObjectTypeId(int pOrgId, int pObjectTypeId)
		{
			SqlParameter parameterOrgId = new SqlParameter("@OrganizationId", pOrgId);
			SqlParameter parameterObjectTypeId = new SqlParameter("@ObjectTypeId", pObjectTypeId);

			return dbCDB.dsPhoto.FromSqlRaw("exec pr_SELECT_PhotoAllByOrgIdObjectTypeId @OrganizationId, @ObjectTypeId", parameterOrgId, parameterObjectTypeId)
				.ToList();
		}

		public List<Photo> GetAllByOrgIdCategoryId(int pOrgId, int pCategoryId)
		{
			SqlParameter parameterOrgId = new SqlParameter("@OrganizationId", pOrgId);
			SqlParameter parameterCategoryId = new SqlParameter("@CategoryId", pCategoryId);

			return dbCDB.dsPhoto.FromSqlRaw("exec pr_SELECT_PhotoAllByOrgIdCategoryId @OrganizationId, @CategoryId", parameterOrgId, parameterCategoryId)
				.ToList();
		}

		public List<Photo> GetAllByProductId(int pProductId)
		{
			SqlParameter parameterProductId = new SqlParameter("@ProductId", pProductId);

			return dbCDB.dsPhoto.FromSqlRaw("exec pr_SELECT_PhotoAllByProductId @ProductId", parameterProductId)
				.ToList();
		}

		public List<Photo> GetAllByProductCategoryId(int pProductCategoryId)
		{
			SqlParameter parameterProductCategoryId = new SqlParameter("@ProductCategoryId", pProductCategoryId);

			return dbCDB.dsPhoto.FromSqlRaw("exec pr_SELECT_PhotoAllByProductCategoryId @ProductCategoryId", parameterProductCategoryId)
				.ToList();
		}

		public List<Photo> GetAllByStoreId(int pStoreId)
		{
			SqlParameter parameterStoreId = new SqlParameter("@StoreId", pStoreId);

			return dbCDB.dsPhoto.FromSqlRaw("exec pr_SELECT_PhotoAllByStoreId @StoreId", parameterStoreId)
				.ToList();
		}

		public Boolean IsExistByOriginalFilename(int pOrgId, string pOriginalFilename)
		{
			// Only photos not flagged deleted count, so the filename of a removed photo is
			// reported as absent; the OrganizationId filter keeps the check within one
			// organization.
			if (dbCDB.tblPhoto.Where(a => a.OrganizationId == pOrgId
										&& a.OriginalFilename == pOriginalFilename
										&& a.IsDeleted == false).Count() == 0)
			{
				return false;
			}

			return true;
		}

        public String Add(Photo pPhoto)
        {
            // GlobalId comes from the caller rather than being generated here, and the method
            // returns it unchanged; the new row starts with both deletion flags false.
            tblPhoto record = new tblPhoto
			{
				Filename = pPhoto.Filename,
				GlobalId = pPhoto.GlobalId,
				ContentType = pPhoto.ContentType,
				Width = pPhoto.Width,
				Height = pPhoto.Height,
				Size = pPhoto.Size,
				OriginalWidth = pPhoto.OriginalWidth,
				OriginalHeight = pPhoto.OriginalHeight,
				OriginalSize = pPhoto.OriginalSize,
				OriginalFilename = pPhoto.OriginalFilename,
				ObjectTypeId = pPhoto.ObjectTypeId,
				PhotoGroupId = pPhoto.PhotoGroupId,
				OrganizationId = pPhoto.OrganizationId,
				ItemId = pPhoto.ItemId,
				ProductCategoryId = pPhoto.ProductCategoryId,
				StoreId = pPhoto.StoreId,
				IsDeleted = false,
				IsBlobDeleted = false,
                CreatedBy = pPhoto.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pPhoto.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
			};

            dbCDB.tblPhoto.Add(record);

			// The switch compares ObjectTypeId with the enum values cast to long, and a type
			// matching none of the three cases adds the photo with no default photo update. Each
			// helper gets the same context, so changes it leaves pending are committed together
			// with the photo row by the SaveChanges below.
			if (pPhoto.ObjectTypeId != null)
			{
				switch (pPhoto.ObjectTypeId)
				{
					case (long)Enums.ObjectType.Item:
						{
							ItemDM oItemDM = new ItemDM(dbCDB);
							oItemDM.UpdateDefaultPhotoIfNone(Convert.ToInt32(pPhoto.ItemId), pPhoto.Filename);
							break;
						}
					case (long)Enums.ObjectType.ProductCategory:
						{
							ItemProductTypeDM oItemProductTypeDM = new ItemProductTypeDM(dbCDB);
							oItemProductTypeDM.UpdateDefaultPhotoIfNone(Convert.ToInt32(pPhoto.ProductCategoryId), pPhoto.Filename);
							break;
						}
					case (long)Enums.ObjectType.Store:
						{
							StoreDM oStoreDM = new StoreDM(dbCDB);
							oStoreDM.UpdateDefaultPhotoIfNone(Convert.ToInt32(pPhoto.StoreId), pPhoto.Filename);
							break;
						}
				}
			}

			dbCDB.SaveChanges();

			return record.GlobalId;
        }


		public void UpdateItemId(Photo pPhoto)
		{
			// A PhotoId with no row makes the method do nothing, and the photo change is saved
			// before the item is read.
			tblPhoto? record = dbCDB.tblPhoto.SingleOrDefault(a => a.PhotoId == pPhoto.PhotoId);

			if (record != null)
			{
				record.ItemId = pPhoto.ItemId;
				record.UpdatedDate = DateHelper.GetLocalTime("PST");
				record.UpdatedBy = pPhoto.UpdatedBy;
				dbCDB.SaveChanges();

				//make this photo the item's profile photo
				tblItem? oItem = dbCDB.tblItem.SingleOrDefault(a => a.ItemId == pPhoto.ItemId);
				if (oItem != null)
				{
					// Unlike Add, which goes through UpdateDefaultPhotoIfNone, this overwrites
					// whatever profile photo the item had, storing the photo's filename rather
					// than its id.
					oItem.ProfilePhoto = record.Filename;
					oItem.UpdatedDate = DateHelper.GetLocalTime("PST");
					oItem.UpdatedBy = pPhoto.UpdatedBy;
					dbCDB.SaveChanges();
				}
			}
		}

		public void Update(Photo pPhoto)
        {
			tblPhoto? record = dbCDB.tblPhoto.SingleOrDefault(a => a.PhotoId == pPhoto.PhotoId);

			if (record != null)
			{
				// Only descriptive and grouping fields are copied; Filename, GlobalId, ItemId and
				// the size fields keep their stored values, and ItemId changes go through
				// UpdateItemId instead.
				record.Title = StringHelper.GetValue(pPhoto.Title);
				record.GroupTitle = StringHelper.GetValue(pPhoto.GroupTitle);
				record.GroupTitle2 = StringHelper.GetValue(pPhoto.GroupTitle2);
				record.Description = StringHelper.GetValue(pPhoto.Description);
				record.PhotoGroupId = IntegerHelper.GetValue(pPhoto.PhotoGroupId);
				record.ObjectTypeId = IntegerHelper.GetValue(pPhoto.ObjectTypeId);
				record.ProductCategoryId = IntegerHelper.GetValue(pPhoto.ProductCategoryId);
				record.StoreId = IntegerHelper.GetValue(pPhoto.StoreId);
				record.UpdatedDate = DateHelper.GetLocalTime("PST");
				record.UpdatedBy = pPhoto.UpdatedBy;
				dbCDB.SaveChanges();
			}
		}

        public void Remove(Photo pPhoto)
		{
			// Removal finds the photo by GlobalId, while Update and UpdateItemId match on PhotoId.
			tblPhoto? record = dbCDB.tblPhoto.SingleOrDefault(a => a.GlobalId == pPhoto.GlobalId);

			if (record != null)
			{
				record.IsDeleted = true;
				record.UpdatedDate = DateHelper.GetLocalTime("PST");
				record.UpdatedBy = pPhoto.UpdatedBy;
				dbCDB.SaveChanges();

				//clear the profile photo of items that use this photo
				List<tblItem> lstItems = dbCDB.tblItem
											.Where(a =>
												a.ProfilePhoto == record.Filename
											).ToList();

				// Items are matched on the filename string alone, so every item whose ProfilePhoto
				// equals it is cleared, each saved as it changes.
				foreach (tblItem item in lstItems)
				{
					item.ProfilePhoto = null;
					dbCDB.SaveChanges();
				}
			}
		}
	}
}
