/*
 * Builds receipt data by running one stored procedure per receipt kind, each taking a single
 * GlobalId, and returning its rows as a list. The order and return order payment queries share
 * dsReceipt and so return the same row shape, while return order detail and register close each
 * use their own set.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Models;

namespace BrideRen.Data.DataModel;

/// <summary>
/// Loads the rows used to build printed receipts; sales and payment receipts map onto
/// SalesOrderReceipt, return receipts onto ReturnOrderReceipt.
/// </summary>
public class ReceiptDM : BaseDM
{
    public ReceiptDM(CDBDataContext context) : base(context)
    {
    }

    /// <summary>
    /// The leading @ on the parameter name is only C#'s verbatim-identifier prefix, so the variable
    /// is simply pOrderGlobalId.
    /// </summary>
    public List<SalesOrderReceipt> GetOrderReceipt(string @pOrderGlobalId)
    {
        var spParameter = new SqlParameter("@OrderGlobalId", @pOrderGlobalId);
        return dbCDB.dsReceipt.FromSqlRaw(
            $"exec pr_RECEIPT_OrderDetail @OrderGlobalId", spParameter).ToList();
    }
        
    /// <summary>
    /// Uses the same order GlobalId as GetOrderReceipt but a payment procedure, so the rows
    /// describe payments rather than order lines.
    /// </summary>
    public List<SalesOrderReceipt> GetOrderPaymentReceipt(string @pOrderGlobalId)
    {
        var spParameter = new SqlParameter("@OrderGlobalId", @pOrderGlobalId);
        return dbCDB.dsReceipt.FromSqlRaw(
            $"exec pr_RECEIPT_PaymentByOrder @OrderGlobalId", spParameter).ToList();
    }
        
    /// <summary>
    /// Return order detail has its own row type, ReturnOrderReceipt, unlike the three other
    /// order-based methods.
    /// </summary>
    public List<ReturnOrderReceipt> GetReturnOrderReceipt(string @pReturnOrderGlobalId)
    {
        var spParameter = new SqlParameter("@ReturnOrderGlobalId", @pReturnOrderGlobalId);
        return dbCDB.dsReturnOrderReceipt.FromSqlRaw(
            $"exec pr_RECEIPT_ReturnOrderDetail @ReturnOrderGlobalId", spParameter).ToList();
    }
        
    /// <summary>
    /// Payments for a return order reuse the SalesOrderReceipt shape from dsReceipt, the same as
    /// GetOrderPaymentReceipt.
    /// </summary>
    public List<SalesOrderReceipt> GetReturnOrderPaymentReceipt(string @pReturnOrderGlobalId)
    {
        var spParameter = new SqlParameter("@ReturnOrderGlobalId", @pReturnOrderGlobalId);
        return dbCDB.dsReceipt.FromSqlRaw(
            $"exec pr_RECEIPT_PaymentByReturnOrder @ReturnOrderGlobalId", spParameter).ToList();
    }

    /// <summary>
    /// Keyed by the GlobalId of the register opening session, with rows mapped onto
    /// CloseRegisterReceipt.
    /// </summary>
    public List<CloseRegisterReceipt> GetCloseRegisterReceipt(string pOpenRegisterGlobalId)
    {
        var spParameter = new SqlParameter("@OpenRegisterGlobalId", pOpenRegisterGlobalId);
        return dbCDB.dsCloseRegisterReceipt.FromSqlRaw(
            $"exec pr_RECEIPT_CloseRegister @OpenRegisterGlobalId", spParameter).ToList();
    }


}
