-- Jobs 3 and 5: organizations, outlets, admin records; employees, users and roles.
DELIMITER //

CREATE PROCEDURE pr_SELECT_OrganizationDetailByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT OrganizationId, Name, GlobalId, TimeZoneCode, IsInventory, IsStore, StoreUriName, StoreDescription,
         DefaultOrderTypeId, DefaultOutletId
  FROM tblOrganization WHERE OrganizationId = pOrganizationId;
END //

DELIMITER ;
