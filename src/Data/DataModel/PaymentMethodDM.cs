/*
 * Lists payment methods, either all of them or those tied to one open register, through stored
 * procedures mapped onto dsPaymentMethod.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

using BrideRen.Models;

namespace BrideRen.Data.DataModel
{
    public class PaymentMethodDM : BaseDM
    {
        public PaymentMethodDM(CDBDataContext context) : base(context)
        {
            // inherit from parent
        }

        public List<PaymentMethod> GetAll()
        {
            // No parameters are passed, so the procedure alone decides which methods are returned.
            var lPaymentMethods = dbCDB.dsPaymentMethod.FromSqlRaw("exec pr_SELECT_PaymentMethodAll").ToList();

            return lPaymentMethods;
        }

        public List<PaymentMethod> GetAllByOpenRegisterId(int pOpenRegisterId)
        {
            var lOpenRegisterId = new SqlParameter("@OpenRegisterId", pOpenRegisterId);

            // If the register has no payment methods, this returns an empty list rather than null.
            var lPaymentMethods = dbCDB.dsPaymentMethod.FromSqlRaw("exec pr_SELECT_PaymentMethodAllByOpenRegisterId @OpenRegisterId", lOpenRegisterId).ToList();

            return lPaymentMethods;
        }
    }
}
