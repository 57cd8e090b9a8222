/*
 * Stores the amounts counted for each payment method when a register is closed, holding a
 * calculated and an actual amount side by side. Reads call stored procedures keyed by organization
 * or by open register. The insert goes through the tracked table set on the context held by
 * BaseDM.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System;
using System.Net.NetworkInformation;
using System.Security.Claims;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Query.Internal;
using BrideRen.Data.Table;
using BrideRen.Models;
using BrideRen.Helpers;

namespace BrideRen.Data.DataModel
{
    public class CloseRegisterPaymentMethodDM : BaseDM
    {
        public CloseRegisterPaymentMethodDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<CloseRegisterPaymentMethod> GetAllByOrgId(int pOrgId)
        {
            SqlParameter OrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // The id goes in as a named SqlParameter, not as part of the SQL text. ToList runs the
            // procedure at once, so no matching rows gives an empty list, not null.
            return dbCDB.dsCloseRegisterPaymentMethod.FromSqlRaw("exec pr_SELECT_CloseRegisterPaymentMethodAllByOrgId @OrganizationId", OrganizationId).ToList();
        }

        public List<CloseRegisterPaymentMethod> GetAllByOpenRegisterId(int pOpenRegisterId)
        {
            SqlParameter OpenRegisterId = new SqlParameter("@OpenRegisterId", pOpenRegisterId);
            return dbCDB.dsCloseRegisterPaymentMethod.FromSqlRaw("exec pr_SELECT_CloseRegisterPaymentMethodAllByOpenRegisterId @OpenRegisterId", OpenRegisterId).ToList();
        }

        // ADD
        public int Add(CloseRegisterPaymentMethod item)
        {
            // The creator is copied from the caller's UpdatedBy, and both timestamps come from
            // DateHelper for "PST". A new row therefore starts with matching created and updated
            // fields, and IsDeleted set to false.
            tblCloseRegisterPaymentMethod tblCloseRegisterPaymentMethod = new tblCloseRegisterPaymentMethod()
            {
                OrganizationId = item.OrganizationId,
                OpenRegisterId = item.OpenRegisterId,
                PaymentMethodId = item.PaymentMethodId,                
                CalculatedAmount = item.CalculatedAmount,
                ActualAmount = item.ActualAmount,
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
                IsDeleted = false
            };
            dbCDB.tblCloseRegisterPaymentMethod.Add(tblCloseRegisterPaymentMethod);
            dbCDB.SaveChanges();
            // The key is read only after SaveChanges, because EF Core fills a store-generated key
            // on the tracked entity once the insert completes.
            return Convert.ToInt32(tblCloseRegisterPaymentMethod.CloseRegisterPaymentMethodId);
        }
    }

}
