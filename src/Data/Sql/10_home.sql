-- Job 2: reference lists, alerts and addresses.

-- An Address with the GlobalIds of its customer and supplier and the name of its state.
CREATE VIEW vwAddress AS
SELECT a.AddressId, a.Label, a.Attn, a.Attn2, a.Street, a.Street2, a.City, a.StateCode, a.PostalCode,
       a.CountryCode, a.CreatedBy, a.CreatedDate, a.UpdatedBy, a.UpdatedDate, a.GlobalId, a.Note,
       a.CustomerId, c.GlobalId AS CustomerGlobalId, a.SupplierId, s.GlobalId AS SupplierGlobalId,
       a.AddressTypeId, NULL AS AddressType, a.OrganizationId, a.IsShippingAddress, a.IsBillingAddress,
       (SELECT MIN(st.StateName) FROM tblISOState st WHERE st.State2Code = a.StateCode AND st.Country2Code = a.CountryCode) AS StateCodeText,
       a.IsDeleted
FROM tblAddress a
LEFT JOIN tblCustomer c ON c.CustomerId = a.CustomerId
LEFT JOIN tblSupplier s ON s.SupplierId = a.SupplierId;

DELIMITER //

CREATE PROCEDURE pr_SELECT_LabelTypeAll()
BEGIN
  SELECT LabelTypeId, LabelType AS LabelTypeName FROM tblLabelType WHERE IsActive = 1 ORDER BY LabelType;
END //

CREATE PROCEDURE pr_SELECT_AlertAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT GlobalId, AlertCategory, AlertMessage FROM tblAlert
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0 ORDER BY AlertId;
END //

CREATE PROCEDURE pr_SELECT_AddressDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwAddress WHERE GlobalId = pGlobalId;
END //

-- The lists by owner leave the other owner's GlobalId out.

CREATE PROCEDURE pr_SELECT_AddressAllByCustomerGlobalId(IN pCustomerGlobalId VARCHAR(64))
BEGIN
  SELECT AddressId, Label, Attn, Attn2, Street, Street2, City, StateCode, PostalCode, CountryCode, CreatedBy,
         CreatedDate, UpdatedBy, UpdatedDate, GlobalId, Note, CustomerId, CustomerGlobalId, SupplierId,
         NULL AS SupplierGlobalId, AddressTypeId, AddressType, OrganizationId, IsShippingAddress, IsBillingAddress,
         StateCodeText
  FROM vwAddress
  WHERE CustomerGlobalId = pCustomerGlobalId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY AddressId;
END //

CREATE PROCEDURE pr_SELECT_AddressAllBySupplierGlobalId(IN pSupplierGlobalId VARCHAR(64))
BEGIN
  SELECT AddressId, Label, Attn, Attn2, Street, Street2, City, StateCode, PostalCode, CountryCode, CreatedBy,
         CreatedDate, UpdatedBy, UpdatedDate, GlobalId, Note, CustomerId, NULL AS CustomerGlobalId, SupplierId,
         SupplierGlobalId, AddressTypeId, AddressType, OrganizationId, IsShippingAddress, IsBillingAddress,
         StateCodeText
  FROM vwAddress
  WHERE SupplierGlobalId = pSupplierGlobalId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY AddressId;
END //

DELIMITER ;
