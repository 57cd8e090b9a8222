-- Tables the procedures read that have no row class, and the reference rows whose ids the code
-- names.

CREATE TABLE tblAlert (
  AlertId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  AlertCategory LONGTEXT NULL,
  AlertMessage LONGTEXT NULL,
  GlobalId VARCHAR(64) NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblLabelType (
  LabelTypeId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LabelType LONGTEXT NULL,
  IsActive TINYINT(1) NULL
);

CREATE TABLE tblOrderType (
  OrderTypeId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrderType LONGTEXT NULL
);

CREATE TABLE tblPaymentMethod (
  PaymentMethodId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PaymentMethod LONGTEXT NULL,
  SortOrder INT NULL
);

-- Enums.ObjectType and FileDM name these ids.
INSERT INTO tblObjectType (ObjectTypeId, ObjectType, IsForPhoto, IsForFile) VALUES
  (1, 'Item', 1, 1), (2, 'Supplier', 0, 1), (3, 'Customer', 0, 1), (4, 'ProductCategory', 1, 0),
  (5, 'Store', 1, 0), (6, 'Purchase Order', 0, 1);

-- OrderStatusDM lists 1, 2, 4 and 5 (the POS list leaves 1 out).
INSERT INTO tblOrderStatus (OrderStatusId, OrderStatus, WorkflowStep) VALUES
  (1, 'Parked', 1), (2, 'Completed', 2), (3, 'Voided', 3), (4, 'Fulfilled', 4), (5, 'Delivered', 5);

-- PurchaseOrderDM and ExpenseDM set 1 (no date), 3 (submitted) and 4 (received or paid).
INSERT INTO tblPurchaseOrderStatus (PurchaseOrderStatusId, PurchaseOrderStatus, WorkflowStep) VALUES
  (1, 'Draft', 1), (2, 'Approved', 2), (3, 'Submitted', 3), (4, 'Received', 4);

-- FileDM gives a purchase-order attachment file type 5.
INSERT INTO tblFileType (FileTypeId, FileType) VALUES (5, 'Purchase Attachment');

INSERT INTO tblPaymentMethod (PaymentMethodId, PaymentMethod, SortOrder) VALUES
  (1, 'Cash', 1), (2, 'Check', 2), (3, 'Credit Card', 3), (4, 'Debit Card', 4), (5, 'Gift Card', 5);

INSERT INTO tblOrderType (OrderTypeId, OrderType) VALUES (1, 'In Store'), (2, 'Online');

INSERT INTO tblItemStatus (ItemStatusId, ItemStatus) VALUES (1, 'Active'), (2, 'Inactive');
