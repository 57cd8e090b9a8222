-- Job 12: registers and payments.
-- A register is open while it has a session (tblOpenRegister row) with no CloseDatetime. Date
-- ranges take whole days: the end day is included.

-- A Register as the register lists read it: its outlet and default order type, and its open
-- session (the latest with no CloseDatetime) with the session's takings by payment method.
CREATE VIEW vwRegister AS
SELECT r.RegisterId, r.Name, COALESCE(r.OutletId, 0) AS OutletId, ou.Name AS OutletName, r.CreatedBy, r.CreatedDate,
       r.UpdatedBy, r.UpdatedByName, r.UpdatedDate, r.GlobalId, r.OrganizationId,
       IF(s.OpenRegisterId IS NULL, 0, 1) AS IsOpen, IF(s.OpenRegisterId IS NULL, 'Closed', 'Open') AS RegisterStatus,
       s.OpenRegisterId, s.GlobalId AS OpenRegisterGlobalId, ou.SalesTaxRate,
       (SELECT SUM(p.Amount) FROM tblPayment p WHERE p.OpenRegisterId = s.OpenRegisterId AND p.PaymentMethodId = 1 AND COALESCE(p.IsDeleted, 0) = 0) AS AmountCash,
       (SELECT SUM(p.Amount) FROM tblPayment p WHERE p.OpenRegisterId = s.OpenRegisterId AND p.PaymentMethodId = 2 AND COALESCE(p.IsDeleted, 0) = 0) AS AmountCheck,
       (SELECT SUM(p.Amount) FROM tblPayment p WHERE p.OpenRegisterId = s.OpenRegisterId AND p.PaymentMethodId = 3 AND COALESCE(p.IsDeleted, 0) = 0) AS AmountCreditCard,
       (SELECT SUM(p.Amount) FROM tblPayment p WHERE p.OpenRegisterId = s.OpenRegisterId AND p.PaymentMethodId = 4 AND COALESCE(p.IsDeleted, 0) = 0) AS AmountDebitCard,
       (SELECT SUM(p.Amount) FROM tblPayment p WHERE p.OpenRegisterId = s.OpenRegisterId AND p.PaymentMethodId = 5 AND COALESCE(p.IsDeleted, 0) = 0) AS AmountGiftCard,
       r.SalesReceiptHeaderText, r.SalesReceiptFooterText,
       (SELECT COUNT(*) FROM tblOrder o WHERE o.OpenRegisterId = s.OpenRegisterId AND o.OrderStatusId = 1 AND COALESCE(o.IsDeleted, 0) = 0) AS OpenOrderCount,
       r.IsTrackCustomer, s.OpenBy AS OpenRegisterOpenByName, s.OpenDatetime AS OpenRegisterOpenDate,
       r.RegisterTypeId, r.RegisterType, r.DefaultOrderTypeId, ot.OrderType AS DefaultOrderType, r.IsDeleted
FROM tblRegister r
LEFT JOIN tblOutlet ou ON ou.OutletId = r.OutletId
LEFT JOIN tblOpenRegister s ON s.OpenRegisterId =
  (SELECT MAX(x.OpenRegisterId) FROM tblOpenRegister x WHERE x.RegisterId = r.RegisterId AND x.CloseDatetime IS NULL)
LEFT JOIN tblOrderType ot ON ot.OrderTypeId = r.DefaultOrderTypeId;

-- An OpenRegister (a register session) with its register's name.
CREATE VIEW vwOpenRegister AS
SELECT s.OpenRegisterId, s.RegisterId, r.Name AS RegisterName, s.OpenDatetime AS OpenDate, s.OpenBy, s.OpenNote, s.OpenAmount,
       s.OpenCount1Cent, s.OpenCount5Cent, s.OpenCount10Cent, s.OpenCount25Cent, s.OpenCount1Dollar, s.OpenCount5Dollar,
       s.OpenCount10Dollar, s.OpenCount20Dollar, s.OpenCount50Dollar, s.OpenCount100Dollar,
       s.CloseDatetime AS CloseDate, s.CloseBy, s.CloseNote, s.CloseAmount,
       s.CloseCount1Cent, s.CloseCount5Cent, s.CloseCount10Cent, s.CloseCount25Cent, s.CloseCount1Dollar, s.CloseCount5Dollar,
       s.CloseCount10Dollar, s.CloseCount20Dollar, s.CloseCount50Dollar, s.CloseCount100Dollar,
       s.UpdatedBy, NULL AS UpdatedByName, s.UpdatedDate, s.GlobalId, s.OrganizationId, s.IsDeleted
