-- Tables of the tbl* sets of CDBDataContext, one column per property of the row class.

CREATE TABLE tblActivity (
  ActivityId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ActivityTypeId BIGINT NULL,
  OrganizationId BIGINT NULL,
  CustomerId BIGINT NULL,
  Name LONGTEXT NULL,
  Note LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  IsDeleted TINYINT(1) NULL,
  GlobalId LONGTEXT NULL,
  StartDateTime DATETIME(6) NULL,
  EndDateTime DATETIME(6) NULL,
  Link LONGTEXT NULL,
  IsCompleted TINYINT(1) NULL,
  IsFullDay TINYINT(1) NULL,
  SupplierId BIGINT NULL,
  AssignedTo BIGINT NULL,
  ProjectId BIGINT NULL
);

CREATE TABLE tblActivityType (
  ActivityTypeId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ActivityType LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  OrganizationId BIGINT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblAddress (
  AddressId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CustomerId BIGINT NULL,
  AddressTypeId BIGINT NULL,
  Label LONGTEXT NULL,
  Attn LONGTEXT NULL,
  Attn2 LONGTEXT NULL,
  Street LONGTEXT NULL,
  Street2 LONGTEXT NULL,
  City LONGTEXT NULL,
  StateCode LONGTEXT NULL,
  PostalCode LONGTEXT NULL,
  CountryCode LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  GlobalId LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  Note LONGTEXT NULL,
  OrganizationId BIGINT NULL,
  IsShippingAddress TINYINT(1) NULL,
  IsBillingAddress TINYINT(1) NULL,
  SupplierId BIGINT NULL
);

CREATE TABLE tblAnnouncement (
  AnnouncementId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  Title LONGTEXT NULL,
  Message LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  GlobalId LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblBillingPeriod (
  BillingPeriodId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BillingPeriod LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  Description LONGTEXT NULL
);

CREATE TABLE tblCloseRegisterPaymentMethod (
  CloseRegisterPaymentMethodId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OpenRegisterId BIGINT NULL,
  PaymentMethodId BIGINT NULL,
  CalculatedAmount DECIMAL(19,4) NULL,
  ActualAmount DECIMAL(19,4) NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  OrganizationId BIGINT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblContactMethod (
  ContactMethodId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ContactMethod LONGTEXT NULL,
  CustomerId BIGINT NULL,
  Label LONGTEXT NULL,
  Note LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL
);

CREATE TABLE tblCustomer (
  CustomerId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  CustomerGroupId BIGINT NULL,
  FirstName LONGTEXT NULL,
  LastName LONGTEXT NULL,
  Company LONGTEXT NULL,
  CustomerCode LONGTEXT NULL,
  Phone LONGTEXT NULL,
  Email LONGTEXT NULL,
  CustomField1 LONGTEXT NULL,
  CustomField2 LONGTEXT NULL,
  CustomField3 LONGTEXT NULL,
  CustomField4 LONGTEXT NULL,
  Note LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  PrimaryShippingAddressId BIGINT NULL,
  PrimaryBillingAddressId BIGINT NULL,
  AlternativeName LONGTEXT NULL,
  DisplayName LONGTEXT NULL
);

CREATE TABLE tblCustomerGroup (
  CustomerGroupId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  CustomerGroup LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblCustomerParentChild (
  CustomerParentChildId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ChildCustomerId BIGINT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  ParentCustomerId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblDepartment (
  DepartmentId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  Department LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblEmployee (
  EmployeeId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  DepartmentId BIGINT NULL,
  Description LONGTEXT NULL,
  Email LONGTEXT NULL,
  EmployeeCode LONGTEXT NULL,
  FirstName LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  LastName LONGTEXT NULL,
  OrganizationId BIGINT NULL,
  Phone LONGTEXT NULL,
  PreferredName LONGTEXT NULL,
  Title LONGTEXT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblExpenseCategory (
  ExpenseCategoryId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Category LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblFile (
  FileId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  Filename LONGTEXT NULL,
  OriginalFilename LONGTEXT NULL,
  ContentType LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  IsDeleted TINYINT(1) NULL,
  IsBlobDeleted TINYINT(1) NULL,
  Size INT NULL,
  GlobalId LONGTEXT NULL,
  ObjectTypeId BIGINT NULL,
  CustomerId BIGINT NULL,
  ActivityId BIGINT NULL,
  PurchaseOrderId BIGINT NULL,
  Title LONGTEXT NULL,
  FileTypeId BIGINT NULL,
  SupplierId BIGINT NULL,
  ProductId BIGINT NULL,
  ProjectId BIGINT NULL,
  EmployeeId BIGINT NULL,
  OrderId BIGINT NULL
);

CREATE TABLE tblFileType (
  FileTypeId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  FileType LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblFinancialAccount (
  FinancialAccountId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  FinancialAccount LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblFinancialAccountBalance (
  FinancialAccountBalanceId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  FinancialAccountId BIGINT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  BalanceAmount DECIMAL(19,4) NULL,
  BalanceNote LONGTEXT NULL,
  BalanceDate DATETIME(6) NULL,
  BalanceDescription LONGTEXT NULL
);

CREATE TABLE tblFinancialAccountLedger (
  FinancialAccountLedgerId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  FinancialAccountId BIGINT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  EntryDate DATETIME(6) NULL,
  EntryAmount DECIMAL(19,4) NULL,
  EntryNote LONGTEXT NULL,
  LinkedLedgerId BIGINT NULL,
  EntryDescription LONGTEXT NULL,
  ReferenceNumber LONGTEXT NULL
);

CREATE TABLE tblIncomeCategory (
  IncomeCategoryId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Category LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblISOCountry (
  ISOCountryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CountryName LONGTEXT NULL,
  Country2Code LONGTEXT NULL,
  Country3Code LONGTEXT NULL,
  CountryNumericCode LONGTEXT NULL
);

CREATE TABLE tblISOState (
  ISOStateId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Country2Code LONGTEXT NULL,
  StateName LONGTEXT NULL,
  State2Code LONGTEXT NULL
);

CREATE TABLE tblItem (
  ItemId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  Name LONGTEXT NULL,
  Sku LONGTEXT NULL,
  ItemProductTypeId BIGINT NULL,
  SupplierId BIGINT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  ItemBrandId BIGINT NULL,
  PricePerUnitSale DECIMAL(19,4) NULL,
  IsDeleted TINYINT(1) NULL,
  PricePerUnitPurchase DECIMAL(19,4) NULL,
  Code LONGTEXT NULL,
  InventoryCount INT NULL,
  IsInventory TINYINT(1) NULL,
  ItemStatusId BIGINT NULL,
  Description LONGTEXT NULL,
  ProfilePhoto LONGTEXT NULL,
  Tags LONGTEXT NULL,
  TagIds LONGTEXT NULL,
  ReorderCount INT NULL,
  SourceDataId LONGTEXT NULL,
  DataSource LONGTEXT NULL,
  Author LONGTEXT NULL,
  Isbn LONGTEXT NULL,
  Isbn13 LONGTEXT NULL,
  IsStoreDisplay TINYINT(1) NULL,
  SortOrder INT NULL,
  IsFeatured TINYINT(1) NULL,
  SearchKeyword LONGTEXT NULL
);

CREATE TABLE tblItemBrand (
  ItemBrandId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Brand LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  Description LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblItemInventory (
  ItemInventoryId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ItemId BIGINT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  Quantity INT NULL,
  Note LONGTEXT NULL,
  OrganizationId BIGINT NULL,
  IsDeleted TINYINT(1) NULL,
  PreviousCount INT NULL,
  NewCount INT NULL,
  OrderId BIGINT NULL,
  ReturnOrderId BIGINT NULL,
  PurchaseOrderId BIGINT NULL
);

CREATE TABLE tblItemParentChild (
  ItemParentChildId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ChildItemId BIGINT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  ParentItemId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblItemProductType (
  ItemProductTypeId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  ProductType LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  IsStoreDisplay TINYINT(1) NULL,
  SortOrder INT NULL,
  Description LONGTEXT NULL,
  DefaultPhoto LONGTEXT NULL,
  IsTopLevel TINYINT(1) NULL,
  ParentId BIGINT NULL,
  Code LONGTEXT NULL
);

CREATE TABLE tblItemStatus (
  ItemStatusId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ItemStatus LONGTEXT NULL
);

CREATE TABLE tblItemTag (
  ItemTagId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  Tag LONGTEXT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblItemTagItem (
  ItemTagItemId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  ItemId BIGINT NULL,
  ItemTagId BIGINT NULL,
  OrganizationId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblLabelQueue (
  LabelQueueId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  ItemId BIGINT NULL,
  Quantity INT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblObjectType (
  ObjectTypeId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ObjectType LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  IsForPhoto TINYINT(1) NULL,
  IsForFile TINYINT(1) NULL
);

CREATE TABLE tblOpenRegister (
  OpenRegisterId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  RegisterId BIGINT NULL,
  OpenDatetime DATETIME(6) NULL,
  CloseDatetime DATETIME(6) NULL,
  OpenBy LONGTEXT NULL,
  CloseBy LONGTEXT NULL,
  OpenAmount DECIMAL(19,4) NULL,
  CloseAmount DECIMAL(19,4) NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  OpenNote LONGTEXT NULL,
  CloseNote LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  OpenCount1Cent INT NULL,
  OpenCount5Cent INT NULL,
  OpenCount10Cent INT NULL,
  OpenCount25Cent INT NULL,
  OpenCount1Dollar INT NULL,
  OpenCount5Dollar INT NULL,
  OpenCount10Dollar INT NULL,
  OpenCount20Dollar INT NULL,
  OpenCount50Dollar INT NULL,
  OpenCount100Dollar INT NULL,
  OpenCountOther INT NULL,
  CloseCount1Cent INT NULL,
  CloseCount5Cent INT NULL,
  CloseCount10Cent INT NULL,
  CloseCount25Cent INT NULL,
  CloseCount1Dollar INT NULL,
  CloseCount5Dollar INT NULL,
  CloseCount10Dollar INT NULL,
  CloseCount20Dollar INT NULL,
  CloseCount50Dollar INT NULL,
  CloseCount100Dollar INT NULL,
  CloseCountOther INT NULL
);

CREATE TABLE tblOrder (
  OrderId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrderStatusId BIGINT NULL,
  OpenRegisterId BIGINT NULL,
  CustomerId BIGINT NULL,
  OrderDiscount DECIMAL(19,4) NULL,
  OrderNote LONGTEXT NULL,
  OrderSubTotal DECIMAL(19,4) NULL,
  OrderTax DECIMAL(19,4) NULL,
  OrderShipping DECIMAL(19,4) NULL,
  OrderTotal DECIMAL(19,4) NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  OrderDiscountPercentage DECIMAL(19,4) NULL,
  OrderTaxRate DECIMAL(19,4) NULL,
  IsDeleted TINYINT(1) NULL,
  GlobalId LONGTEXT NULL,
  OrganizationId BIGINT NULL,
  OrderProcessedDate DATETIME(6) NULL,
  OrderParkedDate DATETIME(6) NULL,
  OrderNumber BIGINT NULL,
  OrderTypeId BIGINT NULL,
  IsPaid TINYINT(1) NULL,
  OrderProcessedBy LONGTEXT NULL,
  AssignedToEmployeeId BIGINT NULL,
  OrderVoidDate DATETIME(6) NULL,
  OrderVoidBy LONGTEXT NULL,
  IncomeToFinancialAccountId BIGINT NULL,
  IsIncome TINYINT(1) NULL,
  IncomeReferenceNumber LONGTEXT NULL,
  IncomeCategoryId BIGINT NULL,
  IsFulfilled TINYINT(1) NULL,
  IsDelivered TINYINT(1) NULL,
  QuoteId BIGINT NULL,
  QueueMessage LONGTEXT NULL,
  OrderCreatedDate DATETIME(6) NULL,
  OrderCreatedBy LONGTEXT NULL
);

CREATE TABLE tblOrderStatus (
  OrderStatusId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrderStatus LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  WorkflowStep INT NULL,
  Description LONGTEXT NULL
);

CREATE TABLE tblOrganization (
  OrganizationId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  SkuSeed BIGINT NULL,
  CustomerCustomLabel1 LONGTEXT NULL,
  CustomerCustomLabel2 LONGTEXT NULL,
  CustomerCustomLabel3 LONGTEXT NULL,
  CustomerCustomLabel4 LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  OrderNumberSeed BIGINT NULL,
  IsPaymentCheck TINYINT(1) NULL,
  IsPaymentCreditCard TINYINT(1) NULL,
  IsPaymentDebitCard TINYINT(1) NULL,
  IsPaymentGiftCard TINYINT(1) NULL,
  IsProductionReady TINYINT(1) NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationTypeId BIGINT NULL,
  DefaultOrderTypeId BIGINT NULL,
  TimeZoneCode LONGTEXT NULL,
  IsTrackCustomerForOrder TINYINT(1) NULL,
  PurchaseOrderNumberSeed BIGINT NULL,
  IsInventory TINYINT(1) NULL,
  ReturnOrderNumberSeed BIGINT NULL,
  CustomerCodeSeed BIGINT NULL,
  EmployeeCodeSeed BIGINT NULL,
  SupplierCodeSeed BIGINT NULL,
  IsStore TINYINT(1) NULL,
  StoreUriName LONGTEXT NULL,
  StoreDescription LONGTEXT NULL,
  StoreDomainName LONGTEXT NULL,
  FacebookUrl LONGTEXT NULL,
  InstagramUrl LONGTEXT NULL,
  StoreCategoryId BIGINT NULL,
  PrimaryInvestmentAccountCategoryId BIGINT NULL,
  StoreTransactionTypeId INT NULL,
  DefaultPhotoForStore LONGTEXT NULL,
  StoreIsHidePrice TINYINT(1) NULL,
  QuoteNumberSeed BIGINT NULL,
  QuoteRequestNumberSeed BIGINT NULL,
  DefaultOutletId BIGINT NULL,
  IsPos TINYINT(1) NULL,
  IsLibrary TINYINT(1) NULL
);

CREATE TABLE tblOutlet (
  OutletId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  SalesTaxRate DECIMAL(19,4) NULL,
  PhysicalAddress LONGTEXT NULL,
  PhysicalCity LONGTEXT NULL,
  PhysicalStateCode LONGTEXT NULL,
  PhysicalPostalCode LONGTEXT NULL,
  PhysicalCountryCode LONGTEXT NULL,
  Name LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  PhysicalPhoneNumber LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  TimeZoneCode LONGTEXT NULL,
  PhysicalEmail LONGTEXT NULL,
  PhysicalMapLat DECIMAL(19,4) NULL,
  PhysicalMapLng DECIMAL(19,4) NULL,
  PhysicalMapZoom INT NULL,
  DefaultRegisterId BIGINT NULL
);

CREATE TABLE tblPage (
  PageId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Body LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  Description LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  IsPublished TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  PageCategoryId BIGINT NULL,
  Title LONGTEXT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblPageCategory (
  PageCategoryId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  PageCategory LONGTEXT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblPhoto (
  PhotoId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  ItemId BIGINT NULL,
  Filename LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  IsDeleted TINYINT(1) NULL,
  Width INT NULL,
  Height INT NULL,
  Size INT NULL,
  OriginalWidth INT NULL,
  OriginalHeight INT NULL,
  OriginalSize INT NULL,
  ContentType LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  OriginalFilename LONGTEXT NULL,
  ObjectTypeId BIGINT NULL,
  IsBlobDeleted TINYINT(1) NULL,
  Title LONGTEXT NULL,
  Description LONGTEXT NULL,
  PhotoGroupId BIGINT NULL,
  Tags LONGTEXT NULL,
  TagIds LONGTEXT NULL,
  GroupTitle LONGTEXT NULL,
  ProductCategoryId BIGINT NULL,
  StoreId BIGINT NULL,
  GroupTitle2 LONGTEXT NULL
);

CREATE TABLE tblPhotoGroup (
  PhotoGroupId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  PhotoGroup LONGTEXT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblPhotoTag (
  PhotoTagId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  Tag LONGTEXT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblPhotoTagItem (
  PhotoTagItemId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  PhotoId BIGINT NULL,
  PhotoTagId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblProject (
  ProjectId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  Description LONGTEXT NULL,
  EndDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  Name LONGTEXT NULL,
  OrganizationId BIGINT NULL,
  ProjectCode LONGTEXT NULL,
  StartDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblProjectStakeholder (
  ProjectStakeholderId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  ProjectId BIGINT NULL,
  Role LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  IsDeleted TINYINT(1) NULL,
  GlobalId LONGTEXT NULL,
  SupplierId BIGINT NULL,
  CustomerId BIGINT NULL,
  EmployeeId BIGINT NULL,
  Note LONGTEXT NULL
);

CREATE TABLE tblPurchaseOrder (
  PurchaseOrderId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SupplierId BIGINT NULL,
  OrganizationId BIGINT NULL,
  OrderTotal DECIMAL(19,4) NULL,
  PurchaseOrderDate DATETIME(6) NULL,
  OrderNumber LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  GlobalId LONGTEXT NULL,
  IsPaid TINYINT(1) NULL,
  Note LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  Description LONGTEXT NULL,
  BillingPeriodId BIGINT NULL,
  PurchaseOrderNumber BIGINT NULL,
  IsExpense TINYINT(1) NULL,
  ReceivedDate DATETIME(6) NULL,
  PaidDate DATETIME(6) NULL,
  SubmittedDate DATETIME(6) NULL,
  PurchaseOrderStatusId BIGINT NULL,
  OrderSubTotal DECIMAL(19,4) NULL,
  OrderShipping DECIMAL(19,4) NULL,
  OrderTax DECIMAL(19,4) NULL,
  OrderDiscount DECIMAL(19,4) NULL,
  IsAutoPay TINYINT(1) NULL,
  ExpenseCategoryId BIGINT NULL,
  PaymentReferenceNumber LONGTEXT NULL,
  PaymentFinancialAccountId BIGINT NULL,
  ProjectId BIGINT NULL
);

CREATE TABLE tblPurchaseOrderStatus (
  PurchaseOrderStatusId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PurchaseOrderStatus LONGTEXT NULL,
  CreatedBy DATETIME(6) NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  WorkflowStep INT NULL
);

CREATE TABLE tblStock (
  StockId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  StockSymbol LONGTEXT NULL,
  StockName LONGTEXT NULL,
  LastPrice DECIMAL(19,4) NULL,
  LastPriceDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  OpenPrice DECIMAL(19,4) NULL,
  HighPrice DECIMAL(19,4) NULL,
  LowPrice DECIMAL(19,4) NULL,
  Volume INT NULL,
  PreviousPrice DECIMAL(19,4) NULL,
  `Change` DECIMAL(19,4) NULL,
  ChangePercentage DECIMAL(19,4) NULL,
  ApiKey LONGTEXT NULL
);

CREATE TABLE tblSupplier (
  SupplierId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Account LONGTEXT NULL,
  ContactCompany LONGTEXT NULL,
  ContactEmail LONGTEXT NULL,
  ContactFax LONGTEXT NULL,
  ContactFirstName LONGTEXT NULL,
  ContactLastName LONGTEXT NULL,
  ContactMobile LONGTEXT NULL,
  ContactName LONGTEXT NULL,
  ContactPhone LONGTEXT NULL,
  ContactWebsite LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  Description LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  Name LONGTEXT NULL,
  Note LONGTEXT NULL,
  OrganizationId BIGINT NULL,
  PhysicalAddress LONGTEXT NULL,
  SupplierCode LONGTEXT NULL,
  SupplierGroupId BIGINT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblSupplierGroup (
  SupplierGroupId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL,
  OrganizationId BIGINT NULL,
  SupplierGroup LONGTEXT NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL
);

CREATE TABLE tblTask (
  TaskId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY
);
