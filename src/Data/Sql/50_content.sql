-- Job 7: photos, photo groups and tags, files and file types, pages and page categories, object types,
-- and the owners' default photos.

-- A Photo as the photo lists read it.
CREATE VIEW vwPhoto AS
SELECT p.PhotoId, p.Filename, p.OriginalFilename, p.ContentType, p.Width, p.Height, p.Size, p.OriginalWidth,
       p.OriginalHeight, p.OriginalSize, p.Title, p.Description, p.GroupTitle, p.GroupTitle2, p.ObjectTypeId,
       p.PhotoGroupId, p.ItemId, p.ProductCategoryId, p.StoreId, p.UpdatedBy, NULL AS UpdatedByName, p.UpdatedDate,
       p.GlobalId, p.OrganizationId, p.IsDeleted
FROM tblPhoto p;

-- A PhotoTag with the count of the live photos it tags.
CREATE VIEW vwPhotoTag AS
SELECT t.PhotoTagId, t.Tag, (SELECT COUNT(*) FROM tblPhotoTagItem ti JOIN tblPhoto p ON p.PhotoId = ti.PhotoId
        WHERE ti.PhotoTagId = t.PhotoTagId AND COALESCE(p.IsDeleted, 0) = 0) AS PhotoCount,
       t.UpdatedDate, t.UpdatedBy, NULL AS UpdatedByName, t.GlobalId, t.OrganizationId, t.IsDeleted
FROM tblPhotoTag t;

-- A File with its object type and file type names.
CREATE VIEW vwFile AS
SELECT f.FileId, f.PurchaseOrderId, f.ActivityId, f.CustomerId, f.EmployeeId, f.OrganizationId, f.Filename,
       f.OriginalFilename, f.ContentType, f.Size, f.GlobalId, f.ObjectTypeId, o.ObjectType, NULL AS CreatedByName,
       f.CreatedDate, NULL AS UpdatedByName, f.UpdatedBy, f.UpdatedDate, CAST(CEILING(f.Size / 1024) AS SIGNED) AS SizeKb,
       NULL AS FileUrl, f.Title, f.SupplierId, ft.FileType, f.FileTypeId, f.ProductId, f.ProjectId, f.OrderId, f.IsDeleted
FROM tblFile f
LEFT JOIN tblObjectType o ON o.ObjectTypeId = f.ObjectTypeId
LEFT JOIN tblFileType ft ON ft.FileTypeId = f.FileTypeId;

DELIMITER //

CREATE PROCEDURE pr_SELECT_PhotoDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwPhoto p WHERE p.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_PhotoAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwPhoto p WHERE p.OrganizationId = pOrganizationId AND COALESCE(p.IsDeleted, 0) = 0
  ORDER BY p.PhotoId;
END //

CREATE PROCEDURE pr_SELECT_PhotoAllByOrgIdTagName(IN pOrganizationId BIGINT, IN pTagName VARCHAR(255))
BEGIN
  SELECT * FROM vwPhoto p WHERE p.OrganizationId = pOrganizationId AND COALESCE(p.IsDeleted, 0) = 0
    AND EXISTS (SELECT 1 FROM tblPhotoTagItem ti JOIN tblPhotoTag t ON t.PhotoTagId = ti.PhotoTagId
                WHERE ti.PhotoId = p.PhotoId AND t.Tag = pTagName AND COALESCE(t.IsDeleted, 0) = 0)
  ORDER BY p.PhotoId;
END //

CREATE PROCEDURE pr_SELECT_PhotoAllByOrgIdObjectTypeId(IN pOrganizationId BIGINT, IN pObjectTypeId BIGINT)
BEGIN
  SELECT * FROM vwPhoto p
  WHERE p.OrganizationId = pOrganizationId AND p.ObjectTypeId = pObjectTypeId AND COALESCE(p.IsDeleted, 0) = 0
  ORDER BY p.PhotoId;
END //

