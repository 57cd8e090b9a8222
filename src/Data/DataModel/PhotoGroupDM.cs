/*
 * Reads and writes photo group records the same way the photo data model does: reads call stored
 * procedures and return PhotoGroup models, while Add, Update and Remove work on tblPhotoGroup and
 * commit each change immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrideRen.Data.Table;
using BrideRen.Helpers;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class PhotoGroupDM : BaseDM
	{
        public PhotoGroupDM(CDBDataContext context) : base(context)
        {

        }

		public List<Models.PhotoGroup> GetAllByOrgId(int pOrgId)
		{
			SqlParameter parameterOrgId = new SqlParameter("@OrganizationId", pOrgId);

			return dbCDB.dsPhotoGroup.FromSqlRaw("exec pr_SELECT_PhotoGroupAllByOrgId @OrganizationId", parameterOrgId)
				.ToList();
		}

		public Models.PhotoGroup GetByGlobalId(string pGlobalId)
		{
			SqlParameter parameterGlobalId = new SqlParameter("@GlobalId", pGlobalId);

			// ToList runs the procedure before SingleOrDefault, which returns null on no row and
			// throws on more than one, even though the return type is not marked nullable.
			return dbCDB.dsPhotoGroup.FromSqlRaw("exec pr_SELECT_PhotoGroupDetailByGlobalId @GlobalId", parameterGlobalId)
				.ToList()
				.SingleOrDefault();
		}

		public String Add(Models.PhotoGroup pPhotoGroup)
		{
			tblPhotoGroup record = new tblPhotoGroup
			{
				PhotoGroup = StringHelper.GetValue(pPhotoGroup.PhotoGroupName),
				IsDeleted = false,
				OrganizationId = pPhotoGroup.OrganizationId,
				GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pPhotoGroup.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pPhotoGroup.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

			dbCDB.tblPhotoGroup.Add(record);
			dbCDB.SaveChanges();

			return record.GlobalId;
		}

		public void Update(Models.PhotoGroup pPhotoGroup)
		{
			tblPhotoGroup? record = dbCDB.tblPhotoGroup.SingleOrDefault(a => a.GlobalId == pPhotoGroup.GlobalId);

			if (record != null)
			{
				record.PhotoGroup = StringHelper.GetValue(pPhotoGroup.PhotoGroupName);
				record.UpdatedDate = DateHelper.GetLocalTime("PST");
				record.UpdatedBy = pPhotoGroup.UpdatedBy;
				dbCDB.SaveChanges();
			}
		}

        public void Remove(Models.PhotoGroup pPhotoGroup)
        {
			tblPhotoGroup? record = dbCDB.tblPhotoGroup.SingleOrDefault(a => a.GlobalId == pPhotoGroup.GlobalId);

			if (record != null)
			{
				// Only the group row is flagged deleted; photos that carry its PhotoGroupId are
				// left as they are.
				record.IsDeleted = true;
				record.UpdatedDate = DateHelper.GetLocalTime("PST");
				record.UpdatedBy = pPhotoGroup.UpdatedBy;
				dbCDB.SaveChanges();
			}
		}
    }
}
