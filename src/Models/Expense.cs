/*
 * Carries a purchase order's number, date, supplier name, description, note and total, its expense
 * category, and the financial account, reference number and date of its payment.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// An expense is a purchase order row (tblPurchaseOrder), keyed by its PurchaseOrderId.
/// </summary>
public class Expense
{
    [Key]
    public long PurchaseOrderId { get; set; }
    public long? PurchaseOrderNumber { get; set; }
    public DateTime? PurchaseOrderDate { get; set; }
    public string? SupplierName { get; set; }
    public string? Description { get; set; }
    public string? Note { get; set; }
    public decimal? OrderTotal { get; set; }
    /// <summary>
    /// Category is display text beside ExpenseCategoryId; both are nullable and set separately.
    /// </summary>
    public long? ExpenseCategoryId { get; set; }
    public string? Category { get; set; }
    /// <summary>
    /// PaymentFinancialAccountId pairs with PaymentFinancialAccountName in the same way.
    /// </summary>
    public long? PaymentFinancialAccountId { get; set; }
    public string? PaymentFinancialAccountName { get; set; }
    public string? PaymentReferenceNumber { get; set; }
    public DateTime? PaidDate { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
