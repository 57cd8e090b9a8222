-- Job 13: accounting. Income rows are orders marked IsIncome, expense rows are purchase orders
-- marked IsExpense; ledger entries come in pairs (see FinancialAccountLedgerDM.Add).

-- A FinancialAccountLedger entry with its account's name.
CREATE VIEW vwFinancialAccountLedger AS
SELECT l.FinancialAccountLedgerId, l.FinancialAccountId, a.FinancialAccount AS FinancialAccountName,
       l.LinkedLedgerId, l.EntryDate, l.EntryAmount, l.EntryDescription, l.EntryNote, l.ReferenceNumber,
       l.UpdatedBy, NULL AS UpdatedByName, l.UpdatedDate, l.GlobalId, l.OrganizationId, l.IsDeleted
FROM tblFinancialAccountLedger l
LEFT JOIN tblFinancialAccount a ON a.FinancialAccountId = l.FinancialAccountId;

-- An Income: an order with its customer's name, income category and the account it went to.
CREATE VIEW vwIncome AS
SELECT o.OrderId, o.OrderNumber, o.OrderProcessedDate,
       COALESCE(NULLIF(cu.DisplayName, ''), NULLIF(TRIM(CONCAT_WS(' ', cu.FirstName, cu.LastName)), ''), cu.Company) AS CustomerName,
       o.OrderTotal, o.OrderNote, o.IncomeCategoryId, ic.Category, o.IncomeToFinancialAccountId,
       a.FinancialAccount AS IncomeToFinancialAccountName, o.IncomeReferenceNumber,
       o.UpdatedBy, NULL AS UpdatedByName, o.UpdatedDate, o.GlobalId, o.OrganizationId, o.IsIncome, o.IsDeleted
FROM tblOrder o
LEFT JOIN tblCustomer cu ON cu.CustomerId = o.CustomerId
LEFT JOIN tblIncomeCategory ic ON ic.IncomeCategoryId = o.IncomeCategoryId
LEFT JOIN tblFinancialAccount a ON a.FinancialAccountId = o.IncomeToFinancialAccountId;

-- An Expense: a purchase order with its supplier's name, expense category and the paying account.
CREATE VIEW vwExpense AS
SELECT p.PurchaseOrderId, p.PurchaseOrderNumber, p.PurchaseOrderDate, s.Name AS SupplierName, p.Description,
       p.Note, p.OrderTotal, p.ExpenseCategoryId, ec.Category, p.PaymentFinancialAccountId,
       a.FinancialAccount AS PaymentFinancialAccountName, p.PaymentReferenceNumber, p.PaidDate,
       p.UpdatedBy, NULL AS UpdatedByName, p.UpdatedDate, p.GlobalId, p.OrganizationId, p.IsExpense, p.IsDeleted
FROM tblPurchaseOrder p
LEFT JOIN tblSupplier s ON s.SupplierId = p.SupplierId
LEFT JOIN tblExpenseCategory ec ON ec.ExpenseCategoryId = p.ExpenseCategoryId
LEFT JOIN tblFinancialAccount a ON a.FinancialAccountId = p.PaymentFinancialAccountId;

DELIMITER //

CREATE PROCEDURE pr_SELECT_FinancialAccountAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT a.FinancialAccountId, a.FinancialAccount AS FinancialAccountName,
         (SELECT b.BalanceAmount FROM tblFinancialAccountBalance b
          WHERE b.FinancialAccountId = a.FinancialAccountId AND COALESCE(b.IsDeleted, 0) = 0
          ORDER BY b.BalanceDate DESC, b.FinancialAccountBalanceId DESC LIMIT 1) AS BalanceAmount,
         a.UpdatedBy, NULL AS UpdatedByName, a.UpdatedDate, a.GlobalId, a.OrganizationId
  FROM tblFinancialAccount a
  WHERE a.OrganizationId = pOrganizationId AND COALESCE(a.IsDeleted, 0) = 0
  ORDER BY a.FinancialAccount, a.FinancialAccountId;
END //

CREATE PROCEDURE pr_SELECT_FinancialAccountDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT a.FinancialAccountId, a.FinancialAccount AS FinancialAccountName,
         (SELECT b.BalanceAmount FROM tblFinancialAccountBalance b
          WHERE b.FinancialAccountId = a.FinancialAccountId AND COALESCE(b.IsDeleted, 0) = 0
          ORDER BY b.BalanceDate DESC, b.FinancialAccountBalanceId DESC LIMIT 1) AS BalanceAmount,
         a.UpdatedBy, NULL AS UpdatedByName, a.UpdatedDate, a.GlobalId, a.OrganizationId
  FROM tblFinancialAccount a
  WHERE a.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_FinancialAccountBalanceAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT b.FinancialAccountBalanceId, b.FinancialAccountId, a.FinancialAccount AS FinancialAccountName,
         b.BalanceAmount, b.BalanceDate, b.BalanceNote, b.BalanceDescription,
         b.UpdatedBy, NULL AS UpdatedByName, b.UpdatedDate, b.GlobalId, b.OrganizationId
  FROM tblFinancialAccountBalance b
  LEFT JOIN tblFinancialAccount a ON a.FinancialAccountId = b.FinancialAccountId
  WHERE b.OrganizationId = pOrganizationId AND COALESCE(b.IsDeleted, 0) = 0
  ORDER BY b.BalanceDate, b.FinancialAccountBalanceId;
