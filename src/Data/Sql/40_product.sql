-- Job 6: products and inventory.

-- An Item as the product lists and detail read it: the row with its supplier, product type, brand
-- and status joined in.
CREATE VIEW vwItem AS
SELECT NULL AS InventoryAdjustmentReason, 0 AS NewInventoryCount, i.ItemId, i.Name, i.Sku, i.SupplierId,
       s.Name AS Supplier, i.ItemProductTypeId AS ProductTypeId, pt.ProductType, i.UpdatedDate, i.UpdatedBy,
       NULL AS UpdatedByName, i.GlobalId, i.ItemBrandId AS BrandId, b.Brand, i.PricePerUnitSale,
       i.PricePerUnitPurchase, i.Code, i.InventoryCount, i.IsInventory, i.ItemStatusId, st.ItemStatus,
       i.Description, i.Tags, i.TagIds, i.ProfilePhoto AS ProfilePhotoUrl, i.ProfilePhoto AS ProfilePhotoUrlM,
       i.ProfilePhoto AS ProfilePhotoUrlS, CONCAT(COALESCE(i.Name, ''), ' - ', COALESCE(i.Sku, '')) AS NameWithSku,
       i.ReorderCount, i.Author, i.Isbn, i.Isbn13, COALESCE(i.IsStoreDisplay, 0) AS IsStoreDisplay,
       COALESCE(i.SortOrder, 0) AS SortOrder, COALESCE(i.IsFeatured, 0) AS IsFeatured, i.Name AS SearchName,
       i.SearchKeyword, i.OrganizationId, i.CreatedBy, 0 AS IsQuoteItem,
       CONCAT(COALESCE(i.Name, ''), ' - ', COALESCE(i.Sku, '')) AS AutoCompleteText,
       NULL AS ItemParentChildGlobalId, pt.GlobalId AS ProductTypeGlobalId, i.IsDeleted
FROM tblItem i
LEFT JOIN tblSupplier s ON s.SupplierId = i.SupplierId
LEFT JOIN tblItemProductType pt ON pt.ItemProductTypeId = i.ItemProductTypeId
LEFT JOIN tblItemBrand b ON b.ItemBrandId = i.ItemBrandId
LEFT JOIN tblItemStatus st ON st.ItemStatusId = i.ItemStatusId;

-- An ItemProductType (a product category) with its parent's name and its product and child counts.
CREATE VIEW vwItemProductType AS
SELECT c.ItemProductTypeId AS CategoryId, c.ProductType AS CategoryName,
       (SELECT COUNT(*) FROM tblItem i WHERE i.ItemProductTypeId = c.ItemProductTypeId AND COALESCE(i.IsDeleted, 0) = 0) AS ProductCount,
       c.UpdatedDate, c.UpdatedBy, NULL AS UpdatedByName, c.GlobalId, COALESCE(c.IsStoreDisplay, 0) AS IsStoreDisplay,
       COALESCE(c.SortOrder, 0) AS SortOrder, c.OrganizationId, c.CreatedBy, c.Description,
       c.DefaultPhoto AS DefaultPhotoUrl, c.DefaultPhoto AS DefaultPhotoUrlM, c.DefaultPhoto AS DefaultPhotoUrlS,
       COALESCE(c.IsTopLevel, 0) AS IsTopLevel, c.ParentId, p.ProductType AS ParentName, c.Code,
       CASE WHEN p.ItemProductTypeId IS NULL THEN c.ProductType ELSE CONCAT(p.ProductType, ' > ', c.ProductType) END AS FullName,
       p.SortOrder AS ParentSortOrder, p.GlobalId AS ParentGlobalId,
       (SELECT COUNT(*) FROM tblItemProductType k WHERE k.ParentId = c.ItemProductTypeId AND COALESCE(k.IsDeleted, 0) = 0) AS ChildCount,
       c.IsDeleted
FROM tblItemProductType c
LEFT JOIN tblItemProductType p ON p.ItemProductTypeId = c.ParentId;

DELIMITER //

CREATE PROCEDURE pr_SELECT_ItemAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwItem
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY Name, ItemId;
END //

CREATE PROCEDURE pr_SELECT_ItemAllByTagId(IN pTagId BIGINT)
BEGIN
  SELECT * FROM vwItem
  WHERE ItemId IN (SELECT ti.ItemId FROM tblItemTagItem ti WHERE ti.ItemTagId = pTagId)
    AND COALESCE(IsDeleted, 0) = 0
  ORDER BY Name, ItemId;
END //

-- The point of sale offers the active products (status 1, or no status set).
CREATE PROCEDURE pr_SELECT_ItemAllForPOSByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwItem
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0 AND COALESCE(ItemStatusId, 1) = 1
  ORDER BY Name, ItemId;
END //

CREATE PROCEDURE pr_SELECT_ItemDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwItem WHERE GlobalId = pGlobalId;
END //

