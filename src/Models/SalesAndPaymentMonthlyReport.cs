/*
 * Carries the same order, return and payment totals as the daily report, grouped by Year and
 * MonthNumber instead of a single date.
 */
namespace BrideRen.Models;

[Microsoft.EntityFrameworkCore.Keyless]
public class SalesAndPaymentMonthlyReport
{
    /// <summary>
    /// Year and MonthNumber together name the period; the type is keyless, so nothing here enforces
    /// one row per month.
    /// </summary>
    public int Year { get; set; }
    public int MonthNumber { get; set; }
    public decimal OrderTotal { get; set; }
    public decimal ReturnOrderTotal { get; set; }
    public decimal PaymentTotal { get; set; }
    public decimal PaymentCash { get; set; }
    public decimal PaymentCheck { get; set; }
    public decimal PaymentCreditCard { get; set; }
    public decimal PaymentDebitCard { get; set; }
    public decimal PaymentGiftCard { get; set; }
}
