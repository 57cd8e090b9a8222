/*
 * Defines the EF Core context that the data layer queries and saves through, made up only of a
 * constructor and one DbSet property per entity type. There is no OnModelCreating or OnConfiguring
 * override, so table names, keys and column types all come from EF Core conventions plus whatever
 * attributes the entity classes carry. A caller creates a context with configured options, reads
 * or changes rows through the ds* or tbl* properties, and calls SaveChanges to write every tracked
 * change through this one context.
 */
using BrideRen.Models;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;


namespace BrideRen.Data
{
    /// <summary>
    /// Single EF Core context for the shared data layer. It maps two families of sets: the ds* sets
    /// over model classes in BrideRen.Models, and the tbl* sets over the row classes in
    /// BrideRen.Data.Table. EF Core builds one model from every DbSet property here, so
    /// every entity type listed must be mappable, either by a [Key] attribute or by a conventional
    /// Id property, or building the model fails when the context is first used.
    /// </summary>
    public class CDBDataContext : DbContext
	{
        /// <summary>
        /// The only constructor requires options, so the context cannot be built without them.
        /// Because OnConfiguring is not overridden, those options must already name a database
        /// provider, or the first query or save throws. The generic
        /// DbContextOptions&lt;CDBDataContext&gt; parameter stops options built for a different
        /// context type from being passed in. A DbContext instance is not thread-safe, so
        /// concurrent work needs separate instances.
        /// </summary>
        public CDBDataContext(DbContextOptions<CDBDataContext> options) : base(options) { }
        /// <summary>
        /// DbContext assigns every DbSet property that has a public setter when the context is
        /// constructed, so these properties are not null on a constructed context even though
        /// nothing here sets them. Absent other configuration, the default table name comes from
        /// the property name, not the class name: Activity rows are read from and written to a
        /// table called dsActivity.
        /// </summary>
        public DbSet<Activity> dsActivity { get; set; }
		public DbSet<ActivityType> dsActivityType { get; set; }
		public DbSet<Alert> dsAlert { get; set; }
        public DbSet<Announcement> dsAnnouncement { get; set; }
        public DbSet<Address> dsAddress { get; set; }
        public DbSet<AppAlert> dsAppAlert { get; set; }
        public DbSet<AppError> dsAppError { get; set; }
        public DbSet<AppInfo> dsAppInfo { get; set; }
        public DbSet<AppLog> dsAppLog { get; set; }
        public DbSet<AppUser> dsAppUser { get; set; }
        public DbSet<AppRole> dsAppRole { get; set; }
        public DbSet<AspnetUser> dsAspnetUser { get; set; }
        public DbSet<Author> dsAuthor { get; set; }
        public DbSet<BillingPeriod> dsBillingPeriod { get; set; }
        public DbSet<BusinessCard> dsBusinessCard { get; set; }
        public DbSet<CloseRegisterPaymentMethod> dsCloseRegisterPaymentMethod { get; set; }
        public DbSet<ContactMethod> dsContactMethod { get; set; }
        public DbSet<Customer> dsCustomer { get; set; }
        public DbSet<CustomerGroup> dsCustomerGroup { get; set; }
        public DbSet<CustomerParentChild> dsCustomerParentChild { get; set; }
        public DbSet<Department> dsDepartment { get; set; }
        public DbSet<Employee> dsEmployee { get; set; }
        public DbSet<ExpenseCategory> dsExpenseCategory { get; set; }
        public DbSet<Expense> dsExpense { get; set; }
        public DbSet<File> dsFile { get; set; }
        public DbSet<FileType> dsFileType { get; set; }
        public DbSet<FinancialAccountBalance> dsFinancialAccountBalance { get; set; }
        public DbSet<FinancialAccount> dsFinancialAccount { get; set; }
        public DbSet<FinancialAccountLedger> dsFinancialAccountLedger { get; set; }
        public DbSet<FinancialAccountStatement> dsFinancialAccountStatement { get; set; }
        public DbSet<IncomeCategory> dsIncomeCategory { get; set; }
        public DbSet<Income> dsIncome { get; set; }
        public DbSet<IsoCountry> dsIsoCountry { get; set; }
        public DbSet<IsoState> dsIsoState { get; set; }
        /// <summary>
        /// Several of these sets have item names but are typed by product classes. Under the naming
        /// convention above, ProductBrand maps to dsItemBrand, Product to dsItem and
        /// ProductCategory to dsItemProductType. Renaming one of these properties changes the table
        /// EF Core expects, while renaming the class alone does not.
        /// </summary>
        public DbSet<ProductBrand> dsItemBrand { get; set; }
        public DbSet<Product> dsItem { get; set; }
        public DbSet<ProductInventory> dsItemInventory { get; set; }
        public DbSet<ProductParentChild> dsItemParentChild { get; set; }
        public DbSet<ProductCategory> dsItemProductType { get; set; }
        public DbSet<ItemStatus> dsItemStatus { get; set; }
        public DbSet<ProductTag> dsItemTag { get; set; }
        public DbSet<LabelQueue> dsLabelQueue { get; set; }
        public DbSet<LabelType> dsLabelType { get; set; }
        public DbSet<ObjectType> dsObjectType { get; set; }
        /// <summary>
        /// OpenCloseRegister is exposed as dsOpenRegister, so its default table is dsOpenRegister
        /// rather than a table named after the class.
        /// </summary>
        public DbSet<OpenCloseRegister> dsOpenRegister { get; set; }
        public DbSet<Order> dsOrder { get; set; }
        public DbSet<OrderItem> dsOrderItem { get; set; }
        public DbSet<OrderModificationHistory> dsOrderModificationHistory { get; set; }
        public DbSet<Order> dsOrderStatus { get; set; }
        public DbSet<OrderType> dsOrderType { get; set; }
        public DbSet<Organization> dsOrganization { get; set; }
        public DbSet<OrganizationStats> dsOrganizationStats { get; set; }
        public DbSet<Outlet> dsOutlet { get; set; }
        public DbSet<PageCategory> dsPageCategory { get; set; }
        public DbSet<Page> dsPage { get; set; }
        public DbSet<Payment> dsPayment { get; set; }
        public DbSet<PaymentMethod> dsPaymentMethod { get; set; }
        public DbSet<Photo> dsPhoto { get; set; }
        public DbSet<PhotoGroup> dsPhotoGroup { get; set; }
        public DbSet<PhotoTag> dsPhotoTag { get; set; }
        public DbSet<PhotoTagItem> dsPhotoTagItem { get; set; }
        public DbSet<ProductSearchText> dsProductSearch { get; set; }
        public DbSet<Project> dsProject { get; set; }
        public DbSet<ProjectStakeholder> dsProjectStakeholder { get; set; }
        public DbSet<PurchaseList> dsPurchaseList { get; set; }
        public DbSet<PurchaseOrder> dsPurchaseOrder { get; set; }
        public DbSet<PurchaseOrderItem> dsPurchaseOrderItem { get; set; }
        public DbSet<PurchaseOrderReceipt> dsPurchaseOrderReceipt { get; set; }
        public DbSet<PurchaseOrderStatus> dsPurchaseOrderStatus { get; set; }
        public DbSet<Quote> dsQuote { get; set; }
        public DbSet<QuoteItem> dsQuoteItem { get; set; }
        public DbSet<QuoteRequest> dsQuoteRequest { get; set; }
        public DbSet<QuoteRequestItem> dsQuoteRequestItem { get; set; }
        /// <summary>
        /// The default tables here follow the property names too: SalesOrderReceipt rows go to
        /// dsReceipt and, further down, SalesReport rows go to dsReport, while ReturnOrderReceipt
        /// and CloseRegisterReceipt keep names that match their classes.
        /// </summary>
        public DbSet<SalesOrderReceipt> dsReceipt { get; set; }
        public DbSet<ReturnOrderReceipt> dsReturnOrderReceipt { get; set; }
        public DbSet<CloseRegisterReceipt> dsCloseRegisterReceipt { get; set; }
        public DbSet<Register> dsRegister { get; set; }
        /// <summary>
        /// Nothing in this context configures the report sets from here to dsStoreVisitorReport
        /// differently from the other sets. Entities loaded through them are therefore
        /// change-tracked like any others, and SaveChanges writes back any edits made to them. For
        /// purely reading, calling AsNoTracking on the query skips that tracking.
        /// </summary>
        public DbSet<SalesReport> dsReport { get; set; }
        public DbSet<CostHistoryReport> dsCostHistoryReport { get; set; }
        public DbSet<CustomerSalesReport> dsCustomerSalesReport { get; set; }
        public DbSet<EmployeeSalesReport> dsEmployeeSalesReport { get; set; }
        public DbSet<ExpenseReport> dsExpenseReport { get; set; }
        public DbSet<FinancialAccountLedgerReport> dsFinancialAccountLedgerReport { get; set; }
        public DbSet<IncomeExpenseReport> dsIncomeExpenseReport { get; set; }
        public DbSet<IncomeReport> dsIncomeReport { get; set; }
        public DbSet<InventoryReport> dsInventoryReport { get; set; }
        public DbSet<OpenCloseRegisterReport> dsOpenCloseRegisterReport { get; set; }
        public DbSet<ProductSalesReport> dsProductSalesReport { get; set; }
        public DbSet<ReturnOrderReport> dsReturnOrderReport { get; set; }
        public DbSet<SalesAndPaymentDailyReport> dsSalesAndPaymentDailyReport { get; set; }
        public DbSet<SalesAndPaymentMonthlyReport> dsSalesAndPaymentMonthlyReport { get; set; }
        public DbSet<SalesDailyReport> dsSalesDailyReport { get; set; }
        public DbSet<StoreVisitorReport> dsStoreVisitorReport { get; set; }
        public DbSet<ReturnOrder> dsReturnOrder { get; set; }
        public DbSet<ReturnOrderItem> dsReturnOrderItem { get; set; }
        public DbSet<SharedLink> dsSharedLink { get; set; }
        public DbSet<StoreCategory> dsStoreCategory { get; set; }
        public DbSet<Store> dsStore { get; set; }
        public DbSet<Supplier> dsSupplier { get; set; }
        public DbSet<SupplierGroup> dsSupplierGroup { get; set; }
        public DbSet<ProjectTask> dsProjectTask { get; set; }
        /// <summary>
        /// ChartDataItem gets the same treatment as the others, so queries on this set expect a
        /// table named dsChartDataItem by default.
        /// </summary>
        public DbSet<ChartDataItem> dsChartDataItem { get; set; }



