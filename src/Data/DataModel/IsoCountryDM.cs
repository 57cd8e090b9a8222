/*
 * Loads every ISO country row and maps each name and two-letter code into an IsoCountry model.
 */
using BrideRen.Data.Table;
using BrideRen.Models;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class IsoCountryDM : BaseDM
    {
        public IsoCountryDM(CDBDataContext context) : base(context)
        {
        }

        public List<IsoCountry>? GetISOCountryByAll()
        {
            List<tblISOCountry>? res = dbCDB.tblISOCountry.ToList();
            // An empty table yields null rather than an empty list, so callers must check for null
            // before iterating.
            if (res.Count == 0)
            {
                return null;
            }
            else
            {
                List<IsoCountry> countries = new List<IsoCountry>();
                foreach (tblISOCountry? tbl in res)
                {
                    IsoCountry country = new IsoCountry();
                    country.CountryName = tbl.CountryName;
                    country.CountryCode = tbl.Country2Code;
                    countries.Add(country);
                }
                return countries;
            }
        }
    }
}
