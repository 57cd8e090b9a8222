/*
 * Reads and writes photo tags and the links between tags and photos for an organization. Reads run
 * stored procedures into the dsPhotoTag and dsPhotoTagItem sets. Writes change the tblPhotoTag and
 * tblPhotoTagItem tables on the context given to the constructor, and each write is committed at
 * once with SaveChanges. Callers identify tags and photos by GlobalId strings: Add creates that
 * id, and the link methods turn it into the numeric PhotoId and PhotoTagId keys. After a link is
 * added or removed, pr_SCRIPT_FillTagsByPhotoId is run for that photo.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BrideRen.Data.DataModel
{
    public class PhotoTagDM : BaseDM
    {
        public PhotoTagDM(CDBDataContext context) : base(context) { }

        public List<PhotoTag> GetAllByOrgId(int pOrgId)
        {
            // The id is passed as a SqlParameter named in the command text rather than
            // concatenated into it.
            SqlParameter p1 = new SqlParameter("@OrganizationId", pOrgId);
            return dbCDB.dsPhotoTag.FromSqlRaw("exec pr_SELECT_PhotoTagAllByOrgId @OrganizationId", p1).ToList();
        }

        /// <summary>
        /// Uses the same organization filter as GetAllByOrgId but a different procedure, and both
        /// results map to PhotoTag.
        /// </summary>
        public List<PhotoTag> GetItemAllByOrgId(int pOrgId)
        {
            SqlParameter p1 = new SqlParameter("@OrganizationId", pOrgId);
            return dbCDB.dsPhotoTag.FromSqlRaw("exec pr_SELECT_PhotoTagItemAllByOrgId @OrganizationId", p1).ToList();
        }
        public List<PhotoTagItem> GetItemAllByPhotoId(int pPhotoId)
        {
            SqlParameter p1 = new SqlParameter("@PhotoId", pPhotoId);
            return dbCDB.dsPhotoTagItem.FromSqlRaw("exec pr_SELECT_PhotoTagItemAllByPhotoId @PhotoId", p1).ToList();
        }

        public PhotoTag? GetByGlobalId(string pGlobalId)
        {
            SqlParameter p1 = new SqlParameter("@GlobalId", pGlobalId);
            // ToList runs the procedure. SingleOrDefault then returns null when no row comes back
            // and throws InvalidOperationException if more than one does.
            var tags = dbCDB.dsPhotoTag.FromSqlRaw("exec pr_SELECT_PhotoTagDetailByGlobalId @GlobalId", p1).ToList();
            var tag = tags.SingleOrDefault();
            return tag;
        }

        /// <summary>
        /// Creates a tag under a fresh upper-case GUID and returns that GlobalId, which Update,
        /// Remove and GetByGlobalId then use to find it. The caller's UpdatedBy is recorded as both
        /// creator and last updater.
        /// </summary>
        public string Add(PhotoTag item)
        {
            tblPhotoTag tblPhotoTag = new tblPhotoTag()
            {
                Tag = StringHelper.GetValue(item.Tag),
                IsDeleted = false,
                OrganizationId = item.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };
            dbCDB.tblPhotoTag.Add(tblPhotoTag);
            dbCDB.SaveChanges();

            return tblPhotoTag.GlobalId;
        }

        /// <summary>
        /// Only Tag and the audit fields change. An unknown GlobalId leaves the database untouched
        /// and returns without error.
        /// </summary>
        public void Update(PhotoTag item)
        {
            tblPhotoTag? p = dbCDB.tblPhotoTag.SingleOrDefault<tblPhotoTag>(a => a.GlobalId == item.GlobalId);

            if (p != null)
            {
                p.Tag = StringHelper.GetValue(item.Tag);
                p.UpdatedDate = DateHelper.GetLocalTime("PST");
                p.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Soft delete: the row stays in the table with IsDeleted set to true.
        /// </summary>
        public void Remove(PhotoTag item)
        {
            tblPhotoTag? a = dbCDB.tblPhotoTag.SingleOrDefault<tblPhotoTag>(a => a.GlobalId == item.GlobalId);

            if (a != null)
            {
                a.IsDeleted = true;
                a.UpdatedDate = DateHelper.GetLocalTime("PST");
                a.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Both GlobalIds must match existing rows, because PhotoId and PhotoTagId are read from
        /// the lookup results with no null check. Returns the new PhotoTagItemId, or -1 when the
        /// photo already carries this tag, so a duplicate link is never inserted.
        /// </summary>
        public int AddTagToPhoto(PhotoTagItem item)
        {
            int result;
            long intPhotoId = dbCDB.tblPhoto.SingleOrDefault<tblPhoto>(a => a.GlobalId == item.PhotoGlobalId).PhotoId;
            long intPhotoTagId = dbCDB.tblPhotoTag.SingleOrDefault<tblPhotoTag>(a => a.GlobalId == item.TagGlobalId).PhotoTagId;

            var items = dbCDB.tblPhotoTagItem.Where(a => a.PhotoId == intPhotoId && a.PhotoTagId == intPhotoTagId).ToList();

            // For example, if photo 12 is already linked to tag 5, one row is found here and the
            // else branch returns -1.
            if (items.Count == 0)
            {
                tblPhotoTagItem? tblPhotoTagItem = new tblPhotoTagItem()
                {
                    PhotoId = intPhotoId,
                    PhotoTagId = intPhotoTagId,
                    CreatedBy = item.UpdatedBy,
                    CreatedDate = DateHelper.GetLocalTime("PST"),
                    UpdatedBy = item.UpdatedBy,
                    UpdatedDate = DateHelper.GetLocalTime("PST"),
                };
                dbCDB.tblPhotoTagItem.Add(tblPhotoTagItem);
                dbCDB.SaveChanges();

                // This runs only after SaveChanges, so the new link row is already in the database
                // when the procedure executes for this photo.
                SqlParameter p1 = new SqlParameter("@PhotoId", intPhotoId);
                var photos = dbCDB.dsPhoto.FromSqlRaw("exec pr_SCRIPT_FillTagsByPhotoId @PhotoId", p1).ToList();
                var photo = photos.SingleOrDefault();
                // SaveChanges fills in the generated key. Convert.ToInt32 throws OverflowException
                // if the key exceeds the int range.
                result = Convert.ToInt32(tblPhotoTagItem.PhotoTagItemId);
            }
            else 
                result = -1;

            return result;
        }

        /// <summary>
        /// Unlike Remove, this deletes the link row outright. A missing link is not an error:
        /// SaveChanges and the procedure still run.
        /// </summary>
        public void RemoveTagFromPhoto(PhotoTagItem item)
        {
            long intPhotoId = dbCDB.tblPhoto.SingleOrDefault<tblPhoto>(a => a.GlobalId == item.PhotoGlobalId).PhotoId;
            long intPhotoTagId = dbCDB.tblPhotoTag.SingleOrDefault<tblPhotoTag>(a => a.GlobalId == item.TagGlobalId).PhotoTagId;

            tblPhotoTagItem? tblPhotoTagItem = dbCDB.tblPhotoTagItem.SingleOrDefault<tblPhotoTagItem>(a => a.PhotoId == intPhotoId && a.PhotoTagId == intPhotoTagId);
            if (tblPhotoTagItem != null)
                dbCDB.tblPhotoTagItem.Remove(tblPhotoTagItem);
            dbCDB.SaveChanges();

            // Runs the same procedure as AddTagToPhoto, after the deletion has been saved.
            SqlParameter p1 = new SqlParameter("@PhotoId", intPhotoId);
            var photos = dbCDB.dsPhoto.FromSqlRaw("exec pr_SCRIPT_FillTagsByPhotoId @PhotoId", p1).ToList();
            var photo = photos.SingleOrDefault();
        }
    }
}
