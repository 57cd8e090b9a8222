/*
 * Holds one day's order and return totals, plus the payment total split into cash, check, credit
 * card, debit card and gift card.
 */
namespace BrideRen.Models;

/// <summary>
/// Every amount is a non-nullable decimal, so the query feeding this keyless type must return a
/// value, such as zero, for each column; a null would fail materialization.
/// </summary>
[Microsoft.EntityFrameworkCore.Keyless]
public class SalesAndPaymentDailyReport
{
    public DateTime Date { get; set; }
    public decimal OrderTotal { get; set; }
    public decimal ReturnOrderTotal { get; set; }
    public decimal PaymentTotal { get; set; }
    public decimal PaymentCash { get; set; }
    public decimal PaymentCheck { get; set; }
    public decimal PaymentCreditCard { get; set; }
    public decimal PaymentDebitCard { get; set; }
    public decimal PaymentGiftCard { get; set; }
}
