/*
 * Reads financial ledger entries through stored procedures and writes them through the tracked
 * table set, all on the dbCDB context passed to the base class. Reads map procedure results into
 * FinancialAccountLedger models, either per organization or for one GlobalId. Add turns one model
 * into two rows with opposite signs on two accounts, and each row links to the other. Update edits
 * only the descriptive text and audit fields of a single row found by GlobalId.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class FinancialAccountLedgerDM : BaseDM
    {
        public FinancialAccountLedgerDM(CDBDataContext context) : base(context)
        {
        }

        public List<FinancialAccountLedger> GetAllByOrgId(int pOrgId)
        {
            SqlParameter fparam1 = new SqlParameter("@OrganizationId", pOrgId);
            List<FinancialAccountLedger> finAccountLedgers = dbCDB.dsFinancialAccountLedger.FromSqlRaw("exec pr_SELECT_FinancialAccountLedgerAllByOrgId @OrganizationId", fparam1).ToList();

            return finAccountLedgers;
        }

        public FinancialAccountLedger? GetByGlobalId(string pGlobalId)
        {
            SqlParameter fparam1 = new SqlParameter("@GlobalId", pGlobalId);
            // ToList materializes the results before SingleOrDefault because EF Core cannot
            // compose further query operators over an exec call. SingleOrDefault then yields null
            // when no row comes back and throws if the procedure returns more than one.
            FinancialAccountLedger? finAccountLedger = dbCDB.dsFinancialAccountLedger.FromSqlRaw("exec pr_SELECT_FinancialAccountLedgerDetailByGlobalId @GlobalId", fparam1).ToList().SingleOrDefault();

            return finAccountLedger;
        }

        /// <summary>
        /// Writes the debit row, then the credit row, then links the debit back to the credit,
        /// saving after each step in one transaction. Returns the debit row's GlobalId.
        /// </summary>
        public string Add(FinancialAccountLedger item)
        {
            // If any SaveChanges throws, the using disposes the transaction before Commit is
            // reached, which rolls back every row written so far.
            using var transaction = dbCDB.Database.BeginTransaction();
            // Add DEBIT transaction
            tblFinancialAccountLedger dtFAL = new tblFinancialAccountLedger
            {
                OrganizationId = item.OrganizationId,
                FinancialAccountId = item.FinancialAccountId,
                EntryDate = Convert.ToDateTime(item.EntryDate),
                EntryAmount = (Convert.ToDecimal(item.EntryAmount) * -1m),
                EntryDescription = item.EntryDescription,
                EntryNote = item.EntryNote,
                ReferenceNumber = item.ReferenceNumber,
                IsDeleted = false,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
            };
            // The debit holds the negated amount on item.FinancialAccountId. With EntryAmount 250,
            // this row stores -250 and the credit below stores +250 on the account given in
            // item.LinkedLedgerId, so the pair sums to zero.
            dbCDB.tblFinancialAccountLedger.Add(dtFAL);
            // Nothing is committed until all three saves succeed, so a failure after this point
            // leaves no debit row without its credit.
            dbCDB.SaveChanges();

            // Add CREDIT transaction
            tblFinancialAccountLedger cFAL = new tblFinancialAccountLedger
            {
                OrganizationId = item.OrganizationId,
                FinancialAccountId = item.LinkedLedgerId,
                EntryDate = Convert.ToDateTime(item.EntryDate),
                EntryAmount = Convert.ToDecimal(item.EntryAmount),
                EntryDescription = StringHelper.GetValue(item.EntryDescription),
                EntryNote = StringHelper.GetValue(item.EntryNote),
                LinkedLedgerId = dtFAL.FinancialAccountLedgerId,
                IsDeleted = false,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
            };
            // The credit's FinancialAccountId comes from the input's LinkedLedgerId, and its own
            // LinkedLedgerId points at the debit row. The debit was saved first so that its
            // FinancialAccountLedgerId is available here.
            dbCDB.tblFinancialAccountLedger.Add(cFAL);
            dbCDB.SaveChanges();

            // The credit's key is known only after the second save, so the back link from debit to
            // credit needs this third save. Afterwards each row's LinkedLedgerId names the other
            // row.
            dtFAL.LinkedLedgerId = cFAL.FinancialAccountLedgerId;
            dbCDB.SaveChanges();
            transaction.Commit();

            return dtFAL.GlobalId;
        }

        public void Update(FinancialAccountLedger item)
        {
            // Only ReferenceNumber, EntryDescription, EntryNote and the audit fields change.
            // Amount, date and account stay as Add wrote them, and the linked row is not touched.
            // An unknown GlobalId makes this a silent no-op, and duplicate matches make
            // SingleOrDefault throw.
            tblFinancialAccountLedger? tLedger = dbCDB.tblFinancialAccountLedger.SingleOrDefault(a => a.GlobalId.Equals(item.GlobalId));
            if (tLedger != null)
            {
                tLedger.ReferenceNumber = StringHelper.GetValue(item.ReferenceNumber);
                tLedger.EntryDescription = StringHelper.GetValue(item.EntryDescription);
                tLedger.EntryNote = StringHelper.GetValue(item.EntryNote);
                tLedger.UpdatedDate = DateHelper.GetLocalTime("PST");
                tLedger.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
