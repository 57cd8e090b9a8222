/*
 * Looks up one organization's application users through stored procedures: role membership,
 * profile photo, lookup by username or GlobalId, and listings. IsUserInRole and GetRoles run the
 * same procedure with the same arguments, so they see the same role set. Where several rows may
 * come back, the username and photo lookups take the first row, while GetByGlobalId allows at most
 * one.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{

    public class AppUserDM : BaseDM
    {

        public AppUserDM(CDBDataContext context) : base(context)
        {

        }
        public bool IsUserInRole(int pOrgId, string pEmail, string pRoleName)
        {

            SqlParameter pOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
         
            SqlParameter pEmailX = new SqlParameter("@Email", pEmail);

            // Role rows from this procedure are mapped through dsAppRole, as in GetRoles.
            var items = dbCDB.dsAppRole.FromSqlRaw("exec pr_SELECT_AppRoleAllByAppUser @OrganizationId, @Email", pOrganizationId, pEmailX).ToList();

            // The comparison runs in memory with C# string equality, which is ordinal and
            // case-sensitive. A stored role named Admin does not match a pRoleName of admin.
            return items.Any(r => r.AppRoleName == pRoleName);




        }

        public string GetProfilePhotoUrl(int pOrgId, string pEmail)
        {

            SqlParameter pOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            SqlParameter pEmailX = new SqlParameter("@Email", pEmail);

            // Calls the same procedure GetAllByOrgId uses, here with an extra email argument. It
            // returns the first row's ProfilePhotoUrl, ignores any later rows, and returns null
            // when there are no rows.
            var items = dbCDB.dsAppUser.FromSqlRaw("exec pr_SELECT_AppUserAllByOrgId @OrganizationId, @Email", pOrganizationId, pEmailX).ToList();

            if (items.Count == 0)
            {
                return null;
            }

            return items[0].ProfilePhotoUrl;




        }
        public AppUser GetByUsernameAndOrgId(string pUsername, int pOrgId)
        {

            SqlParameter pUsernameX = new SqlParameter("@Username", pUsername);

            SqlParameter pOrganizationIdX = new SqlParameter("@OrganizationId", pOrgId);
         

            var items = dbCDB.dsAppUser.FromSqlRaw("exec pr_SELECT_AppUserDetailByUsernameAndOrgId @Username, @OrganizationId", pUsernameX, pOrganizationIdX).ToList();

            // Returns null when nothing matches and the first row when the procedure yields
            // several, rather than throwing as SingleOrDefault would.
            if (items.Count == 0)
            {
                return null;
            }

            return items[0];




        }
        public List<AppRole> GetRoles(int pOrgId, string pEmail)
        {
            SqlParameter pOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            SqlParameter pEmailX = new SqlParameter("@Email", pEmail);
   

            return dbCDB.dsAppRole.FromSqlRaw("exec pr_SELECT_AppRoleAllByAppUser @OrganizationId, @Email", pOrganizationId, pEmailX).ToList();
        }

        public List<AppUser> GetAllByOrgId(int pOrgId)
        {
            SqlParameter pOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsAppUser.FromSqlRaw("exec pr_SELECT_AppUserAllByOrgId @OrganizationId", pOrganizationId).ToList();

        }

        public AppUser GetByGlobalId(string pGlobalId)
        {
            SqlParameter pGlobalIdX = new SqlParameter("@GlobalId", pGlobalId);

            return dbCDB.dsAppUser.FromSqlRaw("exec pr_SELECT_AppUserDetailByGlobalId @GlobalId", pGlobalIdX).ToList().SingleOrDefault();
        }

    }
}
