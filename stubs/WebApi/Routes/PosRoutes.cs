using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>POSService: registers, their open/close sessions, closing counts and receipts.</summary>
    public static void MapPos(WebApplication app)
    {
        app.MapGet("/api/Register", (int id, CDBDataContext db) => new RegisterDM(db).GetAllByOrgId(id));
        app.MapGet("/api/OpenCloseRegisterReport", (int id, DateTime startdatetime, DateTime enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetOpenCloseRegisterReport(id, startdatetime, enddatetime));
        app.MapGet("/api/CloseRegisterReceipt/{OpenRegisterGlobalId}", (string OpenRegisterGlobalId, CDBDataContext db) =>
            new ReceiptDM(db).GetCloseRegisterReceipt(OpenRegisterGlobalId));
        app.MapGet("/api/OpenCloseRegister/{OpenRegisterGlobalId}", (string OpenRegisterGlobalId, CDBDataContext db) =>
            new OpenRegisterDM(db).GetByOpenRegisterId(OpenRegisterGlobalId));
        // PaymentService's register closures by date range.
        app.MapGet("/api/OpenCloseRegister", (int id, DateTime StartDate, DateTime EndDate, CDBDataContext db) =>
            new OpenRegisterDM(db).GetAllByOrgIdClosedDateRange(id, StartDate, EndDate));
        // A register that already has an open session is not opened again: 409 with the body sent.
        app.MapPost("/api/OpenCloseRegister", (OpenCloseRegister item, CDBDataContext db) =>
        {
            var dm = new OpenRegisterDM(db);
            string globalId = dm.OpenRegister(item);
            return globalId == "" ? Results.Conflict(item) : Results.Ok(dm.GetByOpenRegisterId(globalId));
        });
        app.MapPut("/api/OpenCloseRegister", (OpenCloseRegister item, CDBDataContext db) =>
        {
            var dm = new OpenRegisterDM(db);
            dm.CloseRegister(item);
            return item.GlobalId == null ? item : dm.GetByOpenRegisterId(item.GlobalId);
        });
        // The DM answers only the new id and has no single-row getter: the body comes back with it.
        app.MapPost("/api/CloseRegisterPaymentMethod", (CloseRegisterPaymentMethod item, CDBDataContext db) =>
        {
            item.CloseRegisterPaymentMethodId = new CloseRegisterPaymentMethodDM(db).Add(item);
            return item;
        });
    }

    /// <summary>PaymentService: payments, payment methods, payment receipts and the payment report.</summary>
    public static void MapPayment(WebApplication app)
    {
        app.MapGet("/api/payment", (int id, string type, CDBDataContext db) =>
            string.Equals(type, "returnorder", StringComparison.OrdinalIgnoreCase)
                ? new PaymentDM(db).GetAllByReturnOrderId(id)
                : new PaymentDM(db).GetAllByOrderId(id));
        app.MapGet("/api/paymentreport", (int id, DateTime startdatetime, DateTime enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetPaymentReport(id, startdatetime, enddatetime));
        app.MapGet("/api/CloseRegisterPaymentMethod", (int id, CDBDataContext db) =>
            new CloseRegisterPaymentMethodDM(db).GetAllByOpenRegisterId(id));
        app.MapGet("/api/paymentmethod", (CDBDataContext db) => new PaymentMethodDM(db).GetAll());
        // id is the GlobalId of the sales order (type=sales) or of the return order (type=return).
        app.MapGet("/api/PaymentReceipt", (string id, string type, CDBDataContext db) =>
            string.Equals(type, "return", StringComparison.OrdinalIgnoreCase)
                ? new ReceiptDM(db).GetReturnOrderPaymentReceipt(id)
                : new ReceiptDM(db).GetOrderPaymentReceipt(id));
        // Payments are written by the function app, which this code doesn't hold: each call answers
        // what it was sent.
        app.MapPost("/api/htCreatePosPayment", (Cart body) => body);
        app.MapPost("/api/htCreatePortalPayment", (Cart body) => body);
        app.MapPost("/api/htUpdatePayment", (Payment body) => body);
    }
}
