/*
 * Lists the payments for either an order or a return order, each lookup using its own stored
 * procedure mapped onto dsPayment.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

using BrideRen.Data.Table;
using BrideRen.Models;
using BrideRen.Helpers;

namespace BrideRen.Data.DataModel
{
    public class PaymentDM : BaseDM
    {
        public PaymentDM(CDBDataContext context) : base(context)
        {
            // inherit from parent
        }

        public List<Payment> GetAllByOrderId(int pOrderId)
        {
            var lOrderId = new SqlParameter("@OrderId", pOrderId);

            // When an order has no payments, the result is an empty list, not null.
            var lPayments = dbCDB.dsPayment.FromSqlRaw("exec pr_SELECT_PaymentAllByOrderId @OrderId", lOrderId).ToList();

            return lPayments;
        }

        public List<Payment> GetAllByReturnOrderId(int pReturnOrderId)
        {
            var lReturnOrderId = new SqlParameter("@ReturnOrderId", pReturnOrderId);

            // Differs from the order lookup only in the procedure and parameter name, which must
            // match the @ReturnOrderId placeholder.
            var lPayments = dbCDB.dsPayment.FromSqlRaw("exec pr_SELECT_PaymentAllByReturnOrderId @ReturnOrderId", lReturnOrderId).ToList();

            return lPayments;
        }
    }
}
