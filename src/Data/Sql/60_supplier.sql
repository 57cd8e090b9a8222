-- Jobs 8 and 9: suppliers and purchasing; projects and activities.

-- Tables the procedures read that have no row class.
CREATE TABLE tblPurchaseOrderItem (
  PurchaseOrderItemId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PurchaseOrderId BIGINT NULL,
  ItemId BIGINT NULL,
  Quantity INT NULL,
  QuantityReceived INT NULL,
  UnitPrice DECIMAL(19,4) NULL,
  UnitPriceSell DECIMAL(19,4) NULL,
  ItemNote LONGTEXT NULL,
  OrganizationId BIGINT NULL,
  GlobalId LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblPurchaseList (
  PurchaseListId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ItemId BIGINT NULL,
  Quantity INT NULL,
  OrganizationId BIGINT NULL,
  GlobalId LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  IsDeleted TINYINT(1) NULL
);

-- tblTask's row class maps only its key; the task list reads these columns.
ALTER TABLE tblTask
  ADD COLUMN Name LONGTEXT NULL,
  ADD COLUMN Description LONGTEXT NULL,
  ADD COLUMN OrganizationId BIGINT NULL,
  ADD COLUMN TaskStatusId BIGINT NULL,
  ADD COLUMN GlobalId LONGTEXT NULL,
  ADD COLUMN CreatedBy LONGTEXT NULL,
  ADD COLUMN CreatedDate DATETIME(6) NULL,
  ADD COLUMN UpdatedBy LONGTEXT NULL,
  ADD COLUMN UpdatedDate DATETIME(6) NULL,
  ADD COLUMN SortOrder INT NULL,
  ADD COLUMN IsArchived TINYINT(1) NULL,
  ADD COLUMN IsDeleted TINYINT(1) NULL;

-- Every PurchaseOrder column but RowNumber, which each procedure numbers in its own order.
CREATE VIEW vwPurchaseOrder AS
  SELECT po.PurchaseOrderId, po.SupplierId, s.Name AS SupplierName, s.GlobalId AS SupplierGlobalId,
         po.OrganizationId, po.OrderTotal, po.PurchaseOrderDate, po.OrderNumber, po.GlobalId, po.IsPaid,
         po.Note, po.CreatedBy, NULL AS CreatedByName, po.CreatedDate, po.UpdatedBy, NULL AS UpdatedByName,
         po.UpdatedDate, po.Description, po.BillingPeriodId, bp.BillingPeriod, po.PurchaseOrderNumber,
         (SELECT COUNT(*) FROM tblFile f WHERE f.PurchaseOrderId = po.PurchaseOrderId AND COALESCE(f.IsDeleted, 0) = 0) AS AttachmentCount,
         po.IsExpense, po.ReceivedDate, po.PaidDate, po.SubmittedDate, po.PurchaseOrderStatusId,
         st.PurchaseOrderStatus, po.OrderSubTotal, po.OrderShipping, po.OrderTax, po.OrderDiscount,
         po.IsAutoPay, po.PaymentReferenceNumber, po.PaymentFinancialAccountId,
         fa.FinancialAccount AS PaymentFinancialAccount, po.ProjectId, p.Name AS ProjectName,
         YEAR(po.PurchaseOrderDate) AS PurchaseOrderDateYear, po.ExpenseCategoryId,
         ec.Category AS ExpenseCategoryName, po.SubmittedDate IS NOT NULL AS IsSubmitted,
         po.ReceivedDate IS NOT NULL AS IsReceived, po.IsDeleted
  FROM tblPurchaseOrder po
  LEFT JOIN tblSupplier s ON s.SupplierId = po.SupplierId
  LEFT JOIN tblBillingPeriod bp ON bp.BillingPeriodId = po.BillingPeriodId
  LEFT JOIN tblPurchaseOrderStatus st ON st.PurchaseOrderStatusId = po.PurchaseOrderStatusId
  LEFT JOIN tblFinancialAccount fa ON fa.FinancialAccountId = po.PaymentFinancialAccountId
  LEFT JOIN tblProject p ON p.ProjectId = po.ProjectId
  LEFT JOIN tblExpenseCategory ec ON ec.ExpenseCategoryId = po.ExpenseCategoryId;

-- Every Supplier column.
CREATE VIEW vwSupplier AS
  SELECT s.SupplierId, s.Name, s.UpdatedDate, s.UpdatedBy, NULL AS UpdatedByName,
         (SELECT COUNT(*) FROM tblItem i WHERE i.SupplierId = s.SupplierId AND COALESCE(i.IsDeleted, 0) = 0) AS ProductCount,
         (SELECT COUNT(*) FROM tblPurchaseOrder po WHERE po.SupplierId = s.SupplierId AND COALESCE(po.IsDeleted, 0) = 0) AS PurchaseOrderCount,
         s.GlobalId, s.ContactFirstName, s.ContactLastName, s.ContactCompany, s.ContactEmail, s.ContactPhone,
         s.ContactMobile, s.ContactFax, s.ContactWebsite, s.Note, s.PhysicalAddress, NULL AS BillingAddress,
         s.Description, s.Account, s.SupplierGroupId, g.SupplierGroup, s.SupplierCode,
         (SELECT COUNT(*) FROM tblActivity a WHERE a.SupplierId = s.SupplierId AND COALESCE(a.IsDeleted, 0) = 0) AS ActivityCount,
         (SELECT COUNT(*) FROM tblFile f WHERE f.SupplierId = s.SupplierId AND COALESCE(f.IsDeleted, 0) = 0) AS FileCount,
         s.ContactName, s.OrganizationId, s.Name AS AutoCompleteText, s.IsDeleted
  FROM tblSupplier s
  LEFT JOIN tblSupplierGroup g ON g.SupplierGroupId = s.SupplierGroupId;

-- Every Activity column.
CREATE VIEW vwActivity AS
  SELECT a.ActivityId, a.ActivityTypeId, t.ActivityType, a.UpdatedDate, a.UpdatedBy, a.CreatedBy, a.CreatedDate,
         a.GlobalId, a.Name, a.Note, a.CustomerId,
         COALESCE(NULLIF(c.DisplayName, ''), NULLIF(TRIM(CONCAT_WS(' ', c.FirstName, c.LastName)), ''), c.Company) AS CustomerName, a.StartDateTime, a.EndDateTime,
         DATE_FORMAT(a.StartDateTime, '%c/%e/%Y') AS StartDateTimeDate, DATE_FORMAT(a.StartDateTime, '%l:%i %p') AS StartDateTimeTime,
         DATE_FORMAT(a.EndDateTime, '%c/%e/%Y') AS EndDateTimeDate, DATE_FORMAT(a.EndDateTime, '%l:%i %p') AS EndDateTimeTime,
         a.OrganizationId, a.Link, a.IsCompleted, a.IsFullDay, NULL AS ActivityStatus,
         (SELECT COUNT(*) FROM tblFile f WHERE f.ActivityId = a.ActivityId AND COALESCE(f.IsDeleted, 0) = 0) AS AttachmentCount,
         a.SupplierId, a.AssignedTo, a.ProjectId, NULLIF(TRIM(CONCAT_WS(' ', e.FirstName, e.LastName)), '') AS AssignedToName,
         NULL AS ActivityStatusId, p.Name AS ProjectName, s.Name AS SupplierName, a.IsDeleted
  FROM tblActivity a
  LEFT JOIN tblActivityType t ON t.ActivityTypeId = a.ActivityTypeId
  LEFT JOIN tblCustomer c ON c.CustomerId = a.CustomerId
  LEFT JOIN tblEmployee e ON e.EmployeeId = a.AssignedTo
  LEFT JOIN tblProject p ON p.ProjectId = a.ProjectId
  LEFT JOIN tblSupplier s ON s.SupplierId = a.SupplierId;

-- Every Project column.
CREATE VIEW vwProject AS
  SELECT p.ProjectId, p.ProjectCode, p.Name, p.Description, p.OrganizationId, p.StartDate, p.EndDate,
         p.CreatedBy, NULL AS CreatedByName, p.CreatedDate, p.UpdatedBy, NULL AS UpdatedByName, p.UpdatedDate, p.GlobalId,
         (SELECT COUNT(*) FROM tblActivity a WHERE a.ProjectId = p.ProjectId AND COALESCE(a.IsDeleted, 0) = 0) AS ActivityCount,
         (SELECT COUNT(*) FROM tblFile f WHERE f.ProjectId = p.ProjectId AND COALESCE(f.IsDeleted, 0) = 0) AS FileCount,
         (SELECT COUNT(*) FROM tblPurchaseOrder po WHERE po.ProjectId = p.ProjectId AND COALESCE(po.IsDeleted, 0) = 0) AS PurchaseOrderCount,
         (SELECT COUNT(*) FROM tblProjectStakeholder ps WHERE ps.ProjectId = p.ProjectId AND COALESCE(ps.IsDeleted, 0) = 0) AS StakeholderCount,
         p.Name AS AutoCompleteText, p.IsDeleted
  FROM tblProject p;

-- Every ProjectStakeholder column.
CREATE VIEW vwProjectStakeholder AS
  SELECT ps.ProjectStakeholderId, ps.Role, ps.GlobalId, ps.CreatedBy, NULL AS CreatedByName, ps.CreatedDate,
         ps.UpdatedBy, NULL AS UpdatedByName, ps.UpdatedDate, ps.ProjectId, ps.OrganizationId, ps.CustomerId,
         ps.EmployeeId, ps.SupplierId, COALESCE(NULLIF(c.DisplayName, ''), NULLIF(TRIM(CONCAT_WS(' ', c.FirstName, c.LastName)), ''), c.Company) AS CustomerName,
         NULLIF(TRIM(CONCAT_WS(' ', e.FirstName, e.LastName)), '') AS EmployeeName,
         s.Name AS SupplierName, ps.Note, ps.IsDeleted
  FROM tblProjectStakeholder ps
  LEFT JOIN tblCustomer c ON c.CustomerId = ps.CustomerId
  LEFT JOIN tblEmployee e ON e.EmployeeId = ps.EmployeeId
  LEFT JOIN tblSupplier s ON s.SupplierId = ps.SupplierId;

-- Every PurchaseOrderReceipt column: a receipt is a file attached to a purchase order.
CREATE VIEW vwPurchaseOrderReceipt AS
  SELECT f.FileId AS PurchaseOrderReceiptId, f.FileId, f.Title, f.Filename, f.OriginalFilename, f.ObjectTypeId,
         NULL AS FileUrl, f.GlobalId, f.ContentType, ft.FileType, f.PurchaseOrderId, po.PurchaseOrderNumber,
         po.OrderNumber, po.Description, po.PurchaseOrderDate, po.OrderTotal, po.GlobalId AS PurchaseOrderGlobalId,
         po.SupplierId, s.Name AS SupplierName, s.GlobalId AS SupplierGlobalId, f.UpdatedDate, f.UpdatedBy,
         NULL AS UpdatedByName, po.PaymentFinancialAccountId, po.Note, po.OrganizationId
  FROM tblFile f
  JOIN tblPurchaseOrder po ON po.PurchaseOrderId = f.PurchaseOrderId
  LEFT JOIN tblFileType ft ON ft.FileTypeId = f.FileTypeId
  LEFT JOIN tblSupplier s ON s.SupplierId = po.SupplierId
  WHERE COALESCE(f.IsDeleted, 0) = 0 AND COALESCE(po.IsDeleted, 0) = 0;

DELIMITER //

CREATE PROCEDURE pr_SELECT_SupplierAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwSupplier WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0 ORDER BY Name, SupplierId;
END //

-- Suppliers whose name (trimmed, any case) another supplier of the organization also has.
CREATE PROCEDURE pr_SELECT_SupplierDuplicateByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT v.* FROM vwSupplier v
  WHERE v.OrganizationId = pOrganizationId AND COALESCE(v.IsDeleted, 0) = 0
    AND EXISTS (SELECT 1 FROM tblSupplier o WHERE o.OrganizationId = v.OrganizationId AND o.SupplierId <> v.SupplierId
                AND COALESCE(o.IsDeleted, 0) = 0 AND LOWER(TRIM(o.Name)) = LOWER(TRIM(v.Name)))
  ORDER BY v.Name, v.SupplierId;
END //

CREATE PROCEDURE pr_SELECT_SupplierDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwSupplier WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_SupplierGroupAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT g.SupplierGroupId, g.SupplierGroup AS SupplierGroupName, g.UpdatedDate, g.UpdatedBy, NULL AS UpdatedByName,
         (SELECT COUNT(*) FROM tblSupplier s WHERE s.SupplierGroupId = g.SupplierGroupId AND COALESCE(s.IsDeleted, 0) = 0) AS SupplierCount,
         g.GlobalId, g.OrganizationId
  FROM tblSupplierGroup g
  WHERE g.OrganizationId = pOrganizationId AND COALESCE(g.IsDeleted, 0) = 0 ORDER BY g.SupplierGroup, g.SupplierGroupId;
END //

CREATE PROCEDURE pr_SELECT_SupplierGroupDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT g.SupplierGroupId, g.SupplierGroup AS SupplierGroupName, g.UpdatedDate, g.UpdatedBy, NULL AS UpdatedByName,
         (SELECT COUNT(*) FROM tblSupplier s WHERE s.SupplierGroupId = g.SupplierGroupId AND COALESCE(s.IsDeleted, 0) = 0) AS SupplierCount,
         g.GlobalId, g.OrganizationId
  FROM tblSupplierGroup g WHERE g.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_PurchaseOrderDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT v.*, 1 AS RowNumber FROM vwPurchaseOrder v WHERE v.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_PurchaseOrderAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT v.*, ROW_NUMBER() OVER (ORDER BY v.PurchaseOrderDate DESC, v.PurchaseOrderId DESC) AS RowNumber
  FROM vwPurchaseOrder v WHERE v.OrganizationId = pOrganizationId AND COALESCE(v.IsDeleted, 0) = 0
  ORDER BY RowNumber;
END //

CREATE PROCEDURE pr_SELECT_PurchaseOrderAllBySupplierId(IN pSupplierId BIGINT)
BEGIN
  SELECT v.*, ROW_NUMBER() OVER (ORDER BY v.PurchaseOrderDate DESC, v.PurchaseOrderId DESC) AS RowNumber
  FROM vwPurchaseOrder v WHERE v.SupplierId = pSupplierId AND COALESCE(v.IsDeleted, 0) = 0
  ORDER BY RowNumber;
END //

-- Purchase orders holding at least one (not deleted) line of the item.
CREATE PROCEDURE pr_SELECT_PurchaseOrderAllByItemId(IN pItemId BIGINT)
BEGIN
  SELECT v.*, ROW_NUMBER() OVER (ORDER BY v.PurchaseOrderDate DESC, v.PurchaseOrderId DESC) AS RowNumber
  FROM vwPurchaseOrder v
  WHERE COALESCE(v.IsDeleted, 0) = 0
    AND EXISTS (SELECT 1 FROM tblPurchaseOrderItem i WHERE i.PurchaseOrderId = v.PurchaseOrderId
                AND i.ItemId = pItemId AND COALESCE(i.IsDeleted, 0) = 0)
  ORDER BY RowNumber;
END //

CREATE PROCEDURE pr_SELECT_PurchaseOrderAllByProjectId(IN pProjectId BIGINT)
BEGIN
  SELECT v.*, ROW_NUMBER() OVER (ORDER BY v.PurchaseOrderDate DESC, v.PurchaseOrderId DESC) AS RowNumber
  FROM vwPurchaseOrder v WHERE v.ProjectId = pProjectId AND COALESCE(v.IsDeleted, 0) = 0
  ORDER BY RowNumber;
END //

CREATE PROCEDURE pr_SELECT_PurchaseOrderItemAllByPurchaseOrderId(IN pPurchaseOrderId BIGINT)
BEGIN
  SELECT pi.PurchaseOrderItemId, pi.CreatedBy, pi.CreatedDate, pi.UpdatedBy, pi.UpdatedDate, pi.PurchaseOrderId,
         pi.ItemId, i.Name AS ItemName, i.Code AS ItemCode, i.Sku AS ItemSku, pi.Quantity, pi.UnitPrice, pi.ItemNote,
         COALESCE(pi.Quantity, 0) * COALESCE(pi.UnitPrice, 0) AS ItemTotal, pi.GlobalId, i.GlobalId AS ProductGlobalId,
         i.Name AS ProductName, i.ProfilePhoto AS ProfilePhotoUrl, i.ProfilePhoto AS ProfilePhotoUrlM, i.ProfilePhoto AS ProfilePhotoUrlS,
         pi.OrganizationId, pi.QuantityReceived, pi.UnitPriceSell
  FROM tblPurchaseOrderItem pi
  LEFT JOIN tblItem i ON i.ItemId = pi.ItemId
  WHERE pi.PurchaseOrderId = pPurchaseOrderId AND COALESCE(pi.IsDeleted, 0) = 0
  ORDER BY pi.PurchaseOrderItemId;
END //

CREATE PROCEDURE pr_SELECT_PurchaseOrderItemAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT pi.PurchaseOrderItemId, pi.CreatedBy, pi.CreatedDate, pi.UpdatedBy, pi.UpdatedDate, pi.PurchaseOrderId,
         pi.ItemId, i.Name AS ItemName, i.Code AS ItemCode, i.Sku AS ItemSku, pi.Quantity, pi.UnitPrice, pi.ItemNote,
         COALESCE(pi.Quantity, 0) * COALESCE(pi.UnitPrice, 0) AS ItemTotal, pi.GlobalId, i.GlobalId AS ProductGlobalId,
         i.Name AS ProductName, i.ProfilePhoto AS ProfilePhotoUrl, i.ProfilePhoto AS ProfilePhotoUrlM, i.ProfilePhoto AS ProfilePhotoUrlS,
         pi.OrganizationId, pi.QuantityReceived, pi.UnitPriceSell
  FROM tblPurchaseOrderItem pi
  JOIN tblPurchaseOrder po ON po.PurchaseOrderId = pi.PurchaseOrderId
  LEFT JOIN tblItem i ON i.ItemId = pi.ItemId
  WHERE pi.OrganizationId = pOrganizationId AND COALESCE(pi.IsDeleted, 0) = 0 AND COALESCE(po.IsDeleted, 0) = 0
  ORDER BY pi.PurchaseOrderId, pi.PurchaseOrderItemId;
END //

CREATE PROCEDURE pr_SELECT_PurchaseOrderReceiptAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwPurchaseOrderReceipt WHERE OrganizationId = pOrganizationId
  ORDER BY PurchaseOrderDate DESC, FileId DESC;
END //

-- Receipts of the purchase orders dated in the year.
CREATE PROCEDURE pr_SELECT_PurchaseOrderReceiptAllByOrgIdYear(IN pOrganizationId BIGINT, IN pYear INT)
BEGIN
  SELECT * FROM vwPurchaseOrderReceipt WHERE OrganizationId = pOrganizationId AND YEAR(PurchaseOrderDate) = pYear
  ORDER BY PurchaseOrderDate DESC, FileId DESC;
END //

CREATE PROCEDURE pr_SELECT_PurchaseOrderStatusAll()
BEGIN
  SELECT PurchaseOrderStatusId, PurchaseOrderStatus AS PurchaseOrderStatusName FROM tblPurchaseOrderStatus
  ORDER BY WorkflowStep, PurchaseOrderStatusId;
END //

CREATE PROCEDURE pr_SELECT_PurchaseListAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT pl.PurchaseListId, pl.UpdatedDate, pl.UpdatedBy, NULL AS UpdatedByName, pl.ItemId, pl.Quantity, pl.GlobalId,
         i.Name, i.Code, i.Sku, i.PricePerUnitSale, i.PricePerUnitPurchase, i.GlobalId AS ItemGlobalId, i.InventoryCount,
         i.SupplierId, s.Name AS SupplierName, i.ProfilePhoto AS ProfilePhotoUrl, i.ProfilePhoto AS ProfilePhotoUrlM, i.ProfilePhoto AS ProfilePhotoUrlS
  FROM tblPurchaseList pl
  LEFT JOIN tblItem i ON i.ItemId = pl.ItemId
  LEFT JOIN tblSupplier s ON s.SupplierId = i.SupplierId
  WHERE pl.OrganizationId = pOrganizationId AND COALESCE(pl.IsDeleted, 0) = 0
  ORDER BY i.Name, pl.PurchaseListId;
END //

-- The supplier's purchase order lines, newest order first: what each item cost.
CREATE PROCEDURE pr_REPORT_CostHistory(IN pSupplierGlobalId VARCHAR(64))
BEGIN
  SELECT pi.GlobalId, po.PurchaseOrderId, po.PurchaseOrderNumber, po.PurchaseOrderDate, s.Name AS SupplierName,
         pi.Quantity, pi.UnitPrice AS UnitCost
  FROM tblPurchaseOrderItem pi
  JOIN tblPurchaseOrder po ON po.PurchaseOrderId = pi.PurchaseOrderId
  JOIN tblSupplier s ON s.SupplierId = po.SupplierId
  WHERE s.GlobalId = pSupplierGlobalId AND COALESCE(pi.IsDeleted, 0) = 0 AND COALESCE(po.IsDeleted, 0) = 0
  ORDER BY po.PurchaseOrderDate DESC, po.PurchaseOrderId DESC, pi.PurchaseOrderItemId;
END //

CREATE PROCEDURE pr_SELECT_ProjectAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwProject WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0 ORDER BY Name, ProjectId;
END //

CREATE PROCEDURE pr_SELECT_ProjectDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwProject WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_ProjectStakeholderAllByProjectId(IN pProjectId BIGINT)
BEGIN
  SELECT * FROM vwProjectStakeholder WHERE ProjectId = pProjectId AND COALESCE(IsDeleted, 0) = 0 ORDER BY ProjectStakeholderId;
END //

CREATE PROCEDURE pr_SELECT_ProjectStakeholderDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwProjectStakeholder WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_TaskAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT TaskId, Name, Description, OrganizationId, TaskStatusId, NULL AS TaskStatus, GlobalId, CreatedBy, CreatedDate,
         UpdatedBy, UpdatedDate, SortOrder, IsArchived
  FROM tblTask WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0 ORDER BY SortOrder, TaskId;
END //

CREATE PROCEDURE pr_SELECT_ActivityDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwActivity WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_ActivityAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwActivity WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY StartDateTime DESC, ActivityId DESC;
END //

CREATE PROCEDURE pr_SELECT_ActivityAllByCustomerId(IN pCustomerId BIGINT)
BEGIN
  SELECT * FROM vwActivity WHERE CustomerId = pCustomerId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY StartDateTime DESC, ActivityId DESC;
END //

CREATE PROCEDURE pr_SELECT_ActivityAllBySupplierId(IN pSupplierId BIGINT)
BEGIN
  SELECT * FROM vwActivity WHERE SupplierId = pSupplierId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY StartDateTime DESC, ActivityId DESC;
END //

-- An employee's activities are those assigned to them.
CREATE PROCEDURE pr_SELECT_ActivityAllByEmployeeId(IN pEmployeeId BIGINT)
BEGIN
  SELECT * FROM vwActivity WHERE AssignedTo = pEmployeeId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY StartDateTime DESC, ActivityId DESC;
END //

CREATE PROCEDURE pr_SELECT_ActivityAllByProjectId(IN pProjectId BIGINT)
BEGIN
  SELECT * FROM vwActivity WHERE ProjectId = pProjectId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY StartDateTime DESC, ActivityId DESC;
END //

CREATE PROCEDURE pr_SELECT_ActivityTypeAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT t.ActivityTypeId, t.ActivityType AS ActivityTypeName, t.UpdatedDate, t.UpdatedBy, NULL AS UpdatedByName,
         t.CreatedBy, t.CreatedDate, t.GlobalId,
         (SELECT COUNT(*) FROM tblActivity a WHERE a.ActivityTypeId = t.ActivityTypeId AND COALESCE(a.IsDeleted, 0) = 0) AS ActivityCount,
         t.OrganizationId
  FROM tblActivityType t
  WHERE t.OrganizationId = pOrganizationId AND COALESCE(t.IsDeleted, 0) = 0 ORDER BY t.ActivityType, t.ActivityTypeId;
END //

CREATE PROCEDURE pr_SELECT_ActivityTypeDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT t.ActivityTypeId, t.ActivityType AS ActivityTypeName, t.UpdatedDate, t.UpdatedBy, NULL AS UpdatedByName,
         t.CreatedBy, t.CreatedDate, t.GlobalId,
         (SELECT COUNT(*) FROM tblActivity a WHERE a.ActivityTypeId = t.ActivityTypeId AND COALESCE(a.IsDeleted, 0) = 0) AS ActivityCount,
         t.OrganizationId
  FROM tblActivityType t WHERE t.GlobalId = pGlobalId;
END //

DELIMITER ;