CREATE PROCEDURE pr_SELECT_PhotoAllByOrgIdCategoryId(IN pOrganizationId BIGINT, IN pCategoryId BIGINT)
BEGIN
  SELECT * FROM vwPhoto p
  WHERE p.OrganizationId = pOrganizationId AND p.PhotoGroupId = pCategoryId AND COALESCE(p.IsDeleted, 0) = 0
  ORDER BY p.PhotoId;
END //

CREATE PROCEDURE pr_SELECT_PhotoAllByProductId(IN pProductId BIGINT)
BEGIN
  SELECT * FROM vwPhoto p WHERE p.ItemId = pProductId AND COALESCE(p.IsDeleted, 0) = 0
  ORDER BY p.PhotoId;
END //

CREATE PROCEDURE pr_SELECT_PhotoAllByProductCategoryId(IN pProductCategoryId BIGINT)
BEGIN
  SELECT * FROM vwPhoto p WHERE p.ProductCategoryId = pProductCategoryId AND COALESCE(p.IsDeleted, 0) = 0
  ORDER BY p.PhotoId;
END //

CREATE PROCEDURE pr_SELECT_PhotoAllByStoreId(IN pStoreId BIGINT)
BEGIN
  SELECT * FROM vwPhoto p WHERE p.StoreId = pStoreId AND COALESCE(p.IsDeleted, 0) = 0
  ORDER BY p.PhotoId;
END //

CREATE PROCEDURE pr_SCRIPT_FillTagsByPhotoId(IN pPhotoId BIGINT)
BEGIN
  UPDATE tblPhoto
  SET Tags = (SELECT GROUP_CONCAT(t.Tag ORDER BY t.Tag SEPARATOR ', ') FROM tblPhotoTagItem ti
              JOIN tblPhotoTag t ON t.PhotoTagId = ti.PhotoTagId
              WHERE ti.PhotoId = pPhotoId AND COALESCE(t.IsDeleted, 0) = 0),
      TagIds = (SELECT GROUP_CONCAT(t.PhotoTagId ORDER BY t.Tag SEPARATOR ',') FROM tblPhotoTagItem ti
                JOIN tblPhotoTag t ON t.PhotoTagId = ti.PhotoTagId
                WHERE ti.PhotoId = pPhotoId AND COALESCE(t.IsDeleted, 0) = 0)
  WHERE PhotoId = pPhotoId;
  SELECT * FROM vwPhoto p WHERE p.PhotoId = pPhotoId;
END //

CREATE PROCEDURE pr_SELECT_PhotoGroupAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT g.PhotoGroupId, g.PhotoGroup AS PhotoGroupName, g.UpdatedDate, g.UpdatedBy, NULL AS UpdatedByName,
         (SELECT COUNT(*) FROM tblPhoto p WHERE p.PhotoGroupId = g.PhotoGroupId AND COALESCE(p.IsDeleted, 0) = 0) AS PhotoCount,
         g.GlobalId, g.OrganizationId
  FROM tblPhotoGroup g
  WHERE g.OrganizationId = pOrganizationId AND COALESCE(g.IsDeleted, 0) = 0
  ORDER BY g.PhotoGroup;
END //

CREATE PROCEDURE pr_SELECT_PhotoGroupDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT g.PhotoGroupId, g.PhotoGroup AS PhotoGroupName, g.UpdatedDate, g.UpdatedBy, NULL AS UpdatedByName,
         (SELECT COUNT(*) FROM tblPhoto p WHERE p.PhotoGroupId = g.PhotoGroupId AND COALESCE(p.IsDeleted, 0) = 0) AS PhotoCount,
         g.GlobalId, g.OrganizationId
  FROM tblPhotoGroup g
  WHERE g.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_PhotoTagAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwPhotoTag t WHERE t.OrganizationId = pOrganizationId AND COALESCE(t.IsDeleted, 0) = 0
  ORDER BY t.Tag;
END //

CREATE PROCEDURE pr_SELECT_PhotoTagDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwPhotoTag t WHERE t.GlobalId = pGlobalId;
END //

-- Read as PhotoTag rows, keyed by PhotoTagId: one row per tag of the organization that is linked to a photo.

