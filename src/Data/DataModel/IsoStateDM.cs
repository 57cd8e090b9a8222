/*
 * Maps ISO state rows into IsoState models that carry the name, the two-letter state code and the
 * two-letter country code, either for the whole table or filtered to one country.
 */
using BrideRen.Data.Table;
using BrideRen.Models;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class IsoStateDM : BaseDM
    {
        public IsoStateDM(CDBDataContext context) : base(context)
        {
        }

        public List<IsoState>? GetISOStateByAll()
        {
            List<tblISOState>? res = dbCDB.tblISOState.ToList();
            // An empty table returns null rather than an empty list.
            if (res.Count == 0)
            {
                return null;
            }
            else
            {
                List<IsoState> states = new List<IsoState>();
                foreach (tblISOState? tbl in res)
                {
                    IsoState state = new IsoState();
                    state.StateName = tbl.StateName;
                    state.StateCode = tbl.State2Code;
                    state.CountryCode = tbl.Country2Code;
                    states.Add(state);
                }
                return states;
            }
        }

        public List<IsoState> GetByCountryCode(string pCountryCode)
        {
            // The Where filter runs in the database. A country with no states yields an empty list
            // here, unlike the null that GetISOStateByAll returns for an empty table.
            List<tblISOState>? res = dbCDB.tblISOState.Where(a => a.Country2Code == pCountryCode).ToList();
            List<IsoState> states = new List<IsoState>();
            foreach (tblISOState? tbl in res)
            {
                IsoState state = new IsoState();
                state.StateName = tbl.StateName;
                state.StateCode = tbl.State2Code;
                state.CountryCode = tbl.Country2Code;
                states.Add(state);
            }
            return states;
        }
    }
}
