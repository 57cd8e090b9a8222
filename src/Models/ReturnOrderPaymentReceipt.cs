/*
 * Holds one payment record as plain data: its id, order id, payment method, amount, amount
 * received and amount outstanding, none checked here.
 */
namespace BrideRen.Models
{
    public class ReturnOrderPaymentReceipt
    {
        public ReturnOrderPaymentReceipt()
        {
        }

        public long PaymentId { get; set; }
        public long? OrderId { get; set; }
        public long? PaymentMethodId { get; set; }
        public string PaymentMethod { get; set; }
        public decimal? Amount { get; set; }
        public decimal? AmountReceived { get; set; }
        public decimal? AmountOutstanding { get; set; }
    }
}
