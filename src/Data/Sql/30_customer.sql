-- Job 4: customers, customer groups, parent/child links, contact methods and business cards.

-- A Customer as the customer lists and detail read it, with the name of its (live) customer group.
CREATE VIEW vwCustomer AS
SELECT c.CustomerId, c.CustomerCode, NULL AS CustomerName, c.FirstName, c.LastName, c.DisplayName, c.Company,
       c.Email, c.Phone, c.AlternativeName, c.Note, c.CustomerGroupId, g.CustomerGroup AS CustomerGroupName,
       c.CustomField1, c.CustomField2, c.CustomField3, c.CustomField4, c.CreatedDate, c.UpdatedBy,
       NULL AS UpdatedByName, c.UpdatedDate, c.GlobalId, c.OrganizationId, c.IsDeleted
FROM tblCustomer c
LEFT JOIN tblCustomerGroup g ON g.CustomerGroupId = c.CustomerGroupId AND COALESCE(g.IsDeleted, 0) = 0;

DELIMITER //

CREATE PROCEDURE pr_SELECT_CustomerAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwCustomer WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY DisplayName, CustomerId;
END //

CREATE PROCEDURE pr_SELECT_CustomerDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwCustomer WHERE GlobalId = pGlobalId;
END //

-- A customer looks like a duplicate when another live customer of the organization has the same
-- non-empty display name, email or phone (the three things the quick-add paths take).
CREATE PROCEDURE pr_SELECT_CustomerDuplicateByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwCustomer c
  WHERE c.OrganizationId = pOrganizationId AND COALESCE(c.IsDeleted, 0) = 0
    AND EXISTS (SELECT 1 FROM tblCustomer d
                WHERE d.OrganizationId = c.OrganizationId AND d.CustomerId <> c.CustomerId AND COALESCE(d.IsDeleted, 0) = 0
                  AND ((c.DisplayName <> '' AND d.DisplayName = c.DisplayName)
                    OR (c.Email <> '' AND d.Email = c.Email)
                    OR (c.Phone <> '' AND d.Phone = c.Phone)))
  ORDER BY c.DisplayName, c.CustomerId;
END //

-- Parent and child lists return Customer rows, one per customer linked by a live link.
CREATE PROCEDURE pr_SELECT_CustomerChildAllByCustomerId(IN pCustomerId BIGINT)
BEGIN
  SELECT c.* FROM tblCustomerParentChild l
  JOIN vwCustomer c ON c.CustomerId = l.ChildCustomerId
  WHERE l.CustomerParentChildId IN (SELECT MIN(f.CustomerParentChildId) FROM tblCustomerParentChild f
                                    WHERE f.ParentCustomerId = pCustomerId AND COALESCE(f.IsDeleted, 0) = 0
                                    GROUP BY f.ChildCustomerId)
    AND COALESCE(c.IsDeleted, 0) = 0
  ORDER BY c.DisplayName, c.CustomerId;
END //

CREATE PROCEDURE pr_SELECT_CustomerParentAllByCustomerId(IN pCustomerId BIGINT)
BEGIN
  SELECT c.* FROM tblCustomerParentChild l
  JOIN vwCustomer c ON c.CustomerId = l.ParentCustomerId
  WHERE l.CustomerParentChildId IN (SELECT MIN(f.CustomerParentChildId) FROM tblCustomerParentChild f
                                    WHERE f.ChildCustomerId = pCustomerId AND COALESCE(f.IsDeleted, 0) = 0
                                    GROUP BY f.ParentCustomerId)
    AND COALESCE(c.IsDeleted, 0) = 0
  ORDER BY c.DisplayName, c.CustomerId;
END //

CREATE PROCEDURE pr_SELECT_CustomerGroupAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT g.CustomerGroupId, g.CustomerGroup AS CustomerGroupName,
         (SELECT COUNT(*) FROM tblCustomer c WHERE c.CustomerGroupId = g.CustomerGroupId AND COALESCE(c.IsDeleted, 0) = 0) AS CustomerCount,
         g.UpdatedBy, NULL AS UpdatedByName, g.UpdatedDate, g.GlobalId, g.OrganizationId
  FROM tblCustomerGroup g
  WHERE g.OrganizationId = pOrganizationId AND COALESCE(g.IsDeleted, 0) = 0
  ORDER BY g.CustomerGroup, g.CustomerGroupId;
END //

CREATE PROCEDURE pr_SELECT_CustomerGroupDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT g.CustomerGroupId, g.CustomerGroup AS CustomerGroupName,
         (SELECT COUNT(*) FROM tblCustomer c WHERE c.CustomerGroupId = g.CustomerGroupId AND COALESCE(c.IsDeleted, 0) = 0) AS CustomerCount,
         g.UpdatedBy, NULL AS UpdatedByName, g.UpdatedDate, g.GlobalId, g.OrganizationId
  FROM tblCustomerGroup g
  WHERE g.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_ContactMethodAllByCustomerId(IN pCustomerId BIGINT)
BEGIN
  SELECT ContactMethodId, Label, ContactMethod AS ContactMethodName, Note, CustomerId, UpdatedBy,
         NULL AS UpdatedByName, UpdatedDate, GlobalId, OrganizationId
  FROM tblContactMethod
  WHERE CustomerId = pCustomerId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY ContactMethodId;
END //

CREATE PROCEDURE pr_SELECT_ContactMethodDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT ContactMethodId, Label, ContactMethod AS ContactMethodName, Note, CustomerId, UpdatedBy,
         NULL AS UpdatedByName, UpdatedDate, GlobalId, OrganizationId
  FROM tblContactMethod
  WHERE GlobalId = pGlobalId;
END //

-- A business card is a file row whose file type is named 'Business Card'; it may belong to a
-- customer or to a supplier (the client keeps the customers' cards).
CREATE PROCEDURE pr_SELECT_BusinessCardAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT f.FileId, f.Filename, f.OriginalFilename, f.ContentType, NULL AS FileUrl, f.Title, f.CustomerId,
         f.SupplierId, f.UpdatedBy, NULL AS UpdatedByName, f.UpdatedDate, f.GlobalId, f.OrganizationId
  FROM tblFile f
  JOIN tblFileType t ON t.FileTypeId = f.FileTypeId AND t.FileType = 'Business Card'
  WHERE f.OrganizationId = pOrganizationId AND COALESCE(f.IsDeleted, 0) = 0
  ORDER BY f.FileId;
END //

CREATE PROCEDURE pr_SELECT_BusinessCardDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT f.FileId, f.Filename, f.OriginalFilename, f.ContentType, NULL AS FileUrl, f.Title, f.CustomerId,
         f.SupplierId, f.UpdatedBy, NULL AS UpdatedByName, f.UpdatedDate, f.GlobalId, f.OrganizationId
  FROM tblFile f
  JOIN tblFileType t ON t.FileTypeId = f.FileTypeId AND t.FileType = 'Business Card'
  WHERE f.GlobalId = pGlobalId;
END //

DELIMITER ;