END //

CREATE PROCEDURE pr_SELECT_FinancialAccountBalanceDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT b.FinancialAccountBalanceId, b.FinancialAccountId, a.FinancialAccount AS FinancialAccountName,
         b.BalanceAmount, b.BalanceDate, b.BalanceNote, b.BalanceDescription,
         b.UpdatedBy, NULL AS UpdatedByName, b.UpdatedDate, b.GlobalId, b.OrganizationId
  FROM tblFinancialAccountBalance b
  LEFT JOIN tblFinancialAccount a ON a.FinancialAccountId = b.FinancialAccountId
  WHERE b.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_FinancialAccountLedgerAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwFinancialAccountLedger WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
  ORDER BY EntryDate, FinancialAccountLedgerId;
END //

CREATE PROCEDURE pr_SELECT_FinancialAccountLedgerDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwFinancialAccountLedger WHERE GlobalId = pGlobalId;
END //

-- The account's entries up to and including the end day, each with the running balance after it.
CREATE PROCEDURE pr_SELECT_FinancialAccountStatementByAccountGlobalId(IN pAccountGlobalId VARCHAR(64), IN pEndDate DATETIME)
BEGIN
  SELECT l.FinancialAccountLedgerId, l.FinancialAccountId, l.EntryDate, l.EntryAmount, l.EntryDescription,
         l.ReferenceNumber,
         SUM(l.EntryAmount) OVER (ORDER BY l.EntryDate, l.FinancialAccountLedgerId) AS Balance,
         l.GlobalId
  FROM tblFinancialAccountLedger l
  JOIN tblFinancialAccount a ON a.FinancialAccountId = l.FinancialAccountId
  WHERE a.GlobalId = pAccountGlobalId AND COALESCE(l.IsDeleted, 0) = 0
    AND l.EntryDate < DATE(pEndDate) + INTERVAL 1 DAY
  ORDER BY l.EntryDate, l.FinancialAccountLedgerId;
END //

CREATE PROCEDURE pr_SELECT_IncomeCategoryAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT c.IncomeCategoryId, c.Category,
         (SELECT COUNT(*) FROM tblOrder o WHERE o.IncomeCategoryId = c.IncomeCategoryId
            AND o.IsIncome = 1 AND COALESCE(o.IsDeleted, 0) = 0) AS IncomeCount,
         c.UpdatedBy, NULL AS UpdatedByName, c.UpdatedDate, c.GlobalId, c.OrganizationId
  FROM tblIncomeCategory c
  WHERE c.OrganizationId = pOrganizationId AND COALESCE(c.IsDeleted, 0) = 0
  ORDER BY c.Category, c.IncomeCategoryId;
END //

CREATE PROCEDURE pr_SELECT_IncomeCategoryDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT c.IncomeCategoryId, c.Category,
         (SELECT COUNT(*) FROM tblOrder o WHERE o.IncomeCategoryId = c.IncomeCategoryId
            AND o.IsIncome = 1 AND COALESCE(o.IsDeleted, 0) = 0) AS IncomeCount,
         c.UpdatedBy, NULL AS UpdatedByName, c.UpdatedDate, c.GlobalId, c.OrganizationId
  FROM tblIncomeCategory c
  WHERE c.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_ExpenseCategoryAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT c.ExpenseCategoryId, c.Category,
         (SELECT COUNT(*) FROM tblPurchaseOrder p WHERE p.ExpenseCategoryId = c.ExpenseCategoryId
            AND p.IsExpense = 1 AND COALESCE(p.IsDeleted, 0) = 0) AS ExpenseCount,
         c.UpdatedDate, c.UpdatedBy, NULL AS UpdatedByName, c.GlobalId, c.OrganizationId
  FROM tblExpenseCategory c
  WHERE c.OrganizationId = pOrganizationId AND COALESCE(c.IsDeleted, 0) = 0
  ORDER BY c.Category, c.ExpenseCategoryId;
END //

