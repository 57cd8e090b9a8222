/*
 * Records cash register sessions as rows of tblOpenRegister and reads them back through stored
 * procedures that fill dsOpenRegister. OpenRegister inserts a row only when the register has no
 * row with an empty close time, and returns the new row's GlobalId. CloseRegister later fills the
 * close fields of the row whose CloseBy is empty. Both writes go through the shared context dbCDB
 * and are committed by SaveChanges inside the method.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class OpenRegisterDM : BaseDM
    {
        public OpenRegisterDM(CDBDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns the one session row for a GlobalId, or null when the procedure returns none.
        /// </summary>
        public OpenCloseRegister GetByOpenRegisterId(string pOpenRegisterGlobalId)
        {

            SqlParameter pOpenRegisterGlobalIdPrm = new SqlParameter("@OpenRegisterGlobalId", pOpenRegisterGlobalId);

            // ToList runs the exec first because EF Core cannot compose further operators onto a
            // stored procedure call. SingleOrDefault then works on the list in memory and throws
            // if two or more rows come back.
            var mDS = dbCDB.dsOpenRegister.FromSqlRaw("exec pr_SELECT_OpenCloseRegisterDetailByGlobalId @OpenRegisterGlobalId", pOpenRegisterGlobalIdPrm).ToList().SingleOrDefault();

            return mDS;
        }
        public List<OpenCloseRegister> GetAllByOrgId(int pOrgId)
        {

            SqlParameter pOrgIdPrm = new SqlParameter("@OrganizationId", pOrgId);

            var mDS = dbCDB.dsOpenRegister.FromSqlRaw("exec pr_SELECT_OpenCloseRegisterAllByOrgId @OrganizationId", pOrgIdPrm).ToList();

            return mDS;
        }
        public List<OpenCloseRegister> GetAllByOrgIdClosedDateRange(int pOrgId, DateTime pStartDate, DateTime pEndDate)
        {

            SqlParameter pOrgIdPrm = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pStartDatePrm = new SqlParameter("@StartDate", pStartDate);
            SqlParameter pEndDatePrm = new SqlParameter("@EndDate", pEndDate);

            var mDS = dbCDB.dsOpenRegister.FromSqlRaw("exec pr_SELECT_OpenCloseRegisterAllByOrgIdDateRange @OrganizationId, @StartDate, @EndDate", pOrgIdPrm, pStartDatePrm, pEndDatePrm).ToList();

            return mDS;
        }
        /// <summary>
        /// Returns the uppercase GUID string of the new row, or an empty string when the register
        /// already has an open row, so an empty result means the open was refused.
        /// </summary>
        public string OpenRegister(OpenCloseRegister pOpenCloseRegister)
        {
            // A row counts as open while CloseDatetime is null, and any such row for this
            // RegisterId blocks a second open.
            if (dbCDB.tblOpenRegister.Where(a => a.RegisterId == pOpenCloseRegister.RegisterId && a.CloseDatetime == null).ToList().Count == 0)
            {
                // OpenBy, CreatedBy and UpdatedBy all take the caller's UpdatedBy. The three
                // timestamps come from separate GetLocalTime calls, so they can differ by the time
                // between those calls.
                tblOpenRegister tOpenRegister = new()
                {
                    RegisterId = pOpenCloseRegister.RegisterId,
                    OpenNote = StringHelper.GetValue(pOpenCloseRegister.OpenNote),
                    OpenBy = pOpenCloseRegister.UpdatedBy,
                    OpenDatetime = DateHelper.GetLocalTime("PST"),
                    OpenAmount = pOpenCloseRegister.OpenAmount,
                    CreatedBy = pOpenCloseRegister.UpdatedBy,
                    CreatedDate = DateHelper.GetLocalTime("PST"),
                    UpdatedBy = pOpenCloseRegister.UpdatedBy,
                    UpdatedDate = DateHelper.GetLocalTime("PST"),
                    GlobalId = Guid.NewGuid().ToString().ToUpper(),
                    IsDeleted = false,
                    OrganizationId = pOpenCloseRegister.OrganizationId,
                    OpenCount1Cent = pOpenCloseRegister.OpenCount1Cent,
                    OpenCount5Cent = pOpenCloseRegister.OpenCount5Cent,
                    OpenCount10Cent = pOpenCloseRegister.OpenCount10Cent,
                    OpenCount25Cent = pOpenCloseRegister.OpenCount25Cent,
                    OpenCount1Dollar = pOpenCloseRegister.OpenCount1Dollar,
                    OpenCount5Dollar = pOpenCloseRegister.OpenCount5Dollar,
                    OpenCount10Dollar = pOpenCloseRegister.OpenCount10Dollar,
                    OpenCount20Dollar = pOpenCloseRegister.OpenCount20Dollar,
                    OpenCount50Dollar = pOpenCloseRegister.OpenCount50Dollar,
                    OpenCount100Dollar = pOpenCloseRegister.OpenCount100Dollar
                };
                dbCDB.tblOpenRegister.Add(tOpenRegister);
                // The row must be saved before the method returns, so that it exists in the
                // database when the caller uses the returned GlobalId.
                dbCDB.SaveChanges();

                return tOpenRegister.GlobalId;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Writes only the close fields plus UpdatedDate and UpdatedBy onto the existing row,
        /// leaving the opening amount and counts as recorded.
        /// </summary>
        public void CloseRegister(OpenCloseRegister pOpenCloseRegister)
        {
            // Here an open row is one whose CloseBy is null. When no row matches, the method does
            // nothing, and more than one match makes SingleOrDefault throw.
            tblOpenRegister? tOpenRegister = dbCDB.tblOpenRegister.Where(a => a.RegisterId == pOpenCloseRegister.RegisterId && a.CloseBy == null).SingleOrDefault();

            if (tOpenRegister != null)
            {
                tOpenRegister.CloseNote = StringHelper.GetValue(pOpenCloseRegister.CloseNote);
                tOpenRegister.CloseDatetime = DateHelper.GetLocalTime("PST");
                tOpenRegister.CloseBy = pOpenCloseRegister.UpdatedBy;
                tOpenRegister.CloseAmount = pOpenCloseRegister.CloseAmount;
                tOpenRegister.CloseCount1Cent = pOpenCloseRegister.CloseCount1Cent;
                tOpenRegister.CloseCount5Cent = pOpenCloseRegister.CloseCount5Cent;
                tOpenRegister.CloseCount10Cent = pOpenCloseRegister.CloseCount10Cent;
                tOpenRegister.CloseCount25Cent = pOpenCloseRegister.CloseCount25Cent;
                tOpenRegister.CloseCount1Dollar = pOpenCloseRegister.CloseCount1Dollar;
                tOpenRegister.CloseCount5Dollar = pOpenCloseRegister.CloseCount5Dollar;
                tOpenRegister.CloseCount10Dollar = pOpenCloseRegister.CloseCount10Dollar;
                tOpenRegister.CloseCount20Dollar = pOpenCloseRegister.CloseCount20Dollar;
                tOpenRegister.CloseCount50Dollar = pOpenCloseRegister.CloseCount50Dollar;
                tOpenRegister.CloseCount100Dollar = pOpenCloseRegister.CloseCount100Dollar;
                tOpenRegister.UpdatedDate = DateHelper.GetLocalTime("PST");
                tOpenRegister.UpdatedBy = pOpenCloseRegister.UpdatedBy;
                // The row was loaded through the tracked DbSet, so SaveChanges writes these
                // property changes as an update without an explicit Update call.
                dbCDB.SaveChanges();
            }
        }
    }
}
