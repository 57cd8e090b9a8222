/*
 * Holds one organization's settings as plain data keyed by OrganizationId: its name, custom
 * customer labels, numbering seeds, accepted payment kinds, feature flags, store settings and
 * defaults. The class has no behaviour, so every seed, flag and link is stored exactly as
 * assigned.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblOrganization
    {
        [Key]
        public long OrganizationId { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
        /// <summary>
        /// SkuSeed and the other seed fields, for orders, purchase orders, return orders,
        /// customers, employees, suppliers, quotes and quote requests, are plain nullable longs,
        /// and no code here advances them.
        /// </summary>
        public Nullable<long> SkuSeed { get; set; }
        /// <summary>
        /// CustomerCustomLabel1 to CustomerCustomLabel4 are four fixed string slots, so a fifth
        /// label needs a new property here.
        /// </summary>
        public string CustomerCustomLabel1 { get; set; }
        public string CustomerCustomLabel2 { get; set; }
        public string CustomerCustomLabel3 { get; set; }
        public string CustomerCustomLabel4 { get; set; }
        public string GlobalId { get; set; }
        public Nullable<long> OrderNumberSeed { get; set; }
        /// <summary>
        /// Each IsPayment flag is nullable and can be true, false or null, so callers must choose
        /// how to treat null.
        /// </summary>
        public Nullable<bool> IsPaymentCheck { get; set; }
        public Nullable<bool> IsPaymentCreditCard { get; set; }
        public Nullable<bool> IsPaymentDebitCard { get; set; }
        public Nullable<bool> IsPaymentGiftCard { get; set; }
        public Nullable<bool> IsProductionReady { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<long> OrganizationTypeId { get; set; }
        public Nullable<long> DefaultOrderTypeId { get; set; }
        public string TimeZoneCode { get; set; }
        public Nullable<bool> IsTrackCustomerForOrder { get; set; }
        public Nullable<long> PurchaseOrderNumberSeed { get; set; }
        public Nullable<bool> IsInventory { get; set; }
        public Nullable<long> ReturnOrderNumberSeed { get; set; }
        public Nullable<long> CustomerCodeSeed { get; set; }
        public Nullable<long> EmployeeCodeSeed { get; set; }
        public Nullable<long> SupplierCodeSeed { get; set; }
        public Nullable<bool> IsStore { get; set; }
        public string StoreUriName { get; set; }
        public string StoreDescription { get; set; }
        public string StoreDomainName { get; set; }
        public string FacebookUrl { get; set; }
        public string InstagramUrl { get; set; }
        public Nullable<long> StoreCategoryId { get; set; }
        public Nullable<long> PrimaryInvestmentAccountCategoryId { get; set; }
        /// <summary>
        /// StoreTransactionTypeId is an int? while the other ids here are long?, so it holds at
        /// most 2,147,483,647.
        /// </summary>
        public Nullable<int> StoreTransactionTypeId { get; set; }
        public string DefaultPhotoForStore { get; set; }
        public Nullable<bool> StoreIsHidePrice { get; set; }
        public Nullable<long> QuoteNumberSeed { get; set; }
        public Nullable<long> QuoteRequestNumberSeed { get; set; }
        /// <summary>
        /// DefaultOutletId, DefaultOrderTypeId and StoreCategoryId are plain ids with no declared
        /// link, so nothing here checks that the rows they name exist.
        /// </summary>
        public Nullable<long> DefaultOutletId { get; set; }
        public Nullable<bool> IsPos { get; set; }
        public Nullable<bool> IsLibrary { get; set; }
    }
}
