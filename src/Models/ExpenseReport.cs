/*
 * Flat data class holding purchase order, category, supplier and total fields for one expense
 * report row.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace BrideRen.Models
{
    public class ExpenseReport
    {
		/// <summary>
		/// The string GlobalId, not PurchaseOrderId, is the primary key, so rows are identified by
		/// it.
		/// </summary>
		[Key]
		public string GlobalId { get; set; }
		public long PurchaseOrderId { get; set; }
		public long? PurchaseOrderNumber { get; set; }
		public long? ExpenseCategoryId { get; set; }
		public string Category { get; set; }
		public DateTime? PurchaseOrderDate { get; set; }
		public string Description { get; set; }
		public string SupplierName { get; set; }
		public decimal? OrderTotal { get; set; }

	}

}
