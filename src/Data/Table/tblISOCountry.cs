/*
 * Holds one country row with its name and its two-letter, three-letter and numeric codes, keyed by
 * an int ISOCountryId.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblISOCountry
    {
        [Key]
        public int ISOCountryId { get; set; }
        public string CountryName { get; set; }
        public string Country2Code { get; set; }
        public string Country3Code { get; set; }
        public string CountryNumericCode { get; set; }
    }
}
