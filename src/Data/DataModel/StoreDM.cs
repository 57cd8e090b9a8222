/*
 * Reads active stores and a store by its URI name through stored procedures, and sets a default
 * photo through a command that returns no rows.
 */
using BrideRen.Models;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class StoreDM : BaseDM
    {
        public StoreDM(CDBDataContext context) : base(context)
        {

        }

        public List<Store> GetAllByActive()
        {
            return dbCDB.dsStore.FromSqlRaw("exec pr_SELECT_StoreAllByActive").ToList();
        }

        public Store GetByUriName(string pUriName)
        {
            SqlParameter pmUriName = new SqlParameter("@UriName", pUriName);
            var result = dbCDB.dsStore.FromSqlRaw("exec pr_SELECT_StoreDetailByUriName @UriName",
                pmUriName).ToList();
            // Several matching rows are not an error here: the first one in procedure order is
            // returned, and none gives null.
            if (result.Count == 0) return null;
            return result[0];
        }

        public void UpdateDefaultPhotoIfNone(long pStoreId, string pPhotoFilename)
        {
            SqlParameter pmStoreId = new SqlParameter("@StoreId", pStoreId);
            SqlParameter pmPhotoFilename = new SqlParameter("@PhotoFilename", pPhotoFilename);
            // ExecuteSqlRaw runs immediately, outside change tracking; the affected row count it
            // returns is discarded, and the long id is sent as bigint.
            dbCDB.Database.ExecuteSqlRaw("exec pr_UPDATE_StoreDefaultPhotoIfNone @StoreId, @PhotoFilename",
                pmStoreId, pmPhotoFilename);
        }
    }
}
