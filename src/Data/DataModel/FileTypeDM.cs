/*
 * Manages file types for an organization. Reads go through stored procedures on dsFileType, and
 * writes go through tracked tblFileType entities that are saved one at a time. Rows whose
 * OrganizationId is null cannot be renamed or removed through this class: Update and Remove return
 * silently for them, just as they do when no row matches the GlobalId.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class FileTypeDM : BaseDM
    {
        public FileTypeDM(CDBDataContext context) : base(context)
        {
        }

        public List<Models.FileType> GetAllByOrgId(Int32 pOrgId)
        {
            var p0 = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsFileType.FromSqlRaw("exec pr_SELECT_FileTypeAllByOrgId @OrganizationId", p0).ToList();
        }

        public Models.FileType GetByGlobalId(String pGlobalId)
        {
            var p0 = new SqlParameter("@GlobalId", pGlobalId);

            // ToList runs the procedure first because EF Core cannot compose over an exec call;
            // SingleOrDefault then gives null for no row and throws for more than one.
            return dbCDB.dsFileType.FromSqlRaw("exec pr_SELECT_FileTypeDetailByGlobalId @GlobalId", p0).ToList().SingleOrDefault();
        }

        public String Add(Models.FileType pFileType)
        {
            // Unlike FileDM.Add, the GlobalId is made here as a new Guid in upper-case hyphenated
            // form, and that string is returned to the caller.
            var tFileType = new tblFileType()
            {
                FileType = StringHelper.GetValue(pFileType.FileTypeName),
                IsDeleted = false,
                OrganizationId = pFileType.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pFileType.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pFileType.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };
            dbCDB.tblFileType.Add(tFileType);
            dbCDB.SaveChanges();

            return tFileType.GlobalId;
        }

        public void Update(Models.FileType pFileType)
        {
            // Throws if the GlobalId matches more than one row; the OrganizationId check below
            // then decides whether anything changes.
            var tFileType = dbCDB.tblFileType.SingleOrDefault(a => a.GlobalId == pFileType.GlobalId);
            if (tFileType != null)
            {
                if (tFileType.OrganizationId != null) //not system file type
                {
                    tFileType.FileType = StringHelper.GetValue(pFileType.FileTypeName);
                    tFileType.UpdatedDate = DateHelper.GetLocalTime("PST");
                    tFileType.UpdatedBy = pFileType.UpdatedBy;
                    dbCDB.SaveChanges();
                }
            }
        }

        public void Remove(Models.FileType pFileType)
        {
            // A matching row with a null OrganizationId is left untouched and nothing is saved, so
            // the caller cannot tell this case from a missing row.
            var tFileType = dbCDB.tblFileType.SingleOrDefault(a => a.GlobalId == pFileType.GlobalId);
            if (tFileType != null)
            {
                if (tFileType.OrganizationId != null) //not system file type
                {
                    tFileType.IsDeleted = true;
                    tFileType.UpdatedDate = DateHelper.GetLocalTime("PST");
                    tFileType.UpdatedBy = pFileType.UpdatedBy;
                    dbCDB.SaveChanges();
                }
            }
        }
    }
}
