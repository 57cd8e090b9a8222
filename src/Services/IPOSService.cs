/*
 * Declares asynchronous register operations, register reports and receipts, and two receipt e-mail
 * calls. Opening and closing each take an OpenCloseRegister and return one, per-payment-method
 * close entries are created through a separate call, and the e-mail calls take SendGrid body
 * models and return strings.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IPOSService
    {
        Task<IEnumerable<BrideRen.Models.Register>> GetRegisterList(int OrganizationId);
        Task<IEnumerable<BrideRen.Models.OpenCloseRegisterReport>> GetOpenCloseRegisterReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        Task<IEnumerable<BrideRen.Models.CloseRegisterReceipt>> GetCloseRegisterReceipt(string pOpenRegisterGlobalId);
        /// <summary>
        /// Like the close receipt lookup above, this takes a global id string rather than an
        /// integer id.
        /// </summary>
        Task<BrideRen.Models.OpenCloseRegister> GetOpenCloseRegister(string OpenRegisterGloablId);
        Task<BrideRen.Models.OpenCloseRegister> OpenRegister(BrideRen.Models.OpenCloseRegister item);
        Task<BrideRen.Models.OpenCloseRegister> CloseRegister(BrideRen.Models.OpenCloseRegister item);
        Task<BrideRen.Models.CloseRegisterPaymentMethod> CreateCloseRegisterPaymentMethod(BrideRen.Models.CloseRegisterPaymentMethod item);
        Task<string> SendEmailForPosSalesReceipt(BrideRen.Models.SendGridEmailPosSalesReceipt Body);
        Task<string> SendEmailForPosReturnOrderReceipt(BrideRen.Models.SendGridEmailPosReturnOrderReceipt Body);
    }
}