-- Stock history of one item, newest first, with the order or return order that moved it.
CREATE PROCEDURE pr_SELECT_ItemInventoryAllByItemId(IN pItemId BIGINT)
BEGIN
  SELECT v.ItemInventoryId, v.Quantity, v.Note, v.CreatedDate, NULL AS CreatedByName, v.CreatedBy,
         v.PreviousCount, v.NewCount, v.OrderId, o.OrderNumber, o.GlobalId AS OrderGlobalId,
         v.ReturnOrderId, r.OrderNumber AS ReturnOrderNumber, r.GlobalId AS ReturnOrderGlobalId
  FROM tblItemInventory v
  LEFT JOIN tblOrder o ON o.OrderId = v.OrderId
  LEFT JOIN tblReturnOrder r ON r.ReturnOrderId = v.ReturnOrderId
  WHERE v.ItemId = pItemId AND COALESCE(v.IsDeleted, 0) = 0
  ORDER BY v.ItemInventoryId DESC;
END //

-- Children of an item are the links where it is the parent, and parents those where it is the child.
CREATE PROCEDURE pr_SELECT_ItemChildAllByItemId(IN pItemId BIGINT)
BEGIN
  SELECT ParentItemId AS ParentProductId, ChildItemId AS ChildProductId, ItemParentChildId AS ProductParentChildId,
         GlobalId AS ProductParentChildGlobalId, OrganizationId, UpdatedDate, UpdatedBy
  FROM tblItemParentChild
  WHERE ParentItemId = pItemId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY ItemParentChildId;
END //

CREATE PROCEDURE pr_SELECT_ItemParentAllByItemId(IN pItemId BIGINT)
BEGIN
  SELECT ParentItemId AS ParentProductId, ChildItemId AS ChildProductId, ItemParentChildId AS ProductParentChildId,
         GlobalId AS ProductParentChildGlobalId, OrganizationId, UpdatedDate, UpdatedBy
  FROM tblItemParentChild
  WHERE ChildItemId = pItemId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY ItemParentChildId;
END //

CREATE PROCEDURE pr_SELECT_ItemBrandAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT b.ItemBrandId, b.Brand,
         (SELECT COUNT(*) FROM tblItem i WHERE i.ItemBrandId = b.ItemBrandId AND COALESCE(i.IsDeleted, 0) = 0) AS ProductCount,
         b.UpdatedDate, b.UpdatedBy, NULL AS UpdatedByName, b.GlobalId, b.Description, b.OrganizationId,
         b.CreatedBy, b.CreatedDate
  FROM tblItemBrand b
  WHERE b.OrganizationId = pOrganizationId AND COALESCE(b.IsDeleted, 0) = 0
  ORDER BY b.Brand, b.ItemBrandId;
END //

CREATE PROCEDURE pr_SELECT_ItemBrandDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT b.ItemBrandId, b.Brand,
         (SELECT COUNT(*) FROM tblItem i WHERE i.ItemBrandId = b.ItemBrandId AND COALESCE(i.IsDeleted, 0) = 0) AS ProductCount,
         b.UpdatedDate, b.UpdatedBy, NULL AS UpdatedByName, b.GlobalId, b.Description, b.OrganizationId,
         b.CreatedBy, b.CreatedDate
  FROM tblItemBrand b
  WHERE b.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_ItemProductTypeAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwItemProductType WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY SortOrder, CategoryName, CategoryId;
END //

CREATE PROCEDURE pr_SELECT_ItemProductTypeDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwItemProductType WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_ItemStatusAll()
BEGIN
  SELECT ItemStatusId, ItemStatus AS ItemStatusName FROM tblItemStatus ORDER BY ItemStatusId;
END //

CREATE PROCEDURE pr_SELECT_ItemTagAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT t.ItemTagId, t.Tag,
         (SELECT COUNT(*) FROM tblItemTagItem ti JOIN tblItem i ON i.ItemId = ti.ItemId
          WHERE ti.ItemTagId = t.ItemTagId AND COALESCE(i.IsDeleted, 0) = 0) AS ProductCount,
         t.UpdatedDate, t.UpdatedBy, NULL AS UpdatedByName, t.GlobalId, t.OrganizationId, t.CreatedBy, t.CreatedDate
  FROM tblItemTag t
  WHERE t.OrganizationId = pOrganizationId AND COALESCE(t.IsDeleted, 0) = 0
  ORDER BY t.Tag, t.ItemTagId;
END //

-- One row per tag that is linked to a product, keyed by the tag, counting its products.
CREATE PROCEDURE pr_SELECT_ItemTagItemAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT t.ItemTagId, t.Tag, COUNT(*) AS ProductCount, t.UpdatedDate, t.UpdatedBy, NULL AS UpdatedByName,
         t.GlobalId, t.OrganizationId, t.CreatedBy, t.CreatedDate
  FROM tblItemTag t
  JOIN tblItemTagItem ti ON ti.ItemTagId = t.ItemTagId
  JOIN tblItem i ON i.ItemId = ti.ItemId
  WHERE t.OrganizationId = pOrganizationId AND COALESCE(t.IsDeleted, 0) = 0 AND COALESCE(i.IsDeleted, 0) = 0
  GROUP BY t.ItemTagId, t.Tag, t.UpdatedDate, t.UpdatedBy, t.GlobalId, t.OrganizationId, t.CreatedBy, t.CreatedDate
  ORDER BY t.Tag, t.ItemTagId;