CREATE PROCEDURE pr_SELECT_ExpenseCategoryDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT c.ExpenseCategoryId, c.Category,
         (SELECT COUNT(*) FROM tblPurchaseOrder p WHERE p.ExpenseCategoryId = c.ExpenseCategoryId
            AND p.IsExpense = 1 AND COALESCE(p.IsDeleted, 0) = 0) AS ExpenseCount,
         c.UpdatedDate, c.UpdatedBy, NULL AS UpdatedByName, c.GlobalId, c.OrganizationId
  FROM tblExpenseCategory c
  WHERE c.GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_IncomeAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwIncome WHERE OrganizationId = pOrganizationId AND IsIncome = 1 AND COALESCE(IsDeleted, 0) = 0
  ORDER BY OrderProcessedDate, OrderId;
END //

CREATE PROCEDURE pr_SELECT_IncomeDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwIncome WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_SELECT_ExpenseAllByOrgId(IN pOrganizationId BIGINT)
BEGIN
  SELECT * FROM vwExpense WHERE OrganizationId = pOrganizationId AND IsExpense = 1 AND COALESCE(IsDeleted, 0) = 0
  ORDER BY PurchaseOrderDate, PurchaseOrderId;
END //

CREATE PROCEDURE pr_SELECT_ExpenseDetailByGlobalId(IN pGlobalId VARCHAR(64))
BEGIN
  SELECT * FROM vwExpense WHERE GlobalId = pGlobalId;
END //

CREATE PROCEDURE pr_REPORT_Income(IN pOrganizationId BIGINT, IN pYear INT)
BEGIN
  SELECT GlobalId, OrderId, OrderNumber, IncomeCategoryId, Category, OrderProcessedDate, CustomerName, OrderTotal
  FROM vwIncome
  WHERE OrganizationId = pOrganizationId AND IsIncome = 1 AND COALESCE(IsDeleted, 0) = 0
    AND YEAR(OrderProcessedDate) = pYear
  ORDER BY OrderProcessedDate, OrderId;
END //

CREATE PROCEDURE pr_REPORT_Expense(IN pOrganizationId BIGINT, IN pYear INT)
BEGIN
  SELECT GlobalId, PurchaseOrderId, PurchaseOrderNumber, ExpenseCategoryId, Category, PurchaseOrderDate, Description,
         SupplierName, OrderTotal
  FROM vwExpense
  WHERE OrganizationId = pOrganizationId AND IsExpense = 1 AND COALESCE(IsDeleted, 0) = 0
    AND YEAR(PurchaseOrderDate) = pYear
  ORDER BY PurchaseOrderDate, PurchaseOrderId;
END //

-- One row for each month of the year, income and expense as the two reports above count them.
CREATE PROCEDURE pr_REPORT_IncomeExpense(IN pOrganizationId BIGINT, IN pYear INT)
BEGIN
  WITH RECURSIVE m AS (SELECT 1 AS ReportMonth UNION ALL SELECT ReportMonth + 1 FROM m WHERE ReportMonth < 12),
  i AS (SELECT MONTH(OrderProcessedDate) AS ReportMonth, SUM(OrderTotal) AS Total FROM tblOrder
        WHERE OrganizationId = pOrganizationId AND IsIncome = 1 AND COALESCE(IsDeleted, 0) = 0
          AND YEAR(OrderProcessedDate) = pYear
        GROUP BY MONTH(OrderProcessedDate)),
  e AS (SELECT MONTH(PurchaseOrderDate) AS ReportMonth, SUM(OrderTotal) AS Total FROM tblPurchaseOrder
        WHERE OrganizationId = pOrganizationId AND IsExpense = 1 AND COALESCE(IsDeleted, 0) = 0
          AND YEAR(PurchaseOrderDate) = pYear
        GROUP BY MONTH(PurchaseOrderDate))
  SELECT m.ReportMonth, COALESCE(i.Total, 0) AS IncomeTotal, COALESCE(e.Total, 0) AS ExpenseTotal,
         COALESCE(i.Total, 0) - COALESCE(e.Total, 0) AS NetTotal
  FROM m
  LEFT JOIN i ON i.ReportMonth = m.ReportMonth
  LEFT JOIN e ON e.ReportMonth = m.ReportMonth
  ORDER BY m.ReportMonth;
END //

-- Both rows of each pair, from the start day through the end day.
CREATE PROCEDURE pr_REPORT_FinancialAccountLedger(IN pOrganizationId BIGINT, IN pStartDateTime DATETIME, IN pEndDateTime DATETIME)
BEGIN
  SELECT GlobalId, FinancialAccountLedgerId, FinancialAccountId, FinancialAccountName, EntryDate, EntryAmount,
         EntryDescription, ReferenceNumber
  FROM vwFinancialAccountLedger
  WHERE OrganizationId = pOrganizationId AND COALESCE(IsDeleted, 0) = 0
    AND EntryDate >= DATE(pStartDateTime) AND EntryDate < DATE(pEndDateTime) + INTERVAL 1 DAY
  ORDER BY EntryDate, FinancialAccountLedgerId;
END //

DELIMITER ;
