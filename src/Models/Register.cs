/*
 * Holds one register's data as plain properties with no behaviour of its own: the outlet it
 * belongs to, its open state, tax rate, per-tender amounts, receipt header and footer text, and
 * audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class Register
    {
        public Register()
        {
        }

        /// <summary>
        /// NotMapped leaves UpdateType out of the database mapping, so its value lives only on the
        /// object in memory and is not stored with the row.
        /// </summary>
        [NotMapped]
        public string UpdateType { get; set; }

        /// <summary>
        /// Key marks RegisterId as the primary key; GlobalId is a plain string with no key
        /// attribute.
        /// </summary>
        [Key]
        public long RegisterId { get; set; }
        public string Name { get; set; }
        public long OutletId { get; set; }
        public string OutletName { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedByName { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string GlobalId { get; set; }
        public long? OrganizationId { get; set; }
        public int IsOpen { get; set; }
        public string RegisterStatus { get; set; }
        public long? OpenRegisterId { get; set; }
        public string OpenRegisterGlobalId { get; set; }
        /// <summary>
        /// The tax rate and tender amounts are nullable, so a missing value stays distinct from
        /// zero and code adding them must handle null.
        /// </summary>
        public decimal? SalesTaxRate { get; set; }
        public decimal? AmountCash { get; set; }
        public decimal? AmountCheck { get; set; }
        public decimal? AmountCreditCard { get; set; }
        public decimal? AmountDebitCard { get; set; }
        public decimal? AmountGiftCard { get; set; }
        public string SalesReceiptHeaderText { get; set; }
        public string SalesReceiptFooterText { get; set; }
        public int? OpenOrderCount { get; set; }
        public bool? IsTrackCustomer { get; set; }

        public string OpenRegisterOpenByName { get; set; }
        public DateTime? OpenRegisterOpenDate { get; set; }

        public long? RegisterTypeId { get; set; }
        public string RegisterType { get; set; }

        public long? DefaultOrderTypeId { get; set; }
        public string DefaultOrderType { get; set; }
    }
}
