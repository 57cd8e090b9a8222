/*
 * Stores one ledger entry for a financial account, keyed by FinancialAccountLedgerId: a dated
 * nullable decimal amount with a note, a description and a reference number.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblFinancialAccountLedger
    {
        [Key]
        public long FinancialAccountLedgerId { get; set; }
        public Nullable<long> OrganizationId { get; set; }
        public Nullable<long> FinancialAccountId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string GlobalId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> EntryDate { get; set; }
        public Nullable<decimal> EntryAmount { get; set; }
        public string EntryNote { get; set; }
        /// <summary>
        /// LinkedLedgerId is a plain nullable long with no foreign-key attribute, so nothing here
        /// checks that it names an existing row or that the link runs both ways.
        /// </summary>
        public Nullable<long> LinkedLedgerId { get; set; }
        public string EntryDescription { get; set; }
        public string ReferenceNumber { get; set; }
    }
}
