/*
 * Reads business cards through stored procedures, by organization or by GlobalId. Remove
 * soft-deletes by flagging the tblFile row whose GlobalId equals the card's GlobalId and stamping
 * the update audit fields.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class BusinessCardDM : BaseDM
    {

        public BusinessCardDM(CDBDataContext context) : base(context)
        {

        }
        public List<BusinessCard> GetAllByOrgId(int pOrgId)
        {
            SqlParameter pOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsBusinessCard.FromSqlRaw("exec pr_SELECT_BusinessCardAllByOrgId @OrganizationId", pOrganizationId).ToList();

        }

        public BusinessCard GetByGlobalId(string pGlobalId)
        {

            SqlParameter pGlobalIX = new SqlParameter("@GlobalId", pGlobalId);

            // Returns null when there is no row. Several rows make SingleOrDefault throw
            // InvalidOperationException.
            return dbCDB.dsBusinessCard.FromSqlRaw("exec pr_SELECT_BusinessCardDetailByGlobalId @GlobalId", pGlobalIX).ToList().SingleOrDefault();
        }


        public void Remove(BusinessCard item)
        {
            // The card's GlobalId selects a row of tblFile. When none matches, nothing is saved;
            // when two match, SingleOrDefault throws.
            var data = dbCDB.tblFile.SingleOrDefault(a => a.GlobalId == item.GlobalId);

            if(data != null)
            {
                data.IsDeleted = true;
                data.UpdatedDate = DateHelper.GetLocalTime("PST");
                data.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
