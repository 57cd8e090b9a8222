-- Job 14: the store front. A store is an organization marked IsStore, so StoreId is its
-- OrganizationId; its address is that of the organization's default outlet.

CREATE TABLE tblStoreCategory (
  StoreCategoryId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  StoreCategory LONGTEXT NULL,
  GlobalId VARCHAR(64) NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE VIEW vwStore AS
SELECT o.OrganizationId AS StoreId, o.OrganizationId, o.Name, o.IsProductionReady, o.IsPaymentCheck,
       o.IsPaymentCreditCard, o.IsPaymentDebitCard, o.IsPaymentGiftCard, o.OrganizationTypeId,
       o.CreatedDate, o.CreatedBy, o.UpdatedDate, o.UpdatedBy, NULL AS UpdatedByName, o.GlobalId,
       o.TimeZoneCode, NULL AS TimeZoneName, o.StoreUriName, o.FacebookUrl, o.InstagramUrl,
       ou.PhysicalAddress, ou.PhysicalCity, ou.PhysicalPostalCode, ou.PhysicalStateCode,
       ou.PhysicalPhoneNumber, ou.PhysicalEmail, o.StoreDescription, o.StoreDomainName,
       (SELECT COUNT(*) FROM tblItemProductType t WHERE t.OrganizationId = o.OrganizationId
          AND t.IsStoreDisplay = 1 AND COALESCE(t.IsDeleted, 0) = 0) AS StoreProductCategoryCount,
       (SELECT COUNT(*) FROM tblItem i WHERE i.OrganizationId = o.OrganizationId
          AND i.IsStoreDisplay = 1 AND COALESCE(i.IsDeleted, 0) = 0) AS StoreProductCount,
       o.StoreCategoryId, sc.StoreCategory,
       (SELECT COUNT(*) FROM tblItem i WHERE i.OrganizationId = o.OrganizationId AND i.IsStoreDisplay = 1
          AND i.IsFeatured = 1 AND COALESCE(i.IsDeleted, 0) = 0) AS StoreIsFeaturedProductCount,
       o.StoreTransactionTypeId, NULL AS StoreTransactionType,
       ou.PhysicalMapLat, ou.PhysicalMapLng, ou.PhysicalMapZoom,
       o.DefaultPhotoForStore AS PhotoUrl, o.DefaultPhotoForStore AS PhotoUrlM, o.DefaultPhotoForStore AS PhotoUrlS,
       o.StoreIsHidePrice, o.IsDeleted
FROM tblOrganization o
LEFT JOIN tblOutlet ou ON ou.OutletId = o.DefaultOutletId
LEFT JOIN tblStoreCategory sc ON sc.StoreCategoryId = o.StoreCategoryId
WHERE o.IsStore = 1;

DELIMITER //

CREATE PROCEDURE pr_SELECT_StoreAllByActive()
BEGIN
  SELECT * FROM vwStore WHERE COALESCE(IsDeleted, 0) = 0 AND IsProductionReady = 1 ORDER BY Name;
END //

CREATE PROCEDURE pr_SELECT_StoreDetailByUriName(IN pUriName VARCHAR(255))
BEGIN
  SELECT * FROM vwStore WHERE StoreUriName = pUriName AND COALESCE(IsDeleted, 0) = 0;
END //

CREATE PROCEDURE pr_SELECT_StoreCategoryAll()
BEGIN
  SELECT sc.StoreCategoryId, sc.StoreCategory AS StoreCategoryName, sc.GlobalId,
         (SELECT COUNT(*) FROM vwStore s WHERE s.StoreCategoryId = sc.StoreCategoryId
            AND COALESCE(s.IsDeleted, 0) = 0 AND s.IsProductionReady = 1) AS StoreCount
  FROM tblStoreCategory sc WHERE COALESCE(sc.IsDeleted, 0) = 0 ORDER BY sc.StoreCategory;
END //

DELIMITER ;
