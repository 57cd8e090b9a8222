-- Jobs 3 and 5: organizations, outlets, admin records; employees, users and roles.

-- Admin records: columns are the mapped properties of the model each one backs, plus the
-- soft-delete flag; an alert may name the order it is about.
CREATE TABLE tblAppAlert (
  AppAlertId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AlertMessage LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  IsAcknowledged TINYINT(1) NULL,
  IsEmailSent TINYINT(1) NULL,
  ObjectTypeId BIGINT NULL,
  ObjectId BIGINT NULL,
  OrderId BIGINT NULL,
  OrganizationId BIGINT NULL,
  EmailSentDate DATETIME(6) NULL,
  AcknowledgedDate DATETIME(6) NULL,
  IsResolved TINYINT(1) NULL,
  ResolvedDate DATETIME(6) NULL,
  ResolvedNote LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblAppError (
  AppErrorId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ErrorMessage LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  Url LONGTEXT NULL,
  HttpMethod LONGTEXT NULL,
  UserHost LONGTEXT NULL
);

CREATE TABLE tblAppInfo (
  AppInfoId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name LONGTEXT NULL,
  Version LONGTEXT NULL
);

CREATE TABLE tblAppLog (
  AppLogId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BatchId LONGTEXT NULL,
  JobName LONGTEXT NULL,
  StepName LONGTEXT NULL,
  Comment LONGTEXT NULL,
  StartTimeStamp DATETIME(6) NULL,
  CreatedBy LONGTEXT NULL,
  EndTimeStamp DATETIME(6) NULL,
  Duration DECIMAL(19,4) NULL,
  IsStep INT NULL
);

CREATE TABLE tblAuthor (
  AuthorId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  AuthorName LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblSharedLink (
  SharedLinkId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name LONGTEXT NULL,
  Link LONGTEXT NULL,
  SortOrder INT NULL,
  OrganizationId BIGINT NULL,
  IsDeleted TINYINT(1) NULL
);

-- Users of an organization, their roles there, and the sign-in (ASP.NET identity) users and roles.
CREATE TABLE tblAppUser (
  AppUserId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationId BIGINT NULL,
  Email LONGTEXT NULL,
  FirstName LONGTEXT NULL,
  LastName LONGTEXT NULL,
  GlobalId LONGTEXT NULL,
  CreatedBy LONGTEXT NULL,
  CreatedDate DATETIME(6) NULL,
  UpdatedBy LONGTEXT NULL,
  UpdatedDate DATETIME(6) NULL,
  AppUserStatusId BIGINT NULL,
  InviteSendDate DATETIME(6) NULL,
  ProfilePhoto LONGTEXT NULL,
  ProfilePhotoUrl LONGTEXT NULL,
  EmployeeId BIGINT NULL,
  AboutMe LONGTEXT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE tblAppRole (
  AppRoleId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AppRoleName LONGTEXT NULL,
  RoleDescription LONGTEXT NULL,
  RoleName LONGTEXT NULL
);

CREATE TABLE tblAppUserRole (
  AppUserRoleId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AppUserId BIGINT NULL,
  AppRoleId BIGINT NULL,
  IsDeleted TINYINT(1) NULL
);

CREATE TABLE AspNetUsers (
  Id VARCHAR(128) NOT NULL PRIMARY KEY,
  UserName VARCHAR(256) NULL,
  Email VARCHAR(256) NULL,
  EmailConfirmed TINYINT(1) NOT NULL DEFAULT 0,
  AccessFailedCount INT NOT NULL DEFAULT 0,
  LockoutEnabled TINYINT(1) NOT NULL DEFAULT 0,
  PhoneNumber LONGTEXT NULL,
  PhoneNumberConfirmed TINYINT(1) NOT NULL DEFAULT 0,
  TwoFactorEnabled TINYINT(1) NOT NULL DEFAULT 0,
  PrimaryOrganizationId BIGINT NULL,
  AccountCreatedDate DATETIME(6) NULL,
  LastSuccessLoginDate DATETIME(6) NULL,
  SuccessLoginCount INT NULL,
  UserInitial LONGTEXT NULL,
  DisplayName LONGTEXT NULL,
  ProfilePhoto LONGTEXT NULL,
  ProfilePhotoUrl LONGTEXT NULL,
  LastLogoffDate DATETIME(6) NULL,
  LastActiveDate DATETIME(6) NULL,
  LoginStatus LONGTEXT NULL,
  LastActiveDateUtc DATETIME(6) NULL
);

CREATE TABLE AspNetRoles (
  Id VARCHAR(128) NOT NULL PRIMARY KEY,
  Name VARCHAR(256) NULL
);

CREATE TABLE AspNetUserRoles (
  UserId VARCHAR(128) NOT NULL,
  RoleId VARCHAR(128) NOT NULL,
  PRIMARY KEY (UserId, RoleId)
);

-- The AppUser and AspnetUser shapes, with names, roles and sign-in details joined in.
CREATE VIEW vwAppUser AS
SELECT u.AppUserId, u.OrganizationId, u.Email, u.FirstName, u.LastName, u.GlobalId, u.CreatedBy, u.CreatedDate,
       u.UpdatedBy, NULL AS UpdatedByName, u.UpdatedDate, n.EmailConfirmed, n.AccountCreatedDate, n.AccessFailedCount,
       u.AppUserStatusId, NULL AS AppUserStatus, u.InviteSendDate,
       (SELECT GROUP_CONCAT(r.AppRoleName ORDER BY r.AppRoleName SEPARATOR ', ') FROM tblAppUserRole ur
        JOIN tblAppRole r ON r.AppRoleId = ur.AppRoleId
        WHERE ur.AppUserId = u.AppUserId AND COALESCE(ur.IsDeleted, 0) = 0) AS Roles,
       UPPER(CONCAT(LEFT(COALESCE(u.FirstName, ''), 1), LEFT(COALESCE(u.LastName, ''), 1))) AS UserInitial,
       TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS DisplayName, u.ProfilePhoto, u.ProfilePhotoUrl,
       u.EmployeeId, TRIM(CONCAT_WS(' ', e.FirstName, e.LastName)) AS EmployeeName, NULL AS EmployeeProfilePhotoUrl,
       UPPER(CONCAT(LEFT(COALESCE(e.FirstName, ''), 1), LEFT(COALESCE(e.LastName, ''), 1))) AS EmployeeNameInitial,
       n.LastLogoffDate, n.LastActiveDate, n.LoginStatus, n.LastActiveDateUtc, o.Name AS OrganizationName,
       o.OrganizationTypeId, NULL AS OrganizationType, u.AboutMe, u.IsDeleted
FROM tblAppUser u
LEFT JOIN AspNetUsers n ON n.Id = (SELECT MIN(x.Id) FROM AspNetUsers x WHERE x.Email = u.Email)
LEFT JOIN tblEmployee e ON e.EmployeeId = u.EmployeeId
LEFT JOIN tblOrganization o ON o.OrganizationId = u.OrganizationId;

CREATE VIEW vwAspnetUser AS
SELECT n.Id, n.UserName, n.Email, n.EmailConfirmed, n.AccessFailedCount, n.LockoutEnabled, n.PhoneNumber,
       n.PhoneNumberConfirmed, n.TwoFactorEnabled, n.PrimaryOrganizationId, o.Name AS PrimaryOrganizationName,
       n.AccountCreatedDate,
       (SELECT MIN(u.AppUserId) FROM tblAppUser u WHERE u.Email = n.Email AND u.OrganizationId = n.PrimaryOrganizationId
        AND COALESCE(u.IsDeleted, 0) = 0) AS AppUserId,
       (SELECT GROUP_CONCAT(r.Name ORDER BY r.Name SEPARATOR ', ') FROM AspNetUserRoles ur
        JOIN AspNetRoles r ON r.Id = ur.RoleId WHERE ur.UserId = n.Id) AS Roles,
       n.LastSuccessLoginDate, n.SuccessLoginCount, n.UserInitial, n.DisplayName, n.ProfilePhoto, n.ProfilePhotoUrl,
       n.LastLogoffDate, n.LastActiveDate, n.LoginStatus, n.LastActiveDateUtc
FROM AspNetUsers n
LEFT JOIN tblOrganization o ON o.OrganizationId = n.PrimaryOrganizationId;

DELIMITER //

CREATE PROCEDURE pr_SELECT_OrganizationDetailByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT OrganizationId, Name, GlobalId, TimeZoneCode, IsInventory, IsStore, StoreUriName, StoreDescription,
         DefaultOrderTypeId, DefaultOutletId
  FROM tblOrganization WHERE OrganizationId = pOrganizationId;
END //

CREATE PROCEDURE pr_SELECT_OrganizationAllByAdmin()
BEGIN
  SELECT OrganizationId, Name, GlobalId, TimeZoneCode, IsInventory, IsStore, StoreUriName, StoreDescription,
         DefaultOrderTypeId, DefaultOutletId
  FROM tblOrganization WHERE COALESCE(IsDeleted, 0) = 0 ORDER BY Name, OrganizationId;
END //

CREATE PROCEDURE pr_SELECT_OrganizationStatsByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT o.OrganizationId,
         (SELECT COUNT(*) FROM tblCustomer c WHERE c.OrganizationId = o.OrganizationId AND COALESCE(c.IsDeleted, 0) = 0) AS CustomerCount,
         (SELECT COUNT(*) FROM tblEmployee e WHERE e.OrganizationId = o.OrganizationId AND COALESCE(e.IsDeleted, 0) = 0) AS EmployeeCount,
         (SELECT COUNT(*) FROM tblItem i WHERE i.OrganizationId = o.OrganizationId AND COALESCE(i.IsDeleted, 0) = 0) AS ProductCount,
         (SELECT COUNT(*) FROM tblSupplier s WHERE s.OrganizationId = o.OrganizationId AND COALESCE(s.IsDeleted, 0) = 0) AS SupplierCount,
         (SELECT COUNT(*) FROM tblOrder r WHERE r.OrganizationId = o.OrganizationId AND COALESCE(r.IsDeleted, 0) = 0) AS OrderCount
  FROM tblOrganization o WHERE o.OrganizationId = pOrganizationId;
END //

CREATE PROCEDURE pr_SELECT_OutletAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT OutletId, Name, SalesTaxRate, PhysicalAddress, PhysicalCity, PhysicalStateCode, PhysicalPostalCode,
         PhysicalCountryCode, PhysicalPhoneNumber, UpdatedBy, NULL AS UpdatedByName, UpdatedDate, GlobalId, OrganizationId
  FROM tblOutlet WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0 ORDER BY OutletId;
END //

CREATE PROCEDURE pr_SELECT_OutletDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT OutletId, Name, SalesTaxRate, PhysicalAddress, PhysicalCity, PhysicalStateCode, PhysicalPostalCode,
         PhysicalCountryCode, PhysicalPhoneNumber, UpdatedBy, NULL AS UpdatedByName, UpdatedDate, GlobalId, OrganizationId
  FROM tblOutlet WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_AnnouncementAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT AnnouncementId, Title, Message, CreatedBy, CreatedDate, NULL AS CreatedByName, GlobalId, OrganizationId,
         UpdatedDate, UpdatedBy
  FROM tblAnnouncement WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY CreatedDate DESC, AnnouncementId DESC;
END //

CREATE PROCEDURE pr_SELECT_AppAlertAllByAdmin()
BEGIN
  SELECT a.AppAlertId, a.AlertMessage, a.CreatedDate, a.CreatedBy, a.IsAcknowledged, a.IsEmailSent, a.ObjectTypeId,
         a.ObjectId, t.ObjectType, o.OrderNumber, o.GlobalId AS OrderGlobalId, a.OrganizationId,
         o.OrderCreatedDate AS OrderDate, a.EmailSentDate, a.AcknowledgedDate, a.IsResolved, a.ResolvedDate, a.ResolvedNote
  FROM tblAppAlert a
  LEFT JOIN tblObjectType t ON t.ObjectTypeId = a.ObjectTypeId
  LEFT JOIN tblOrder o ON o.OrderId = a.OrderId
  WHERE COALESCE(a.IsDeleted, 0) = 0 ORDER BY a.CreatedDate DESC, a.AppAlertId DESC;
END //

CREATE PROCEDURE pr_SELECT_AppAlertDetailByAppAlertId(IN pAppAlertId BIGINT)
BEGIN
  SELECT a.AppAlertId, a.AlertMessage, a.CreatedDate, a.CreatedBy, a.IsAcknowledged, a.IsEmailSent, a.ObjectTypeId,
         a.ObjectId, t.ObjectType, o.OrderNumber, o.GlobalId AS OrderGlobalId, a.OrganizationId,
         o.OrderCreatedDate AS OrderDate, a.EmailSentDate, a.AcknowledgedDate, a.IsResolved, a.ResolvedDate, a.ResolvedNote
  FROM tblAppAlert a
  LEFT JOIN tblObjectType t ON t.ObjectTypeId = a.ObjectTypeId
  LEFT JOIN tblOrder o ON o.OrderId = a.OrderId
  WHERE a.AppAlertId = pAppAlertId;
END //

CREATE PROCEDURE pr_SELECT_AppErrorAllByAdmin()
BEGIN
  SELECT AppErrorId, ErrorMessage, CreatedDate, CreatedBy, Url, HttpMethod, UserHost
  FROM tblAppError ORDER BY CreatedDate DESC, AppErrorId DESC;
END //

CREATE PROCEDURE pr_SELECT_AppInfoDetailByAdmin()
BEGIN
  SELECT i.AppInfoId, i.Name, i.Version,
         (SELECT COUNT(*) FROM tblAppUser u WHERE COALESCE(u.IsDeleted, 0) = 0) AS AppUserCount,
         (SELECT COUNT(*) FROM tblAppRole) AS AppRoleCount,
         (SELECT COUNT(*) FROM tblOrganization o WHERE COALESCE(o.IsDeleted, 0) = 0) AS OrganizationCount,
         (SELECT COUNT(*) FROM tblCustomer c WHERE COALESCE(c.IsDeleted, 0) = 0) AS CustomerCount,
         (SELECT COUNT(*) FROM tblItem p WHERE COALESCE(p.IsDeleted, 0) = 0) AS ProductCount,
         (SELECT COUNT(*) FROM tblOrder r WHERE COALESCE(r.IsDeleted, 0) = 0) AS OrderCount,
         (SELECT COUNT(*) FROM tblActivity a WHERE COALESCE(a.IsDeleted, 0) = 0) AS ActivityCount
  FROM tblAppInfo i;
END //

CREATE PROCEDURE pr_SELECT_AppLogAllByAdmin()
BEGIN
  SELECT AppLogId, BatchId, JobName, StepName, Comment, StartTimeStamp, CreatedBy, EndTimeStamp, Duration,
         COALESCE(IsStep, 0) AS IsStep
  FROM tblAppLog ORDER BY StartTimeStamp DESC, AppLogId DESC;
END //

CREATE PROCEDURE pr_SELECT_AuthorAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT AuthorId, OrganizationId, AuthorName FROM tblAuthor
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0 ORDER BY AuthorName, AuthorId;
END //

CREATE PROCEDURE pr_SELECT_SharedLinkAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT SharedLinkId, Name, Link, SortOrder, OrganizationId FROM tblSharedLink
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY SortOrder IS NULL, SortOrder, Name, SharedLinkId;
END //

CREATE PROCEDURE pr_SELECT_EmployeeAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT e.EmployeeId, e.EmployeeCode, e.FirstName, e.LastName, e.PreferredName, e.Title, e.Email, e.Phone,
         e.Description, e.DepartmentId, d.Department AS DepartmentName, e.UpdatedBy, NULL AS UpdatedByName,
         e.UpdatedDate, e.GlobalId, e.OrganizationId
  FROM tblEmployee e
  LEFT JOIN tblDepartment d ON d.DepartmentId = e.DepartmentId
  WHERE e.OrganizationId = pOrganizationId AND COALESCE(e.IsDeleted, 0) = 0
  ORDER BY e.FirstName, e.LastName, e.EmployeeId;
END //

CREATE PROCEDURE pr_SELECT_EmployeeDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT e.EmployeeId, e.EmployeeCode, e.FirstName, e.LastName, e.PreferredName, e.Title, e.Email, e.Phone,
         e.Description, e.DepartmentId, d.Department AS DepartmentName, e.UpdatedBy, NULL AS UpdatedByName,
         e.UpdatedDate, e.GlobalId, e.OrganizationId
  FROM tblEmployee e
  LEFT JOIN tblDepartment d ON d.DepartmentId = e.DepartmentId
  WHERE e.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_DepartmentAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT d.DepartmentId, d.Department AS DepartmentName,
         (SELECT COUNT(*) FROM tblEmployee e WHERE e.DepartmentId = d.DepartmentId AND COALESCE(e.IsDeleted, 0) = 0) AS EmployeeCount,
         d.UpdatedBy, NULL AS UpdatedByName, d.UpdatedDate, d.GlobalId, d.OrganizationId
  FROM tblDepartment d
  WHERE d.OrganizationId = pOrganizationId AND COALESCE(d.IsDeleted, 0) = 0 ORDER BY d.Department, d.DepartmentId;
END //

CREATE PROCEDURE pr_SELECT_DepartmentDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT d.DepartmentId, d.Department AS DepartmentName,
         (SELECT COUNT(*) FROM tblEmployee e WHERE e.DepartmentId = d.DepartmentId AND COALESCE(e.IsDeleted, 0) = 0) AS EmployeeCount,
         d.UpdatedBy, NULL AS UpdatedByName, d.UpdatedDate, d.GlobalId, d.OrganizationId
  FROM tblDepartment d WHERE d.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_AppRoleAllByAppUser(IN pOrganizationId BIGINT, IN pEmail VARCHAR(256))
BEGIN
  SELECT r.AppRoleId, r.AppRoleName, r.RoleDescription, r.RoleName
  FROM vwAppUser u
  JOIN tblAppUserRole ur ON ur.AppUserId = u.AppUserId AND COALESCE(ur.IsDeleted, 0) = 0
  JOIN tblAppRole r ON r.AppRoleId = ur.AppRoleId
  WHERE u.OrganizationId = pOrganizationId AND u.Email = pEmail AND COALESCE(u.IsDeleted, 0) = 0
  ORDER BY r.AppRoleName, r.AppRoleId;
END //

-- pEmail is optional, as a SQL Server parameter with a NULL default: without it, every user of the organization.
CREATE PROCEDURE pr_SELECT_AppUserAllByOrgId(IN pOrganizationId BIGINT, IN pEmail VARCHAR(256))
BEGIN
  SELECT * FROM vwAppUser
  WHERE OrganizationId = pOrganizationId AND (pEmail IS NULL OR Email = pEmail) AND COALESCE(IsDeleted, 0) = 0
  ORDER BY FirstName, LastName, AppUserId;
END //

CREATE PROCEDURE pr_SELECT_AppUserDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwAppUser WHERE GlobalId = pGlobalId;
END //

-- The username is the sign-in name, which is the e-mail address unless the identity user says otherwise.
CREATE PROCEDURE pr_SELECT_AppUserDetailByUsernameAndOrgId(IN pUsername VARCHAR(256), IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwAppUser
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
    AND (Email = pUsername OR Email IN (SELECT n.Email FROM AspNetUsers n WHERE n.UserName = pUsername))
  ORDER BY AppUserId;
END //

CREATE PROCEDURE pr_SELECT_AspnetUserDetailByGlobalId(IN pGlobalId VARCHAR(128))
BEGIN
  SELECT * FROM vwAspnetUser WHERE Id = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_AspnetUserAllByAdmin()
BEGIN
  SELECT * FROM vwAspnetUser ORDER BY UserName, Id;
END //

-- Users whose last sign-ins failed, most failures first.
CREATE PROCEDURE pr_SELECT_LoginFailureAllByAdmin()
BEGIN
  SELECT * FROM vwAspnetUser WHERE AccessFailedCount > 0 ORDER BY AccessFailedCount DESC, UserName, Id;
END //

DELIMITER ;