        /// <summary>
        /// From here on each set is typed by its fully qualified name. BrideRen.Data.Table, which
        /// holds the row classes, is not imported in this file, so the
        /// qualification keeps each set on the Data.Table row class. The property name is the
        /// default table name under EF Core convention.
        /// </summary>
        public DbSet<BrideRen.Data.Table.tblActivity> tblActivity { get; set; }
        /// <summary>
        /// The tbl* sets are over different CLR types from the ds* sets, so EF Core treats pairs
        /// such as ActivityType and tblActivityType as two unrelated entity types with separate
        /// default tables, dsActivityType and tblActivityType.
        /// </summary>
        public DbSet<BrideRen.Data.Table.tblActivityType> tblActivityType { get; set; }
        public DbSet<BrideRen.Data.Table.tblAddress> tblAddress { get; set; }
        public DbSet<BrideRen.Data.Table.tblAnnouncement> tblAnnouncement { get; set; }
        public DbSet<BrideRen.Data.Table.tblBillingPeriod> tblBillingPeriod { get; set; }
        public DbSet<BrideRen.Data.Table.tblCloseRegisterPaymentMethod> tblCloseRegisterPaymentMethod { get; set; }
        public DbSet<BrideRen.Data.Table.tblContactMethod> tblContactMethod { get; set; }
        /// <summary>
        /// For example, Customer and tblCustomer are distinct entity types. An object loaded
        /// through dsCustomer is never tracked as a tblCustomer, and a change saved through one set
        /// does not touch the other's table.
        /// </summary>
        public DbSet<BrideRen.Data.Table.tblCustomer> tblCustomer { get; set; }
        public DbSet<BrideRen.Data.Table.tblCustomerGroup> tblCustomerGroup { get; set; }
        public DbSet<BrideRen.Data.Table.tblCustomerParentChild> tblCustomerParentChild { get; set; }
        public DbSet<BrideRen.Data.Table.tblDepartment> tblDepartment { get; set; }
        public DbSet<BrideRen.Data.Table.tblEmployee> tblEmployee { get; set; }
        public DbSet<BrideRen.Data.Table.tblExpenseCategory> tblExpenseCategory { get; set; }
        public DbSet<BrideRen.Data.Table.tblFile> tblFile { get; set; }
        public DbSet<BrideRen.Data.Table.tblFileType> tblFileType { get; set; }
        public DbSet<BrideRen.Data.Table.tblFinancialAccount> tblFinancialAccount { get; set; }
        public DbSet<BrideRen.Data.Table.tblFinancialAccountBalance> tblFinancialAccountBalance { get; set; }
        public DbSet<BrideRen.Data.Table.tblFinancialAccountLedger> tblFinancialAccountLedger { get; set; }
        public DbSet<BrideRen.Data.Table.tblIncomeCategory> tblIncomeCategory { get; set; }
        /// <summary>
        /// The property name is taken exactly as written, so this set's default table is
        /// tblISOCountry, while IsoCountry from the model classes goes to dsIsoCountry.
        /// </summary>
        public DbSet<BrideRen.Data.Table.tblISOCountry> tblISOCountry { get; set; }
        public DbSet<BrideRen.Data.Table.tblISOState> tblISOState { get; set; }
        public DbSet<BrideRen.Data.Table.tblItem> tblItem { get; set; }
        public DbSet<BrideRen.Data.Table.tblItemBrand> tblItemBrand { get; set; }
        public DbSet<BrideRen.Data.Table.tblItemInventory> tblItemInventory { get; set; }
        public DbSet<BrideRen.Data.Table.tblItemParentChild> tblItemParentChild { get; set; }
        public DbSet<BrideRen.Data.Table.tblItemProductType> tblItemProductType { get; set; }
        public DbSet<BrideRen.Data.Table.tblItemStatus> tblItemStatus { get; set; }
        public DbSet<BrideRen.Data.Table.tblItemTag> tblItemTag { get; set; }
        public DbSet<BrideRen.Data.Table.tblItemTagItem> tblItemTagItem { get; set; }
        public DbSet<BrideRen.Data.Table.tblLabelQueue> tblLabelQueue { get; set; }
        public DbSet<BrideRen.Data.Table.tblObjectType> tblObjectType { get; set; }
        public DbSet<BrideRen.Data.Table.tblOpenRegister> tblOpenRegister { get; set; }
        public DbSet<BrideRen.Data.Table.tblOrder> tblOrder { get; set; }
        public DbSet<BrideRen.Data.Table.tblOrderStatus> tblOrderStatus { get; set; }
        public DbSet<BrideRen.Data.Table.tblOrganization> tblOrganization { get; set; }
        public DbSet<BrideRen.Data.Table.tblOutlet> tblOutlet { get; set; }
        public DbSet<BrideRen.Data.Table.tblPage> tblPage { get; set; }
        public DbSet<BrideRen.Data.Table.tblPageCategory> tblPageCategory { get; set; }
        public DbSet<BrideRen.Data.Table.tblPhoto> tblPhoto { get; set; }
        public DbSet<BrideRen.Data.Table.tblPhotoGroup> tblPhotoGroup { get; set; }
        public DbSet<BrideRen.Data.Table.tblPhotoTag> tblPhotoTag { get; set; }
        public DbSet<BrideRen.Data.Table.tblPhotoTagItem> tblPhotoTagItem { get; set; }
        public DbSet<BrideRen.Data.Table.tblProject> tblProject { get; set; }
        public DbSet<BrideRen.Data.Table.tblProjectStakeholder> tblProjectStakeholder { get; set; }
        public DbSet<BrideRen.Data.Table.tblPurchaseOrder> tblPurchaseOrder { get; set; }
        public DbSet<BrideRen.Data.Table.tblPurchaseOrderStatus> tblPurchaseOrderStatus { get; set; }
        public DbSet<BrideRen.Data.Table.tblStock> tblStock { get; set; }
        public DbSet<BrideRen.Data.Table.tblSupplier> tblSupplier { get; set; }
        public DbSet<BrideRen.Data.Table.tblSupplierGroup> tblSupplierGroup { get; set; }
        public DbSet<BrideRen.Data.Table.tblTask> tblTask { get; set; }
    }
}
