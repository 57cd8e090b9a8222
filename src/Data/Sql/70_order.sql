-- Jobs 10 and 11: orders, quotes, returns, receipts, sales reports and charts.
-- An order's date is its OrderProcessedDate (parked orders have none); status 1 (Parked) is open
-- and status 3 (Voided) counts in no sales figure. A date range takes its end day whole.

CREATE TABLE tblQuote (
  QuoteId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CurrentUser LONGTEXT NULL,
  OrganizationId BIGINT NULL,
  GlobalId VARCHAR(64) NULL,
  QueueMessage LONGTEXT NULL,
  QuoteDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  QuoteStatusId BIGINT NULL,
  QuoteStatus LONGTEXT NULL,
  QuoteExpireDate DATETIME(6) NULL,
  CustomerId BIGINT NULL,
  CustomerName LONGTEXT NULL,
  QuoteNote LONGTEXT NULL,
  QuoteSubTotal DECIMAL(19,4) NULL,
  QuoteTax DECIMAL(19,4) NULL,
  QuoteTotal DECIMAL(19,4) NULL,
  QuoteDiscount DECIMAL(19,4) NULL,
  QuoteDiscountPercentage DECIMAL(19,4) NULL,
  QuoteShipping DECIMAL(19,4) NULL,
  QuoteTaxRate DECIMAL(19,4) NULL,
  QuoteRequestId BIGINT NULL,
  QuoteNumber BIGINT NULL,
  QuoteVersion INT NULL,
  QuoteName LONGTEXT NULL,
  VersionCount INT NULL,
  OrderId BIGINT NULL,
  OrderNumber BIGINT NULL,
  OrderGlobalId LONGTEXT NULL,
  ConvertedQuoteVersion INT NULL,
  ConvertedDate DATETIME(6) NULL,
  QuoteNumberWithVersion LONGTEXT NULL,
  OrderNote LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblQuoteItem (
  QuoteItemId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuoteId BIGINT NULL,
  ProductId BIGINT NULL,
  ProductName LONGTEXT NULL,
  ProductSku LONGTEXT NULL,
  ProductCode LONGTEXT NULL,
  PricePerUnit DECIMAL(19,4) NULL,
  Quantity INT NULL,
  ItemTotal DECIMAL(19,4) NULL,
  GlobalId VARCHAR(64) NULL,
  OrganizationId BIGINT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  ItemDiscount DECIMAL(19,4) NULL,
  ItemDiscountPercentage DECIMAL(19,4) NULL,
  Name LONGTEXT NULL,
  Sku LONGTEXT NULL,
  Code LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblQuoteRequest (
  QuoteRequestId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  GlobalId VARCHAR(64) NULL,
  QueueMessage LONGTEXT NULL,
  CustomerName LONGTEXT NULL,
  CustomerEmail LONGTEXT NULL,
  CustomerPhone LONGTEXT NULL,
  CustomerNote LONGTEXT NULL,
  RequestDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  QuoteRequestStatusId BIGINT NULL,
  QuoteRequestStatus LONGTEXT NULL,
  QuoteRequestNumber BIGINT NULL,
  RequestorEmailSent DATETIME(6) NULL,
  MerchantEmailSent DATETIME(6) NULL,
  RequestDateString LONGTEXT NULL,
  MerchantName LONGTEXT NULL,
  MerchantAddressLine1 LONGTEXT NULL,
  MerchantAddressLine2 LONGTEXT NULL,
  MerchantPhone LONGTEXT NULL,
  MerchantEmail LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblQuoteRequestItem (
  QuoteRequestItemId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuoteRequestId BIGINT NULL,
  ProductId BIGINT NULL,
  ProductName LONGTEXT NULL,
  ProductSku LONGTEXT NULL,
  ProductCode LONGTEXT NULL,
  PricePerUnit DECIMAL(19,4) NULL,
  Quantity INT NULL,
  ItemTotal DECIMAL(19,4) NULL,
  GlobalId VARCHAR(64) NULL,
  OrganizationId BIGINT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  Name LONGTEXT NULL,
  Sku LONGTEXT NULL,
  Code LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblOrderModificationHistory (
  OrderModificationHistoryId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrderId BIGINT NULL,
  Description LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedByName LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  GlobalId VARCHAR(64) NULL,
  IsDeleted TINYINT(1) NULL
);

-- The store-log chart and visitor report count visits by day.
ALTER TABLE tblAppStoreLog ADD COLUMN IF NOT EXISTS CreatedDate DATETIME(6) NULL;

-- An Order as the order lists read it: the row with its status, type, register, outlet,
-- customer and employee names and its item count joined in.
CREATE VIEW vwOrder AS
SELECT o.OrderId, o.OrderNumber, o.OrderStatusId, os.OrderStatus, o.OrderTypeId, ot.OrderType,
       o.OpenRegisterId, r.RegisterId, r.Name AS RegisterName, r.OutletId, ou.Name AS OutletName,
       o.CustomerId,
       COALESCE(NULLIF(c.DisplayName, ''), NULLIF(TRIM(CONCAT_WS(' ', c.FirstName, c.LastName)), ''), c.Company) AS CustomerName,
       o.AssignedToEmployeeId, NULLIF(TRIM(CONCAT_WS(' ', e.FirstName, e.LastName)), '') AS AssignedToEmployeeName,
       o.OrderNote, o.OrderSubTotal, o.OrderDiscount, o.OrderDiscountPercentage, o.OrderTax, o.OrderTaxRate,
       o.OrderShipping, o.OrderTotal,
       (SELECT CAST(SUM(i.Quantity) AS INT) FROM tblOrderItem i
        WHERE i.OrderId = o.OrderId AND COALESCE(i.IsDeleted, 0) = 0) AS ItemCount,
       o.IsPaid, o.OrderProcessedDate, o.OrderCreatedDate, o.UpdatedBy, NULL AS UpdatedByName, o.UpdatedDate,
       o.GlobalId, o.OrganizationId, o.IsDeleted
FROM tblOrder o
LEFT JOIN tblOrderStatus os ON os.OrderStatusId = o.OrderStatusId
LEFT JOIN tblOrderType ot ON ot.OrderTypeId = o.OrderTypeId
LEFT JOIN tblOpenRegister opr ON opr.OpenRegisterId = o.OpenRegisterId
LEFT JOIN tblRegister r ON r.RegisterId = opr.RegisterId
LEFT JOIN tblOutlet ou ON ou.OutletId = r.OutletId
LEFT JOIN tblCustomer c ON c.CustomerId = o.CustomerId
LEFT JOIN tblEmployee e ON e.EmployeeId = o.AssignedToEmployeeId;

-- A ReturnOrder with its non-nullable members given 0 (or the least date) when unset.
CREATE VIEW vwReturnOrder AS
SELECT r.ReturnOrderId, r.OpenRegisterId, r.CustomerId, r.CustomerEmail, r.OrderNote, r.OrderSubTotal, r.OrderTax,
       r.OrderShipping, r.OrderTotal, r.CreatedBy, r.CreatedByName, r.CreatedDate, r.UpdatedBy, r.UpdatedByName,
       r.UpdatedDate, r.OrderTaxRate, r.GlobalId, r.OrganizationId, r.RegisterId, r.RegisterName, r.OutletId,
       r.OutletName, r.CustomerName, r.OrderProcessedDate, r.OrderProcessedByName, r.CustomerPhone, r.ItemCount,
       r.OrderProcessedDateDay, r.OrderNumber, r.IsPaid, r.AssignedToEmployeeId, r.AssignedToEmployeeName, r.OrderId,
       r.ReturnOrderStatusId, r.ReturnOrderStatus, r.RestockingFee, r.RestockingFeePercentage, r.SalesOrderId,
       r.SalesOrderNumber, r.SalesOrderGlobalId, r.SalesOrderTotal, r.OrderDiscount, r.OrderYear, r.OrderCreatedDate,
       r.PaymentCreatedDate, COALESCE(r.IsRegisterClosed, 0) AS IsRegisterClosed, r.CurrentUser,
       COALESCE(r.OrderDiscountPercentage, 0) AS OrderDiscountPercentage, COALESCE(r.ItemTotal, 0) AS ItemTotal,
       COALESCE(r.LastAccessed, '0001-01-01') AS LastAccessed, COALESCE(r.TimeToLiveInSeconds, 0) AS TimeToLiveInSeconds,
       COALESCE(r.OrderTypeId, 0) AS OrderTypeId, COALESCE(r.bIsPaid, 0) AS bIsPaid,
       COALESCE(r.PaymentAmountDue, 0) AS PaymentAmountDue, COALESCE(r.PaymentAmountPaid, 0) AS PaymentAmountPaid,
       COALESCE(r.PaymentAmountReceived, 0) AS PaymentAmountReceived,
       COALESCE(r.PaymentAmountOutstanding, 0) AS PaymentAmountOutstanding, r.IsDeleted
FROM tblReturnOrder r;

-- What the sales-and-payment reports add up, a row each on its day: a live, unvoided sale (its
-- total), a live return (its total) and a payment on such a sale (its amount, under its method).
CREATE VIEW vwSalesAndPayment AS
SELECT OrganizationId, DATE(OrderProcessedDate) AS Day, OrderTotal, 0 AS ReturnOrderTotal, 0 AS PaymentTotal,
       0 AS PaymentCash, 0 AS PaymentCheck, 0 AS PaymentCreditCard, 0 AS PaymentDebitCard, 0 AS PaymentGiftCard
FROM tblOrder WHERE COALESCE(IsDeleted, 0) = 0 AND OrderStatusId <> 3
UNION ALL
SELECT OrganizationId, DATE(OrderProcessedDate), 0, OrderTotal, 0, 0, 0, 0, 0, 0
FROM tblReturnOrder WHERE COALESCE(IsDeleted, 0) = 0
UNION ALL
SELECT o.OrganizationId, DATE(p.PaymentDate), 0, 0, p.Amount, IF(p.Method = 'Cash', p.Amount, 0),
       IF(p.Method = 'Check', p.Amount, 0), IF(p.Method = 'Credit Card', p.Amount, 0),
       IF(p.Method = 'Debit Card', p.Amount, 0), IF(p.Method = 'Gift Card', p.Amount, 0)
FROM (SELECT p.OrderId, p.PaymentDate, p.Amount, p.IsDeleted, COALESCE(m.PaymentMethod, p.PaymentMethod) AS Method
      FROM tblPayment p LEFT JOIN tblPaymentMethod m ON m.PaymentMethodId = p.PaymentMethodId) p
JOIN tblOrder o ON o.OrderId = p.OrderId
WHERE COALESCE(o.IsDeleted, 0) = 0 AND COALESCE(p.IsDeleted, 0) = 0 AND o.OrderStatusId <> 3;

DELIMITER //

CREATE PROCEDURE pr_SELECT_OrderDetailByOrderId(IN pOrderId BIGINT)
BEGIN
  SELECT * FROM vwOrder WHERE OrderId = pOrderId;
END //

CREATE PROCEDURE pr_SELECT_OrderDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwOrder WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_OrderAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwOrder WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY OrderId DESC;
END //

CREATE PROCEDURE pr_SELECT_OrderAllByItemId(IN pItemId BIGINT)
BEGIN
  SELECT * FROM vwOrder v WHERE COALESCE(v.IsDeleted, 0) = 0
    AND EXISTS (SELECT 1 FROM tblOrderItem i WHERE i.OrderId = v.OrderId AND i.ProductId = pItemId AND COALESCE(i.IsDeleted, 0) = 0)
  ORDER BY v.OrderId DESC;
END //

CREATE PROCEDURE pr_SELECT_OrderAllByCustomerId(IN pCustomerId BIGINT)
BEGIN
  SELECT * FROM vwOrder WHERE CustomerId = pCustomerId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY OrderId DESC;
END //

CREATE PROCEDURE pr_SELECT_OrderAllOpenByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwOrder WHERE OrganizationId = pOrganizationId AND OrderStatusId = 1 AND COALESCE(IsDeleted, 0) = 0
  ORDER BY OrderId DESC;
END //

CREATE PROCEDURE pr_SELECT_OrderAllByOrgIdOrderDate(IN pOrganizationId BIGINT, IN pOrderDate DATETIME)
BEGIN
  SELECT * FROM vwOrder WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
    AND OrderProcessedDate >= DATE(pOrderDate) AND OrderProcessedDate < DATE(pOrderDate) + INTERVAL 1 DAY
  ORDER BY OrderProcessedDate, OrderId;
END //

CREATE PROCEDURE pr_SELECT_OrderAllByOrgIdOrderDateRange(IN pOrganizationId BIGINT, IN pStartDate DATETIME, IN pEndDate DATETIME)
BEGIN
  SELECT * FROM vwOrder WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
    AND OrderProcessedDate >= DATE(pStartDate) AND OrderProcessedDate < DATE(pEndDate) + INTERVAL 1 DAY
  ORDER BY OrderProcessedDate, OrderId;
END //

CREATE PROCEDURE pr_SELECT_OrderItemAllOpenByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT i.* FROM tblOrderItem i JOIN tblOrder o ON o.OrderId = i.OrderId
  WHERE o.OrganizationId = pOrganizationId AND o.OrderStatusId = 1
    AND COALESCE(o.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
  ORDER BY i.OrderItemId;
END //

CREATE PROCEDURE pr_SELECT_OrderItemAllByOrgIdOrderDate(IN pOrganizationId BIGINT, IN pOrderDate DATETIME)
BEGIN
  SELECT i.* FROM tblOrderItem i JOIN tblOrder o ON o.OrderId = i.OrderId
  WHERE o.OrganizationId = pOrganizationId AND COALESCE(o.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
    AND o.OrderProcessedDate >= DATE(pOrderDate) AND o.OrderProcessedDate < DATE(pOrderDate) + INTERVAL 1 DAY
  ORDER BY i.OrderItemId;
END //

CREATE PROCEDURE pr_SELECT_OrderItemAllByOrgIdOrderDateRange(IN pOrganizationId BIGINT, IN pStartDate DATETIME, IN pEndDate DATETIME)
BEGIN
  SELECT i.* FROM tblOrderItem i JOIN tblOrder o ON o.OrderId = i.OrderId
  WHERE o.OrganizationId = pOrganizationId AND COALESCE(o.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
    AND o.OrderProcessedDate >= DATE(pStartDate) AND o.OrderProcessedDate < DATE(pEndDate) + INTERVAL 1 DAY
  ORDER BY i.OrderItemId;
END //

CREATE PROCEDURE pr_SELECT_OrderItemAllByOrderId(IN pOrderId BIGINT)
BEGIN
  SELECT * FROM tblOrderItem WHERE OrderId = pOrderId AND COALESCE(IsDeleted, 0) = 0 ORDER BY OrderItemId;
END //

CREATE PROCEDURE pr_SELECT_OrderItemAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT i.* FROM tblOrderItem i JOIN tblOrder o ON o.OrderId = i.OrderId
  WHERE o.OrganizationId = pOrganizationId AND COALESCE(o.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
  ORDER BY i.OrderItemId;
END //

CREATE PROCEDURE pr_SELECT_OrderTypeAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  -- Order types are the same for every organization.
  SELECT OrderTypeId, OrderType AS OrderTypeName FROM tblOrderType ORDER BY OrderTypeId;
END //

CREATE PROCEDURE pr_SELECT_OrderModificationHistoryAllByOrderGlobalId(IN pOrderGlobalId VARCHAR(64))
BEGIN
  SELECT h.* FROM tblOrderModificationHistory h JOIN tblOrder o ON o.OrderId = h.OrderId
  WHERE o.GlobalId = pOrderGlobalId AND COALESCE(h.IsDeleted, 0) = 0
  ORDER BY h.CreatedDate, h.OrderModificationHistoryId;
END //

CREATE PROCEDURE pr_SELECT_QuoteAllByOrgIdDateRange(IN pOrganizationId BIGINT, IN pStartDate DATETIME, IN pEndDate DATETIME)
BEGIN
  SELECT * FROM tblQuote WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
    AND QuoteDate >= DATE(pStartDate) AND QuoteDate < DATE(pEndDate) + INTERVAL 1 DAY
  ORDER BY QuoteDate, QuoteId;
END //

CREATE PROCEDURE pr_SELECT_QuoteAllByCustomerGlobalId(IN pCustomerGlobalId VARCHAR(64))
BEGIN
  SELECT q.* FROM tblQuote q JOIN tblCustomer c ON c.CustomerId = q.CustomerId
  WHERE c.GlobalId = pCustomerGlobalId AND COALESCE(q.IsDeleted, 0) = 0
  ORDER BY q.QuoteDate, q.QuoteId;
END //

CREATE PROCEDURE pr_SELECT_QuoteItemAllByOrgIdDateRange(IN pOrganizationId BIGINT, IN pStartDate DATETIME, IN pEndDate DATETIME)
BEGIN
  SELECT i.* FROM tblQuoteItem i JOIN tblQuote q ON q.QuoteId = i.QuoteId
  WHERE q.OrganizationId = pOrganizationId AND COALESCE(q.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
    AND q.QuoteDate >= DATE(pStartDate) AND q.QuoteDate < DATE(pEndDate) + INTERVAL 1 DAY
  ORDER BY i.QuoteItemId;
END //

CREATE PROCEDURE pr_SELECT_QuoteRequestAllByOrgIdDateRange(IN pOrganizationId BIGINT, IN pStartDate DATETIME, IN pEndDate DATETIME)
BEGIN
  SELECT * FROM tblQuoteRequest WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
    AND RequestDate >= DATE(pStartDate) AND RequestDate < DATE(pEndDate) + INTERVAL 1 DAY
  ORDER BY RequestDate, QuoteRequestId;
END //

CREATE PROCEDURE pr_SELECT_QuoteRequestItemAllByOrgIdDateRange(IN pOrganizationId BIGINT, IN pStartDate DATETIME, IN pEndDate DATETIME)
BEGIN
  SELECT i.* FROM tblQuoteRequestItem i JOIN tblQuoteRequest q ON q.QuoteRequestId = i.QuoteRequestId
  WHERE q.OrganizationId = pOrganizationId AND COALESCE(q.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
    AND q.RequestDate >= DATE(pStartDate) AND q.RequestDate < DATE(pEndDate) + INTERVAL 1 DAY
  ORDER BY i.QuoteRequestItemId;
END //

CREATE PROCEDURE pr_SELECT_ReturnOrderAllBySalesOrderId(IN pOrderId BIGINT)
BEGIN
  SELECT * FROM vwReturnOrder WHERE SalesOrderId = pOrderId AND COALESCE(IsDeleted, 0) = 0 ORDER BY ReturnOrderId DESC;
END //

CREATE PROCEDURE pr_SELECT_ReturnOrderAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwReturnOrder WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0 ORDER BY ReturnOrderId DESC;
END //

CREATE PROCEDURE pr_SELECT_ReturnOrderAllByItemId(IN pProductId BIGINT)
BEGIN
  SELECT * FROM vwReturnOrder v WHERE COALESCE(v.IsDeleted, 0) = 0
    AND EXISTS (SELECT 1 FROM tblReturnOrderItem i WHERE i.ReturnOrderId = v.ReturnOrderId AND i.ProductId = pProductId AND COALESCE(i.IsDeleted, 0) = 0)
  ORDER BY v.ReturnOrderId DESC;
END //

CREATE PROCEDURE pr_SELECT_ReturnOrderAllByCustomerId(IN pCustomerId BIGINT)
BEGIN
  SELECT * FROM vwReturnOrder WHERE CustomerId = pCustomerId AND COALESCE(IsDeleted, 0) = 0 ORDER BY ReturnOrderId DESC;
END //

CREATE PROCEDURE pr_SELECT_ReturnOrderItemAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT i.* FROM tblReturnOrderItem i JOIN tblReturnOrder r ON r.ReturnOrderId = i.ReturnOrderId
  WHERE r.OrganizationId = pOrganizationId AND COALESCE(r.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
  ORDER BY i.ReturnOrderItemId;
END //

CREATE PROCEDURE pr_SELECT_ReturnOrderItemAllByCustomerId(IN pCustomerId BIGINT)
BEGIN
  SELECT i.* FROM tblReturnOrderItem i JOIN tblReturnOrder r ON r.ReturnOrderId = i.ReturnOrderId
  WHERE r.CustomerId = pCustomerId AND COALESCE(r.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
  ORDER BY i.ReturnOrderItemId;
END //

CREATE PROCEDURE pr_SELECT_ReturnOrderItemAllByReturnOrderId(IN pReturnOrderId BIGINT)
BEGIN
  SELECT * FROM tblReturnOrderItem WHERE ReturnOrderId = pReturnOrderId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY ReturnOrderItemId;
END //

-- Receipts: one row per live line (a line-less order gives one row with receipt id 0), the
-- order's figures repeated on each, the outlet's address and the register's receipt texts.
CREATE PROCEDURE pr_RECEIPT_OrderDetail(IN pOrderGlobalId VARCHAR(64))
BEGIN
  SELECT COALESCE(i.OrderItemId, 0) AS SalesOrderReceiptId, o.OrderId, o.OpenRegisterId, o.OrderStatusId, os.OrderStatus,
         o.CustomerId, o.OrderDiscount, o.OrderNote, o.OrderSubTotal, o.OrderTax, o.OrderShipping, o.OrderTotal,
         o.CreatedBy, o.CreatedDate, o.UpdatedBy, o.UpdatedDate, o.OrderDiscountPercentage, o.OrderTaxRate, o.GlobalId,
         o.OrganizationId, v.RegisterId, v.RegisterName, v.OutletId, v.OutletName, v.CustomerName, o.OrderProcessedDate,
         o.OrderParkedDate, c.Phone AS CustomerPhone, v.ItemCount, o.OrderNumber, o.AssignedToEmployeeId,
         v.AssignedToEmployeeName, ou.SalesTaxRate, ou.PhysicalAddress, ou.PhysicalCity, ou.PhysicalStateCode,
         ou.PhysicalPostalCode, ou.PhysicalCountryCode, ou.PhysicalPhoneNumber, r.SalesReceiptHeaderText,
         r.SalesReceiptFooterText, i.ProductId, i.ProductCode, i.ProductName, i.ProductSku, i.Quantity, i.UnitPrice,
         i.ItemDiscount, i.ItemDiscountPercentage, i.ItemTotal, i.ItemNote, o.OrderTypeId, v.OrderType,
         NULL AS UtcOffset, COALESCE(ou.TimeZoneCode, org.TimeZoneCode) AS TimeZoneCode, o.OrderCreatedDate,
         o.OrderCreatedBy, NULL AS OrderCreatedByName
  FROM tblOrder o
  JOIN vwOrder v ON v.OrderId = o.OrderId
  LEFT JOIN tblOrderStatus os ON os.OrderStatusId = o.OrderStatusId
  LEFT JOIN tblCustomer c ON c.CustomerId = o.CustomerId
  LEFT JOIN tblRegister r ON r.RegisterId = v.RegisterId
  LEFT JOIN tblOutlet ou ON ou.OutletId = v.OutletId
  LEFT JOIN tblOrganization org ON org.OrganizationId = o.OrganizationId
  LEFT JOIN tblOrderItem i ON i.OrderId = o.OrderId AND COALESCE(i.IsDeleted, 0) = 0
  WHERE o.GlobalId = pOrderGlobalId
  ORDER BY i.OrderItemId;
END //

-- A return's receipt in its own shape: the return's id, status and restocking fee on each line.
CREATE PROCEDURE pr_RECEIPT_ReturnOrderDetail(IN pReturnOrderGlobalId VARCHAR(64))
BEGIN
  SELECT ro.ReturnOrderId, ro.OrderId, ro.OpenRegisterId, ro.ReturnOrderStatusId, ro.ReturnOrderStatus, ro.CustomerId,
         ro.OrderDiscount, ro.OrderNote, ro.OrderSubTotal, ro.OrderTax, ro.OrderShipping, ro.OrderTotal, ro.CreatedBy,
         ro.CreatedDate, ro.UpdatedBy, ro.UpdatedDate, ro.OrderTaxRate, ro.GlobalId, ro.OrganizationId, ro.RegisterId,
         ro.RegisterName, ro.OutletId, ro.OutletName, ro.CustomerName, ro.OrderProcessedDate, ro.CustomerPhone,
         (SELECT CAST(SUM(x.Quantity) AS INT) FROM tblReturnOrderItem x
          WHERE x.ReturnOrderId = ro.ReturnOrderId AND COALESCE(x.IsDeleted, 0) = 0) AS ItemCount,
         ro.OrderNumber, ro.AssignedToEmployeeId, ro.AssignedToEmployeeName, ro.RestockingFee, ro.RestockingFeePercentage,
         ou.SalesTaxRate, ou.PhysicalAddress, ou.PhysicalCity, ou.PhysicalStateCode, ou.PhysicalPostalCode,
         ou.PhysicalCountryCode, ou.PhysicalPhoneNumber, r.SalesReceiptHeaderText, r.SalesReceiptFooterText,
         i.ProductId, i.ProductCode, i.ProductName, i.ProductSku, i.Quantity, i.UnitPrice, i.ItemTotal, i.ItemNote,
         NULL AS UtcOffset, COALESCE(ou.TimeZoneCode, org.TimeZoneCode) AS TimeZoneCode,
         ro.OrderCreatedDate, ro.CreatedBy AS OrderCreatedBy, ro.CreatedByName AS OrderCreatedByName
  FROM tblReturnOrder ro
  LEFT JOIN tblRegister r ON r.RegisterId = ro.RegisterId
  LEFT JOIN tblOutlet ou ON ou.OutletId = ro.OutletId
  LEFT JOIN tblOrganization org ON org.OrganizationId = ro.OrganizationId
  LEFT JOIN tblReturnOrderItem i ON i.ReturnOrderId = ro.ReturnOrderId AND COALESCE(i.IsDeleted, 0) = 0
  WHERE ro.GlobalId = pReturnOrderGlobalId
  ORDER BY i.ReturnOrderItemId;
END //

-- The sales report: one row per live, unvoided order processed in the range, with the methods it was paid by.
CREATE PROCEDURE pr_REPORT_Sales(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT v.GlobalId, v.OrderId, v.OpenRegisterId, v.OrderStatusId, v.OrderStatus, v.CustomerId, v.OrderTotal, v.OrderTax,
         v.RegisterId, v.RegisterName, v.OutletId, v.OutletName, v.CustomerName, v.OrderProcessedDate, v.ItemCount,
         v.OrderNumber, v.AssignedToEmployeeId, v.AssignedToEmployeeName,
         (SELECT GROUP_CONCAT(DISTINCT COALESCE(pm.PaymentMethod, p.PaymentMethod) ORDER BY p.PaymentMethodId SEPARATOR ', ')
          FROM tblPayment p LEFT JOIN tblPaymentMethod pm ON pm.PaymentMethodId = p.PaymentMethodId
          WHERE p.OrderId = v.OrderId AND COALESCE(p.IsDeleted, 0) = 0) AS PaymentMethod
  FROM vwOrder v
  WHERE v.OrganizationId = pOrganizationId AND COALESCE(v.IsDeleted, 0) = 0 AND v.OrderStatusId <> 3
    AND v.OrderProcessedDate >= DATE(pStartDateTime) AND v.OrderProcessedDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  ORDER BY v.OrderProcessedDate, v.OrderId;
END //

CREATE PROCEDURE pr_REPORT_ReturnOrder(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT ro.GlobalId, ro.ReturnOrderId AS OrderId, ro.OpenRegisterId, ro.ReturnOrderStatusId, ro.ReturnOrderStatus,
         ro.CustomerId, ro.OrderTotal, ro.OrderTax, ro.RegisterId, ro.RegisterName,
         ro.OutletId, ro.OutletName, ro.CustomerName, ro.OrderProcessedDate,
         (SELECT CAST(SUM(x.Quantity) AS INT) FROM tblReturnOrderItem x
          WHERE x.ReturnOrderId = ro.ReturnOrderId AND COALESCE(x.IsDeleted, 0) = 0) AS ItemCount,
         ro.OrderNumber, ro.AssignedToEmployeeId, ro.AssignedToEmployeeName,
         (SELECT GROUP_CONCAT(DISTINCT COALESCE(pm.PaymentMethod, p.PaymentMethod) ORDER BY p.PaymentMethodId SEPARATOR ', ')
          FROM tblPayment p LEFT JOIN tblPaymentMethod pm ON pm.PaymentMethodId = p.PaymentMethodId
          WHERE p.ReturnOrderId = ro.ReturnOrderId AND COALESCE(p.IsDeleted, 0) = 0) AS PaymentMethod
  FROM tblReturnOrder ro
  WHERE ro.OrganizationId = pOrganizationId AND COALESCE(ro.IsDeleted, 0) = 0
    AND ro.OrderProcessedDate >= DATE(pStartDateTime) AND ro.OrderProcessedDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  ORDER BY ro.OrderProcessedDate, ro.ReturnOrderId;
END //

-- One row per day with sales: its order count, item count, tax and total.
CREATE PROCEDURE pr_REPORT_SalesDaily(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT DATE_FORMAT(DATE(v.OrderProcessedDate), '%Y-%m-%d') AS GlobalId,
         CAST(DATE(v.OrderProcessedDate) AS DATETIME) AS OrderDate, CAST(COUNT(*) AS INT) AS OrderCount,
         COALESCE(SUM(v.OrderTax), 0) AS OrderTax, COALESCE(SUM(v.OrderTotal), 0) AS OrderTotal,
         CAST(COALESCE(SUM(v.ItemCount), 0) AS INT) AS OrderItemCount
  FROM vwOrder v
  WHERE v.OrganizationId = pOrganizationId AND COALESCE(v.IsDeleted, 0) = 0 AND v.OrderStatusId <> 3
    AND v.OrderProcessedDate >= DATE(pStartDateTime) AND v.OrderProcessedDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  GROUP BY DATE(v.OrderProcessedDate)
  ORDER BY DATE(v.OrderProcessedDate);
END //

-- Every day (month) of the range, quiet ones at 0: its sales, returns, payments and each method's sum.
CREATE PROCEDURE pr_REPORT_SalesAndPaymentDaily(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT CAST(DATE(pStartDateTime) + INTERVAL d.seq DAY AS DATETIME) AS Date,
         COALESCE(SUM(v.OrderTotal), 0) AS OrderTotal, COALESCE(SUM(v.ReturnOrderTotal), 0) AS ReturnOrderTotal,
         COALESCE(SUM(v.PaymentTotal), 0) AS PaymentTotal, COALESCE(SUM(v.PaymentCash), 0) AS PaymentCash,
         COALESCE(SUM(v.PaymentCheck), 0) AS PaymentCheck, COALESCE(SUM(v.PaymentCreditCard), 0) AS PaymentCreditCard,
         COALESCE(SUM(v.PaymentDebitCard), 0) AS PaymentDebitCard, COALESCE(SUM(v.PaymentGiftCard), 0) AS PaymentGiftCard
  FROM seq_0_to_99999 d
  LEFT JOIN vwSalesAndPayment v ON v.OrganizationId = pOrganizationId AND v.Day = DATE(pStartDateTime) + INTERVAL d.seq DAY
  WHERE d.seq <= DATEDIFF(pEndDateTime, pStartDateTime)
  GROUP BY d.seq
  ORDER BY d.seq;
END //

CREATE PROCEDURE pr_REPORT_SalesAndPaymentMonthly(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT YEAR(m.Month) AS Year, MONTH(m.Month) AS MonthNumber,
         COALESCE(SUM(v.OrderTotal), 0) AS OrderTotal, COALESCE(SUM(v.ReturnOrderTotal), 0) AS ReturnOrderTotal,
         COALESCE(SUM(v.PaymentTotal), 0) AS PaymentTotal, COALESCE(SUM(v.PaymentCash), 0) AS PaymentCash,
         COALESCE(SUM(v.PaymentCheck), 0) AS PaymentCheck, COALESCE(SUM(v.PaymentCreditCard), 0) AS PaymentCreditCard,
         COALESCE(SUM(v.PaymentDebitCard), 0) AS PaymentDebitCard, COALESCE(SUM(v.PaymentGiftCard), 0) AS PaymentGiftCard
  FROM (SELECT DATE(DATE_FORMAT(pStartDateTime, '%Y-%m-01')) + INTERVAL seq MONTH AS Month FROM seq_0_to_99999
        WHERE seq <= PERIOD_DIFF(DATE_FORMAT(pEndDateTime, '%Y%m'), DATE_FORMAT(pStartDateTime, '%Y%m'))) m
  LEFT JOIN vwSalesAndPayment v ON v.OrganizationId = pOrganizationId AND v.Day BETWEEN m.Month AND LAST_DAY(m.Month)
    AND v.Day BETWEEN DATE(pStartDateTime) AND DATE(pEndDateTime)
  GROUP BY m.Month
  ORDER BY m.Month;
END //

CREATE PROCEDURE pr_REPORT_EmployeeSales(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT v.AssignedToEmployeeId AS EmployeeId, MIN(v.AssignedToEmployeeName) AS EmployeeName,
         CAST(COUNT(*) AS INT) AS OrderCount, COALESCE(SUM(v.OrderTotal), 0) AS OrderTotal
  FROM vwOrder v
  WHERE v.OrganizationId = pOrganizationId AND COALESCE(v.IsDeleted, 0) = 0 AND v.OrderStatusId <> 3
    AND v.AssignedToEmployeeId IS NOT NULL
    AND v.OrderProcessedDate >= DATE(pStartDateTime) AND v.OrderProcessedDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  GROUP BY v.AssignedToEmployeeId
  ORDER BY OrderTotal DESC, EmployeeId;
END //

CREATE PROCEDURE pr_REPORT_CustomerSales(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT v.CustomerId, MIN(v.CustomerName) AS CustomerName,
         CAST(COUNT(*) AS INT) AS OrderCount, COALESCE(SUM(v.OrderTotal), 0) AS OrderTotal
  FROM vwOrder v
  WHERE v.OrganizationId = pOrganizationId AND COALESCE(v.IsDeleted, 0) = 0 AND v.OrderStatusId <> 3
    AND v.CustomerId IS NOT NULL
    AND v.OrderProcessedDate >= DATE(pStartDateTime) AND v.OrderProcessedDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  GROUP BY v.CustomerId
  ORDER BY OrderTotal DESC, v.CustomerId;
END //

-- One row per product sold in the range: the quantity (ItemCount) and the amount (ItemAmount).
CREATE PROCEDURE pr_REPORT_ItemSales(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT COALESCE(MIN(it.GlobalId), MIN(i.ProductGlobalId), CONCAT('Product-', COALESCE(i.ProductId, 0))) AS GlobalId,
         i.ProductId, COALESCE(MIN(it.Sku), MIN(i.ProductSku)) AS ProductSku,
         COALESCE(MIN(it.Name), MIN(i.ProductName)) AS ProductName, COALESCE(MIN(it.Code), MIN(i.ProductCode)) AS ProductCode,
         CAST(COALESCE(SUM(i.Quantity), 0) AS INT) AS ItemCount, COALESCE(SUM(i.ItemTotal), 0) AS ItemAmount
  FROM tblOrderItem i
  JOIN tblOrder o ON o.OrderId = i.OrderId
  LEFT JOIN tblItem it ON it.ItemId = i.ProductId
  WHERE o.OrganizationId = pOrganizationId AND COALESCE(o.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
    AND o.OrderStatusId <> 3
    AND o.OrderProcessedDate >= DATE(pStartDateTime) AND o.OrderProcessedDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  GROUP BY i.ProductId
  ORDER BY ItemAmount DESC, i.ProductId;
END //

-- The visits to the organization's store (by its StoreUriName) in the range, one per row.
CREATE PROCEDURE pr_REPORT_StoreVisitor(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT CONCAT('AppStoreLog-', l.AppStoreLogId) AS GlobalId, l.AppStoreLogId, l.AppVersion, l.StoreUriName, l.Uri,
         l.Domain, l.IP, l.City, l.Region, l.CountryCode, l.TimeZone, l.UTCOffset, l.Currency, l.CreatedDate,
         NULL AS CreatedBy, l.IPVersion, CAST(l.UserOrgId AS CHAR) AS UserOrgId
  FROM tblAppStoreLog l
  WHERE COALESCE(l.IsDeleted, 0) = 0
    AND l.StoreUriName IN (SELECT s.StoreUriName FROM tblOrganization s WHERE s.OrganizationId = pOrganizationId AND s.IsStore = 1)
    AND l.CreatedDate >= DATE(pStartDateTime) AND l.CreatedDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  ORDER BY l.CreatedDate, l.AppStoreLogId;
END //

-- Charts: one point per day of the last 30 (today included), labelled yyyy-MM-dd, 0 on quiet days.
CREATE PROCEDURE pr_REPORT_SalesDailyChart(IN pOrganizationId BIGINT)
BEGIN
  WITH RECURSIVE d (n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM d WHERE n < 29)
  SELECT DATE_FORMAT(CURDATE() - INTERVAL n DAY, '%Y-%m-%d') AS Label,
         (SELECT COALESCE(SUM(o.OrderTotal), 0) FROM tblOrder o
          WHERE o.OrganizationId = pOrganizationId AND COALESCE(o.IsDeleted, 0) = 0 AND o.OrderStatusId <> 3
            AND o.OrderProcessedDate >= CURDATE() - INTERVAL n DAY
            AND o.OrderProcessedDate < CURDATE() - INTERVAL n DAY + INTERVAL 1 DAY) AS Value
  FROM d ORDER BY n DESC;
END //

CREATE PROCEDURE pr_REPORT_StoreLogDailyChart(IN pOrganizationId BIGINT)
BEGIN
  WITH RECURSIVE d (n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM d WHERE n < 29)
  SELECT DATE_FORMAT(CURDATE() - INTERVAL n DAY, '%Y-%m-%d') AS Label,
         (SELECT CAST(COUNT(*) AS DECIMAL(19,4)) FROM tblAppStoreLog l
          WHERE COALESCE(l.IsDeleted, 0) = 0
            AND l.StoreUriName IN (SELECT s.StoreUriName FROM tblOrganization s WHERE s.OrganizationId = pOrganizationId AND s.IsStore = 1)
            AND l.CreatedDate >= CURDATE() - INTERVAL n DAY
            AND l.CreatedDate < CURDATE() - INTERVAL n DAY + INTERVAL 1 DAY) AS Value
  FROM d ORDER BY n DESC;
END //

DELIMITER ;