CREATE PROCEDURE pr_SELECT_PhotoTagItemAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwPhotoTag t WHERE t.OrganizationId = pOrganizationId AND COALESCE(t.IsDeleted, 0) = 0
    AND EXISTS (SELECT 1 FROM tblPhotoTagItem ti JOIN tblPhoto p ON p.PhotoId = ti.PhotoId
                WHERE ti.PhotoTagId = t.PhotoTagId AND COALESCE(p.IsDeleted, 0) = 0)
  ORDER BY t.Tag;
END //

CREATE PROCEDURE pr_SELECT_PhotoTagItemAllByPhotoId(IN pPhotoId BIGINT)
BEGIN
  SELECT ti.PhotoTagItemId, ti.PhotoTagId, ti.PhotoId, t.Tag, t.GlobalId AS TagGlobalId, p.GlobalId AS PhotoGlobalId,
         ti.UpdatedDate, ti.UpdatedBy, NULL AS UpdatedByName
  FROM tblPhotoTagItem ti
  JOIN tblPhotoTag t ON t.PhotoTagId = ti.PhotoTagId
  JOIN tblPhoto p ON p.PhotoId = ti.PhotoId
  WHERE ti.PhotoId = pPhotoId AND COALESCE(t.IsDeleted, 0) = 0
  ORDER BY t.Tag;
END //

CREATE PROCEDURE pr_SELECT_FileAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwFile f WHERE f.OrganizationId = pOrganizationId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_FileAllByPurchaseOrderId(IN pPurchaseOrderId BIGINT)
BEGIN
  SELECT * FROM vwFile f WHERE f.PurchaseOrderId = pPurchaseOrderId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_FileAllByActivityId(IN pActivityId BIGINT)
BEGIN
  SELECT * FROM vwFile f WHERE f.ActivityId = pActivityId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_FileAllBySupplierId(IN pSupplierId BIGINT)
BEGIN
  SELECT * FROM vwFile f WHERE f.SupplierId = pSupplierId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_FileAllByCustomerId(IN pCustomerId BIGINT)
BEGIN
  SELECT * FROM vwFile f WHERE f.CustomerId = pCustomerId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_FileAllByEmployeeId(IN pEmployeeId BIGINT)
BEGIN
  SELECT * FROM vwFile f WHERE f.EmployeeId = pEmployeeId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_FileAllByProjectId(IN pProjectId BIGINT)
BEGIN
  SELECT * FROM vwFile f WHERE f.ProjectId = pProjectId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_FileAllByProductId(IN pProductId BIGINT)
BEGIN
  SELECT * FROM vwFile f WHERE f.ProductId = pProductId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_FileAllByOrderId(IN pOrderId BIGINT)
BEGIN
  SELECT * FROM vwFile f WHERE f.OrderId = pOrderId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_FileDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwFile f WHERE f.GlobalId = pGlobalId;
END //

-- File types with a NULL OrganizationId are system types: every organization sees them and none may change them.

CREATE PROCEDURE pr_SELECT_FileTypeAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT t.FileTypeId, t.FileType AS FileTypeName, t.UpdatedDate, t.UpdatedBy, NULL AS UpdatedByName, t.GlobalId,
         (SELECT COUNT(*) FROM tblFile f WHERE f.FileTypeId = t.FileTypeId AND f.OrganizationId = pOrganizationId
            AND COALESCE(f.IsDeleted, 0) = 0) AS FileCount,
         CASE WHEN t.OrganizationId IS NULL THEN 1 ELSE 0 END AS IsSystem, t.OrganizationId
  FROM tblFileType t
  WHERE (t.OrganizationId = pOrganizationId OR t.OrganizationId IS NULL) AND COALESCE(t.IsDeleted, 0) = 0
  ORDER BY t.FileType;
END //

