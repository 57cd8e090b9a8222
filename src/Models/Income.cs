/*
 * Carries an order's number, processed date, customer name, total and note, its income category,
 * and the financial account id, name and reference number the income goes to.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// An income is an order row (tblOrder), keyed by its OrderId.
/// </summary>
public class Income
{
    [Key]
    public long OrderId { get; set; }
    public long? OrderNumber { get; set; }
    public DateTime? OrderProcessedDate { get; set; }
    public string? CustomerName { get; set; }
    public decimal? OrderTotal { get; set; }
    public string? OrderNote { get; set; }
    /// <summary>
    /// IncomeCategoryId and Category are set independently, as are IncomeToFinancialAccountId and
    /// its name.
    /// </summary>
    public long? IncomeCategoryId { get; set; }
    public string? Category { get; set; }
    public long? IncomeToFinancialAccountId { get; set; }
    public string? IncomeToFinancialAccountName { get; set; }
    public string? IncomeReferenceNumber { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