FROM tblOpenRegister s
LEFT JOIN tblRegister r ON r.RegisterId = s.RegisterId;

DELIMITER //

CREATE PROCEDURE pr_SELECT_RegisterAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwRegister WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY Name, RegisterId;
END //

CREATE PROCEDURE pr_SELECT_RegisterDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwRegister WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_OpenCloseRegisterDetailByGlobalId(IN pOpenRegisterGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwOpenRegister WHERE GlobalId = pOpenRegisterGlobalId;
END //

CREATE PROCEDURE pr_SELECT_OpenCloseRegisterAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwOpenRegister WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY OpenDate DESC, OpenRegisterId DESC;
END //

-- Sessions closed within the range.
CREATE PROCEDURE pr_SELECT_OpenCloseRegisterAllByOrgIdDateRange(IN pOrganizationId BIGINT, IN pStartDate DATETIME, IN pEndDate DATETIME)
BEGIN
  SELECT * FROM vwOpenRegister WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
    AND CloseDate >= DATE(pStartDate) AND CloseDate < DATE(pEndDate) + INTERVAL 1 DAY
  ORDER BY CloseDate DESC, OpenRegisterId DESC;
END //

CREATE PROCEDURE pr_SELECT_CloseRegisterPaymentMethodAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT c.CloseRegisterPaymentMethodId, c.OpenRegisterId, c.PaymentMethodId, m.PaymentMethod, c.CalculatedAmount,
         c.ActualAmount, c.UpdatedBy, NULL AS UpdatedByName, c.UpdatedDate, NULL AS GlobalId, c.OrganizationId
  FROM tblCloseRegisterPaymentMethod c
  LEFT JOIN tblPaymentMethod m ON m.PaymentMethodId = c.PaymentMethodId
  WHERE c.OrganizationId = pOrganizationId AND COALESCE(c.IsDeleted, 0) = 0
  ORDER BY c.OpenRegisterId, m.SortOrder, c.CloseRegisterPaymentMethodId;
END //

CREATE PROCEDURE pr_SELECT_CloseRegisterPaymentMethodAllByOpenRegisterId(IN pOpenRegisterId BIGINT)
BEGIN
  SELECT c.CloseRegisterPaymentMethodId, c.OpenRegisterId, c.PaymentMethodId, m.PaymentMethod, c.CalculatedAmount,
         c.ActualAmount, c.UpdatedBy, NULL AS UpdatedByName, c.UpdatedDate, NULL AS GlobalId, c.OrganizationId
  FROM tblCloseRegisterPaymentMethod c
  LEFT JOIN tblPaymentMethod m ON m.PaymentMethodId = c.PaymentMethodId
  WHERE c.OpenRegisterId = pOpenRegisterId AND COALESCE(c.IsDeleted, 0) = 0
  ORDER BY m.SortOrder, c.CloseRegisterPaymentMethodId;
END //

CREATE PROCEDURE pr_SELECT_PaymentAllByOrderId(IN pOrderId BIGINT)
BEGIN
  SELECT p.PaymentId, p.OrderId, p.ReturnOrderId, p.OpenRegisterId, p.PaymentMethodId,
         COALESCE(m.PaymentMethod, p.PaymentMethod) AS PaymentMethod, p.Amount, p.AmountReceived, p.AmountOutstanding,
         p.PaymentDate, p.ReferenceNumber, p.GlobalId, p.OrganizationId
  FROM tblPayment p
  LEFT JOIN tblPaymentMethod m ON m.PaymentMethodId = p.PaymentMethodId
  WHERE p.OrderId = pOrderId AND COALESCE(p.IsDeleted, 0) = 0
  ORDER BY p.PaymentDate, p.PaymentId;
END //

CREATE PROCEDURE pr_SELECT_PaymentAllByReturnOrderId(IN pReturnOrderId BIGINT)
BEGIN
  SELECT p.PaymentId, p.OrderId, p.ReturnOrderId, p.OpenRegisterId, p.PaymentMethodId,
         COALESCE(m.PaymentMethod, p.PaymentMethod) AS PaymentMethod, p.Amount, p.AmountReceived, p.AmountOutstanding,
         p.PaymentDate, p.ReferenceNumber, p.GlobalId, p.OrganizationId
  FROM tblPayment p
  LEFT JOIN tblPaymentMethod m ON m.PaymentMethodId = p.PaymentMethodId
  WHERE p.ReturnOrderId = pReturnOrderId AND COALESCE(p.IsDeleted, 0) = 0
  ORDER BY p.PaymentDate, p.PaymentId;
END //

CREATE PROCEDURE pr_SELECT_PaymentMethodAll()
BEGIN
  SELECT PaymentMethodId, PaymentMethod AS PaymentMethodName, SortOrder FROM tblPaymentMethod ORDER BY SortOrder, PaymentMethodId;
END //

-- The methods the session's payments were taken with.
CREATE PROCEDURE pr_SELECT_PaymentMethodAllByOpenRegisterId(IN pOpenRegisterId BIGINT)
BEGIN
  SELECT m.PaymentMethodId, m.PaymentMethod AS PaymentMethodName, m.SortOrder
  FROM tblPaymentMethod m
  WHERE EXISTS (SELECT 1 FROM tblPayment p WHERE p.PaymentMethodId = m.PaymentMethodId
                AND p.OpenRegisterId = pOpenRegisterId AND COALESCE(p.IsDeleted, 0) = 0)
  ORDER BY m.SortOrder, m.PaymentMethodId;
END //

-- A payment receipt has a row per payment in the order receipt's shape: the order's header, and
-- on the line the payment method (ProductName) and amount (ItemTotal).
CREATE PROCEDURE pr_RECEIPT_PaymentByOrder(IN pOrderGlobalId VARCHAR(64))
BEGIN
  SELECT p.PaymentId AS SalesOrderReceiptId, o.OrderId, o.OpenRegisterId, o.OrderStatusId, st.OrderStatus, o.CustomerId,
         o.OrderDiscount, o.OrderNote, o.OrderSubTotal, o.OrderTax, o.OrderShipping, o.OrderTotal, o.CreatedBy, o.CreatedDate,
         o.UpdatedBy, o.UpdatedDate, o.OrderDiscountPercentage, o.OrderTaxRate, o.GlobalId, o.OrganizationId,
         r.RegisterId, r.Name AS RegisterName, ou.OutletId, ou.Name AS OutletName,
         COALESCE(NULLIF(c.DisplayName, ''), NULLIF(TRIM(CONCAT_WS(' ', c.FirstName, c.LastName)), ''), c.Company) AS CustomerName, o.OrderProcessedDate, o.OrderParkedDate,
         c.Phone AS CustomerPhone,
         CAST((SELECT SUM(i.Quantity) FROM tblOrderItem i WHERE i.OrderId = o.OrderId AND COALESCE(i.IsDeleted, 0) = 0) AS SIGNED) AS ItemCount,
         o.OrderNumber, o.AssignedToEmployeeId, NULLIF(TRIM(CONCAT_WS(' ', e.FirstName, e.LastName)), '') AS AssignedToEmployeeName,
         ou.SalesTaxRate, ou.PhysicalAddress, ou.PhysicalCity, ou.PhysicalStateCode, ou.PhysicalPostalCode,
         ou.PhysicalCountryCode, ou.PhysicalPhoneNumber, r.SalesReceiptHeaderText, r.SalesReceiptFooterText,
         NULL AS ProductId, NULL AS ProductCode, COALESCE(m.PaymentMethod, p.PaymentMethod) AS ProductName, NULL AS ProductSku,
         NULL AS Quantity, NULL AS UnitPrice, NULL AS ItemDiscount, NULL AS ItemDiscountPercentage, p.Amount AS ItemTotal,
         p.ReferenceNumber AS ItemNote, o.OrderTypeId, ot.OrderType, NULL AS UtcOffset, ou.TimeZoneCode,
         o.OrderCreatedDate, o.OrderCreatedBy, NULL AS OrderCreatedByName
  FROM tblOrder o
  JOIN tblPayment p ON p.OrderId = o.OrderId AND COALESCE(p.IsDeleted, 0) = 0
  LEFT JOIN tblPaymentMethod m ON m.PaymentMethodId = p.PaymentMethodId
  LEFT JOIN tblOrderStatus st ON st.OrderStatusId = o.OrderStatusId
  LEFT JOIN tblOpenRegister s ON s.OpenRegisterId = o.OpenRegisterId
  LEFT JOIN tblRegister r ON r.RegisterId = s.RegisterId
  LEFT JOIN tblOutlet ou ON ou.OutletId = r.OutletId
  LEFT JOIN tblCustomer c ON c.CustomerId = o.CustomerId
  LEFT JOIN tblEmployee e ON e.EmployeeId = o.AssignedToEmployeeId
  LEFT JOIN tblOrderType ot ON ot.OrderTypeId = o.OrderTypeId
  WHERE o.GlobalId = pOrderGlobalId
  ORDER BY p.PaymentDate, p.PaymentId;
END //

-- The refunds of a return order, in the same shape; OrderId is the return order's id.
CREATE PROCEDURE pr_RECEIPT_PaymentByReturnOrder(IN pReturnOrderGlobalId VARCHAR(64))
BEGIN
  SELECT p.PaymentId AS SalesOrderReceiptId, ro.ReturnOrderId AS OrderId, ro.OpenRegisterId, NULL AS OrderStatusId,
         ro.ReturnOrderStatus AS OrderStatus, ro.CustomerId, ro.OrderDiscount, ro.OrderNote, ro.OrderSubTotal, ro.OrderTax,
         ro.OrderShipping, ro.OrderTotal, ro.CreatedBy, ro.CreatedDate, ro.UpdatedBy, ro.UpdatedDate, ro.OrderDiscountPercentage,
         ro.OrderTaxRate, ro.GlobalId, ro.OrganizationId, r.RegisterId, r.Name AS RegisterName, ou.OutletId, ou.Name AS OutletName,
         COALESCE(NULLIF(c.DisplayName, ''), NULLIF(TRIM(CONCAT_WS(' ', c.FirstName, c.LastName)), ''), c.Company, ro.CustomerName) AS CustomerName,
         ro.OrderProcessedDate, NULL AS OrderParkedDate, COALESCE(c.Phone, ro.CustomerPhone) AS CustomerPhone,
         ro.ItemCount, ro.OrderNumber, ro.AssignedToEmployeeId, ro.AssignedToEmployeeName,
         ou.SalesTaxRate, ou.PhysicalAddress, ou.PhysicalCity, ou.PhysicalStateCode, ou.PhysicalPostalCode,
         ou.PhysicalCountryCode, ou.PhysicalPhoneNumber, r.SalesReceiptHeaderText, r.SalesReceiptFooterText,
         NULL AS ProductId, NULL AS ProductCode, COALESCE(m.PaymentMethod, p.PaymentMethod) AS ProductName, NULL AS ProductSku,
         NULL AS Quantity, NULL AS UnitPrice, NULL AS ItemDiscount, NULL AS ItemDiscountPercentage, p.Amount AS ItemTotal,
         p.ReferenceNumber AS ItemNote, ro.OrderTypeId, ot.OrderType, NULL AS UtcOffset, ou.TimeZoneCode,
         ro.OrderCreatedDate, ro.CreatedBy AS OrderCreatedBy, ro.CreatedByName AS OrderCreatedByName
  FROM tblReturnOrder ro
  JOIN tblPayment p ON p.ReturnOrderId = ro.ReturnOrderId AND COALESCE(p.IsDeleted, 0) = 0
  LEFT JOIN tblPaymentMethod m ON m.PaymentMethodId = p.PaymentMethodId
  LEFT JOIN tblOpenRegister s ON s.OpenRegisterId = ro.OpenRegisterId
  LEFT JOIN tblRegister r ON r.RegisterId = s.RegisterId
  LEFT JOIN tblOutlet ou ON ou.OutletId = r.OutletId
  LEFT JOIN tblCustomer c ON c.CustomerId = ro.CustomerId
  LEFT JOIN tblOrderType ot ON ot.OrderTypeId = ro.OrderTypeId
  WHERE ro.GlobalId = pReturnOrderGlobalId
  ORDER BY p.PaymentDate, p.PaymentId;
END //

-- A line per payment method counted when the session was closed.
CREATE PROCEDURE pr_RECEIPT_CloseRegister(IN pOpenRegisterGlobalId VARCHAR(64))
BEGIN
  SELECT c.CloseRegisterPaymentMethodId, s.OpenRegisterId, r.Name AS RegisterName, s.OpenDatetime AS OpenDate,
         s.CloseDatetime AS CloseDate, c.PaymentMethodId, m.PaymentMethod, c.CalculatedAmount, c.ActualAmount
  FROM tblOpenRegister s
  JOIN tblCloseRegisterPaymentMethod c ON c.OpenRegisterId = s.OpenRegisterId AND COALESCE(c.IsDeleted, 0) = 0
  LEFT JOIN tblRegister r ON r.RegisterId = s.RegisterId
  LEFT JOIN tblPaymentMethod m ON m.PaymentMethodId = c.PaymentMethodId
  WHERE s.GlobalId = pOpenRegisterGlobalId
  ORDER BY m.SortOrder, c.CloseRegisterPaymentMethodId;
END //

-- A row per payment taken in the range, sales and refunds alike, in the sales report's shape:
-- OrderTotal is the payment's amount and OrderProcessedDate its date; a refund's OrderId is the
-- return order's sales order.
CREATE PROCEDURE pr_REPORT_Payment(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT p.GlobalId, COALESCE(p.OrderId, ro.SalesOrderId, ro.OrderId, 0) AS OrderId, p.OpenRegisterId,
         o.OrderStatusId, COALESCE(st.OrderStatus, ro.ReturnOrderStatus) AS OrderStatus, COALESCE(o.CustomerId, ro.CustomerId) AS CustomerId,
         p.Amount AS OrderTotal, COALESCE(o.OrderTax, ro.OrderTax) AS OrderTax, r.RegisterId, r.Name AS RegisterName,
         ou.OutletId, ou.Name AS OutletName,
         COALESCE(NULLIF(c.DisplayName, ''), NULLIF(TRIM(CONCAT_WS(' ', c.FirstName, c.LastName)), ''), c.Company, ro.CustomerName) AS CustomerName,
         p.PaymentDate AS OrderProcessedDate,
         CAST((SELECT SUM(i.Quantity) FROM tblOrderItem i WHERE i.OrderId = o.OrderId AND COALESCE(i.IsDeleted, 0) = 0) AS SIGNED) AS ItemCount,
         COALESCE(o.OrderNumber, ro.OrderNumber) AS OrderNumber, COALESCE(o.AssignedToEmployeeId, ro.AssignedToEmployeeId) AS AssignedToEmployeeId,
         NULLIF(TRIM(CONCAT_WS(' ', e.FirstName, e.LastName)), '') AS AssignedToEmployeeName,
         COALESCE(m.PaymentMethod, p.PaymentMethod) AS PaymentMethod
  FROM tblPayment p
  LEFT JOIN tblOrder o ON o.OrderId = p.OrderId
  LEFT JOIN tblReturnOrder ro ON ro.ReturnOrderId = p.ReturnOrderId
  LEFT JOIN tblOrderStatus st ON st.OrderStatusId = o.OrderStatusId
  LEFT JOIN tblPaymentMethod m ON m.PaymentMethodId = p.PaymentMethodId
  LEFT JOIN tblOpenRegister s ON s.OpenRegisterId = p.OpenRegisterId
  LEFT JOIN tblRegister r ON r.RegisterId = s.RegisterId
  LEFT JOIN tblOutlet ou ON ou.OutletId = r.OutletId
  LEFT JOIN tblCustomer c ON c.CustomerId = COALESCE(o.CustomerId, ro.CustomerId)
  LEFT JOIN tblEmployee e ON e.EmployeeId = COALESCE(o.AssignedToEmployeeId, ro.AssignedToEmployeeId)
  WHERE p.OrganizationId = pOrganizationId AND COALESCE(p.IsDeleted, 0) = 0
    AND p.PaymentDate >= DATE(pStartDateTime) AND p.PaymentDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  ORDER BY p.PaymentDate, p.PaymentId;
END //

-- Sessions opened within the range.
CREATE PROCEDURE pr_REPORT_OpenCloseRegister(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT OpenRegisterId, RegisterId, RegisterName, OpenDate, OpenBy, OpenAmount, CloseDate, CloseBy, CloseAmount
  FROM vwOpenRegister
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
    AND OpenDate >= DATE(pStartDateTime) AND OpenDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  ORDER BY OpenDate, OpenRegisterId;
END //

DELIMITER ;