CREATE PROCEDURE pr_SELECT_FileTypeDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT t.FileTypeId, t.FileType AS FileTypeName, t.UpdatedDate, t.UpdatedBy, NULL AS UpdatedByName, t.GlobalId,
         (SELECT COUNT(*) FROM tblFile f WHERE f.FileTypeId = t.FileTypeId AND f.OrganizationId = t.OrganizationId
            AND COALESCE(f.IsDeleted, 0) = 0) AS FileCount,
         CASE WHEN t.OrganizationId IS NULL THEN 1 ELSE 0 END AS IsSystem, t.OrganizationId
  FROM tblFileType t
  WHERE t.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_PageDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT p.PageId, p.Title, p.Body, p.Description, p.IsPublished, p.PageCategoryId, c.PageCategory AS PageCategoryName,
         p.UpdatedBy, NULL AS UpdatedByName, p.UpdatedDate, p.GlobalId, p.OrganizationId
  FROM tblPage p
  LEFT JOIN tblPageCategory c ON c.PageCategoryId = p.PageCategoryId
  WHERE p.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_PageAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT p.PageId, p.Title, p.Body, p.Description, p.IsPublished, p.PageCategoryId, c.PageCategory AS PageCategoryName,
         p.UpdatedBy, NULL AS UpdatedByName, p.UpdatedDate, p.GlobalId, p.OrganizationId
  FROM tblPage p
  LEFT JOIN tblPageCategory c ON c.PageCategoryId = p.PageCategoryId
  WHERE p.OrganizationId = pOrganizationId AND COALESCE(p.IsDeleted, 0) = 0
  ORDER BY p.Title;
END //

CREATE PROCEDURE pr_SELECT_PageCategoryAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT c.PageCategoryId, c.PageCategory AS PageCategoryName,
         (SELECT COUNT(*) FROM tblPage p WHERE p.PageCategoryId = c.PageCategoryId AND COALESCE(p.IsDeleted, 0) = 0) AS PageCount,
         c.UpdatedBy, NULL AS UpdatedByName, c.UpdatedDate, c.GlobalId, c.OrganizationId
  FROM tblPageCategory c
  WHERE c.OrganizationId = pOrganizationId AND COALESCE(c.IsDeleted, 0) = 0
  ORDER BY c.PageCategory;
END //

CREATE PROCEDURE pr_SELECT_PageCategoryDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT c.PageCategoryId, c.PageCategory AS PageCategoryName,
         (SELECT COUNT(*) FROM tblPage p WHERE p.PageCategoryId = c.PageCategoryId AND COALESCE(p.IsDeleted, 0) = 0) AS PageCount,
         c.UpdatedBy, NULL AS UpdatedByName, c.UpdatedDate, c.GlobalId, c.OrganizationId
  FROM tblPageCategory c
  WHERE c.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_ObjectTypeAll()
BEGIN
  SELECT ObjectTypeId, ObjectType AS ObjectTypeName FROM tblObjectType ORDER BY ObjectTypeId;
END //

-- Default photos: the owner takes the photo only while it has none.

CREATE PROCEDURE pr_UPDATE_ProductDefaultPhotoIfNone(IN pItemId BIGINT, IN pPhotoFilename TEXT)
BEGIN
  UPDATE tblItem SET ProfilePhoto = pPhotoFilename
  WHERE ItemId = pItemId AND COALESCE(ProfilePhoto, '') = '';
END //

CREATE PROCEDURE pr_UPDATE_ProductCategoryDefaultPhotoIfNone(IN pItemProductTypeId BIGINT, IN pPhotoFilename TEXT)
BEGIN
  UPDATE tblItemProductType SET DefaultPhoto = pPhotoFilename
  WHERE ItemProductTypeId = pItemProductTypeId AND COALESCE(DefaultPhoto, '') = '';
END //

CREATE PROCEDURE pr_UPDATE_StoreDefaultPhotoIfNone(IN pStoreId BIGINT, IN pPhotoFilename TEXT)
BEGIN
  UPDATE tblOrganization SET DefaultPhotoForStore = pPhotoFilename
  WHERE OrganizationId = pStoreId AND COALESCE(DefaultPhotoForStore, '') = '';
END //

DELIMITER ;
