/*
 * Holds the single data context that each derived DM class queries and saves through.
 */
using BrideRen.Data;

namespace BrideRen.Data.DataModel
{
    public class BaseDM
    {

        public readonly CDBDataContext dbCDB;

        public BaseDM(CDBDataContext context)
        {
            dbCDB = context;
        }
    }
}
