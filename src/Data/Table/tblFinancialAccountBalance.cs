/*
 * Stores one balance entry for a financial account as plain properties, keyed by
 * FinancialAccountBalanceId and linked through the nullable OrganizationId and FinancialAccountId.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblFinancialAccountBalance
    {
        [Key]
        public long FinancialAccountBalanceId { get; set; }
        public Nullable<long> OrganizationId { get; set; }
        public Nullable<long> FinancialAccountId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string GlobalId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        /// <summary>
        /// BalanceAmount is decimal?, so an unset balance reads as null rather than 0, and any
        /// caller that sums balances must decide how to treat null.
        /// </summary>
        public Nullable<decimal> BalanceAmount { get; set; }
        public string BalanceNote { get; set; }
        public Nullable<System.DateTime> BalanceDate { get; set; }
        public string BalanceDescription { get; set; }
    }
}
