/*
 * Records one opening and closing of a register, keyed by OpenRegisterId: who opened and closed it
 * and when, the two amounts and notes, and counts named from 1 cent up to 100 dollars plus an
 * Other bucket for both the opening and the closing. The class does no calculations, so amounts
 * and counts are stored exactly as supplied.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblOpenRegister
    {
        [Key]
        public long OpenRegisterId { get; set; }
        public Nullable<long> RegisterId { get; set; }
        public Nullable<System.DateTime> OpenDatetime { get; set; }
        /// <summary>
        /// The close fields are nullable and separate from the open fields, so a row can hold only
        /// the opening side until the close values are set.
        /// </summary>
        public Nullable<System.DateTime> CloseDatetime { get; set; }
        public string OpenBy { get; set; }
        public string CloseBy { get; set; }
        /// <summary>
        /// OpenAmount and CloseAmount are not derived from the count fields. For example, with
        /// OpenCount25Cent set to 4 and OpenCount1Dollar set to 2, OpenAmount keeps whatever value
        /// was assigned and is not set to 3.00.
        /// </summary>
        public Nullable<decimal> OpenAmount { get; set; }
        public Nullable<decimal> CloseAmount { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public string OpenNote { get; set; }
        public string CloseNote { get; set; }
        public string GlobalId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<long> OrganizationId { get; set; }
        public Nullable<int> OpenCount1Cent { get; set; }
        public Nullable<int> OpenCount5Cent { get; set; }
        public Nullable<int> OpenCount10Cent { get; set; }
        public Nullable<int> OpenCount25Cent { get; set; }
        public Nullable<int> OpenCount1Dollar { get; set; }
        public Nullable<int> OpenCount5Dollar { get; set; }
        public Nullable<int> OpenCount10Dollar { get; set; }
        public Nullable<int> OpenCount20Dollar { get; set; }
        public Nullable<int> OpenCount50Dollar { get; set; }
        public Nullable<int> OpenCount100Dollar { get; set; }
        /// <summary>
        /// OpenCountOther and CloseCountOther hold only a count with no value per unit, so this
        /// class alone cannot turn them into an amount of money.
        /// </summary>
        public Nullable<int> OpenCountOther { get; set; }
        public Nullable<int> CloseCount1Cent { get; set; }
        public Nullable<int> CloseCount5Cent { get; set; }
        public Nullable<int> CloseCount10Cent { get; set; }
        public Nullable<int> CloseCount25Cent { get; set; }
        public Nullable<int> CloseCount1Dollar { get; set; }
        public Nullable<int> CloseCount5Dollar { get; set; }
        public Nullable<int> CloseCount10Dollar { get; set; }
        public Nullable<int> CloseCount20Dollar { get; set; }
        public Nullable<int> CloseCount50Dollar { get; set; }
        public Nullable<int> CloseCount100Dollar { get; set; }
        public Nullable<int> CloseCountOther { get; set; }
    }
}
