-- Job 2: reference lists, alerts and addresses.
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
  SELECT a.AddressId, a.Label, a.Attn, a.Attn2, a.Street, a.Street2, a.City, a.StateCode, a.PostalCode,
         a.CountryCode, a.CreatedBy, a.CreatedDate, a.UpdatedBy, a.UpdatedDate, a.GlobalId, a.Note,
         a.CustomerId, c.GlobalId AS CustomerGlobalId, a.SupplierId, s.GlobalId AS SupplierGlobalId,
         a.AddressTypeId, NULL AS AddressType, a.OrganizationId, a.IsShippingAddress, a.IsBillingAddress,
         (SELECT MIN(st.StateName) FROM tblISOState st WHERE st.State2Code = a.StateCode AND st.Country2Code = a.CountryCode) AS StateCodeText
  FROM tblAddress a
  LEFT JOIN tblCustomer c ON c.CustomerId = a.CustomerId
  LEFT JOIN tblSupplier s ON s.SupplierId = a.SupplierId
  WHERE a.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_AddressAllByCustomerGlobalId(IN pCustomerGlobalId VARCHAR(64))
BEGIN
  SELECT a.AddressId, a.Label, a.Attn, a.Attn2, a.Street, a.Street2, a.City, a.StateCode, a.PostalCode,
         a.CountryCode, a.CreatedBy, a.CreatedDate, a.UpdatedBy, a.UpdatedDate, a.GlobalId, a.Note,
         a.CustomerId, c.GlobalId AS CustomerGlobalId, a.SupplierId, NULL AS SupplierGlobalId,
         a.AddressTypeId, NULL AS AddressType, a.OrganizationId, a.IsShippingAddress, a.IsBillingAddress,
         (SELECT MIN(st.StateName) FROM tblISOState st WHERE st.State2Code = a.StateCode AND st.Country2Code = a.CountryCode) AS StateCodeText
  FROM tblAddress a
  JOIN tblCustomer c ON c.CustomerId = a.CustomerId
  WHERE c.GlobalId = pCustomerGlobalId AND COALESCE(a.IsDeleted, 0) = 0
  ORDER BY a.AddressId;
END //

CREATE PROCEDURE pr_SELECT_AddressAllBySupplierGlobalId(IN pSupplierGlobalId VARCHAR(64))
BEGIN
  SELECT a.AddressId, a.Label, a.Attn, a.Attn2, a.Street, a.Street2, a.City, a.StateCode, a.PostalCode,
         a.CountryCode, a.CreatedBy, a.CreatedDate, a.UpdatedBy, a.UpdatedDate, a.GlobalId, a.Note,
         a.CustomerId, NULL AS CustomerGlobalId, a.SupplierId, s.GlobalId AS SupplierGlobalId,
         a.AddressTypeId, NULL AS AddressType, a.OrganizationId, a.IsShippingAddress, a.IsBillingAddress,
         (SELECT MIN(st.StateName) FROM tblISOState st WHERE st.State2Code = a.StateCode AND st.Country2Code = a.CountryCode) AS StateCodeText
  FROM tblAddress a
  JOIN tblSupplier s ON s.SupplierId = a.SupplierId
  WHERE s.GlobalId = pSupplierGlobalId AND COALESCE(a.IsDeleted, 0) = 0
  ORDER BY a.AddressId;
END //

DELIMITER ;
