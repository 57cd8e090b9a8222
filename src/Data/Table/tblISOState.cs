/*
 * Holds one state row keyed by ISOStateId, with Country2Code as a plain string that no declared
 * link ties to tblISOCountry.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblISOState
    {
        [Key]
        public int ISOStateId { get; set; }
        public string Country2Code { get; set; }
        public string StateName { get; set; }
        public string State2Code { get; set; }
    }
}
