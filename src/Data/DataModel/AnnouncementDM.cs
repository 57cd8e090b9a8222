/*
 * Lists an organization's announcements through a stored procedure, adds them through
 * tblAnnouncement and soft-deletes them by GlobalId. There is no update path here, so Title and
 * Message keep the values they had when the announcement was added.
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
    public class AnnouncementDM : BaseDM
    {

        public AnnouncementDM(CDBDataContext context) : base(context)
        {

        }
        public List<Announcement> GetAllByOrgId(int pOrgId)
        {
            SqlParameter pOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsAnnouncement.FromSqlRaw("exec pr_SELECT_AnnouncementAllByOrgId @OrganizationId", pOrganizationId).ToList();

        }
        public string Add(Announcement item)
        {
            // GlobalId is a new upper-case GUID string returned to the caller as the handle Remove
            // matches on. CreatedBy and UpdatedBy both take the input's UpdatedBy.
            var data = new tblAnnouncement()
            {
                OrganizationId = item.OrganizationId,
                Title = StringHelper.GetValue(item.Title),
                Message =StringHelper.GetValue(item.Message),
                IsDeleted = false,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
            };


            this.dbCDB.tblAnnouncement.Add(data);
            this.dbCDB.SaveChanges();
            return data.GlobalId;
        }

        public void Remove(Announcement item)
        {
            // If no row matches, nothing is saved and no error is raised. If two rows match,
            // SingleOrDefault throws.
            var data = dbCDB.tblAnnouncement.SingleOrDefault(a => a.GlobalId == item.GlobalId);
            if (data != null)
            {
                data.IsDeleted = true;
                data.UpdatedDate = DateHelper.GetLocalTime("PST");
                data.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }


    }
}
