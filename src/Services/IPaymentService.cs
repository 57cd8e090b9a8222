/*
 * Declares asynchronous payment reads and writes: payment lists keyed by an order or return-order
 * id, a payment report and register closures over a date range, payment methods, and payment
 * receipts by global id string. Two creation calls take and return a Cart, and UpdatePayment
 * returns a string.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IPaymentService
    {
        Task<IEnumerable<BrideRen.Models.Payment>> GetPaymentListByOrderId(int OrderId);
        Task<IEnumerable<BrideRen.Models.Payment>> GetPaymentListByReturnOrderId(int ReturnOrderId);
        /// <summary>
        /// Returns rows of SalesReport, the same model that GetSalesReport in IOrderService
        /// returns.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.SalesReport>> GetPaymentReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        Task<IEnumerable<BrideRen.Models.OpenCloseRegister>> GetRegisterClosureListByCloseDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate);
        Task<IEnumerable<BrideRen.Models.CloseRegisterPaymentMethod>> GetPaymentMethodListByOpenRegisterId(int OpenRegisterId);
        Task<IEnumerable<BrideRen.Models.PaymentMethod>> GetPaymentMethodList();
        Task<IEnumerable<BrideRen.Models.SalesOrderReceipt>> GetSalesOrderPaymentReceipt(string pSalesOrderGlobalId);
        Task<IEnumerable<BrideRen.Models.SalesOrderReceipt>> GetReturnOrderPaymentReceipt(string pReturnOrderGlobalId);
        Task<BrideRen.Models.Cart> CreatePosPayment(BrideRen.Models.Cart Body);
        Task<BrideRen.Models.Cart> CreatePortalPayment(BrideRen.Models.Cart Body);
        Task<string> UpdatePayment(BrideRen.Models.Payment Body);
    }
}