END //

-- The tags linked to one item; the dates and author are those of the link.
CREATE PROCEDURE pr_SELECT_ItemTagItemAllByItemId(IN pItemId BIGINT)
BEGIN
  SELECT t.ItemTagId, t.Tag, NULL AS ProductCount, ti.UpdatedDate, ti.UpdatedBy, NULL AS UpdatedByName,
         t.GlobalId, ti.OrganizationId, ti.CreatedBy, ti.CreatedDate
  FROM tblItemTagItem ti
  JOIN tblItemTag t ON t.ItemTagId = ti.ItemTagId
  WHERE ti.ItemId = pItemId AND COALESCE(t.IsDeleted, 0) = 0
  ORDER BY t.Tag, t.ItemTagId;
END //

CREATE PROCEDURE pr_SELECT_ItemTagDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT t.ItemTagId, t.Tag,
         (SELECT COUNT(*) FROM tblItemTagItem ti JOIN tblItem i ON i.ItemId = ti.ItemId
          WHERE ti.ItemTagId = t.ItemTagId AND COALESCE(i.IsDeleted, 0) = 0) AS ProductCount,
         t.UpdatedDate, t.UpdatedBy, NULL AS UpdatedByName, t.GlobalId, t.OrganizationId, t.CreatedBy, t.CreatedDate
  FROM tblItemTag t
  WHERE t.GlobalId = pGlobalId;
END //

-- Rewrites the item's Tags (names) and TagIds from its links to live tags. Returns no row.
CREATE PROCEDURE pr_SCRIPT_FillTagsByItemId(IN pItemId BIGINT)
BEGIN
  UPDATE tblItem SET
    Tags = COALESCE((SELECT GROUP_CONCAT(t.Tag ORDER BY t.Tag, t.ItemTagId SEPARATOR ', ')
                     FROM tblItemTagItem ti JOIN tblItemTag t ON t.ItemTagId = ti.ItemTagId
                     WHERE ti.ItemId = pItemId AND COALESCE(t.IsDeleted, 0) = 0), ''),
    TagIds = COALESCE((SELECT GROUP_CONCAT(t.ItemTagId ORDER BY t.Tag, t.ItemTagId SEPARATOR ',')
                       FROM tblItemTagItem ti JOIN tblItemTag t ON t.ItemTagId = ti.ItemTagId
                       WHERE ti.ItemId = pItemId AND COALESCE(t.IsDeleted, 0) = 0), '')
  WHERE ItemId = pItemId;
  SELECT t.ItemTagId, t.Tag, NULL AS ProductCount, t.UpdatedDate, t.UpdatedBy, NULL AS UpdatedByName,
         t.GlobalId, t.OrganizationId, t.CreatedBy, t.CreatedDate
  FROM tblItemTag t WHERE 1 = 0;
END //

CREATE PROCEDURE pr_SELECT_LabelQueueAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT q.LabelQueueId, q.ItemId, i.Name AS ProductName, i.Sku, q.Quantity, q.UpdatedBy, NULL AS UpdatedByName,
         q.UpdatedDate, q.GlobalId, q.OrganizationId
  FROM tblLabelQueue q
  LEFT JOIN tblItem i ON i.ItemId = q.ItemId
  WHERE q.OrganizationId = pOrganizationId AND COALESCE(q.IsDeleted, 0) = 0
  ORDER BY q.LabelQueueId;
END //

-- Distinct search texts of the organization's products: SKU gives the product numbers, any other
-- result type the product names; STORE only those of the products shown in the store.
CREATE PROCEDURE pr_SELECT_ProductSearchTextList(IN pOrganizationId BIGINT, IN pResultType VARCHAR(50))
BEGIN
  SELECT DISTINCT CASE WHEN UPPER(pResultType) = 'SKU' THEN Sku ELSE Name END AS SearchTextName
  FROM tblItem
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
    AND (IsStoreDisplay = 1 OR COALESCE(UPPER(pResultType), '') <> 'STORE')
    AND COALESCE(CASE WHEN UPPER(pResultType) = 'SKU' THEN Sku ELSE Name END, '') <> ''
  ORDER BY SearchTextName;
END //

-- Tracked products with their count, unit cost and the value of the stock on hand.
CREATE PROCEDURE pr_REPORT_Inventory(IN pOrganizationId BIGINT)
BEGIN
  SELECT ItemId, Name, Sku, COALESCE(InventoryCount, 0) AS InventoryCount, PricePerUnitPurchase AS Cost,
         COALESCE(InventoryCount, 0) * COALESCE(PricePerUnitPurchase, 0) AS InventoryValue
  FROM tblItem
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0 AND IsInventory = 1
  ORDER BY Name, ItemId;
END //

DELIMITER ;
