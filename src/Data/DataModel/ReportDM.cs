/*
 * Fetches report and chart rows for an organization by running one reporting stored procedure per
 * method through FromSqlRaw and returning the materialized list. Each method builds SqlParameter
 * objects whose names must match the placeholders in the exec text, so values go as parameters
 * rather than as SQL text. Result columns must line up by name with the mapped properties of the
 * target set. Some methods share a set: both daily charts use dsChartDataItem, and the sales and
 * payment reports both use dsReport. An empty result gives an empty list.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class ReportDM : BaseDM
    {
        public ReportDM(CDBDataContext context) : base(context)
        {

        }

        public List<ChartDataItem> GetSalesDailyChartData(int pOrgId)
        {
            // No date range is passed, so the chart's period comes from the procedure alone.
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // Placeholders after a procedure name bind to its parameters by position, not by name,
            // so any new procedure parameter must be added in the same position here.
            return dbCDB.dsChartDataItem.FromSqlRaw("exec pr_REPORT_SalesDailyChart @OrganizationId",
                pmOrganizationId).ToList();
        }

        public List<ChartDataItem> GetStoreLogDailyChartData(int pOrgId)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // Shares the ChartDataItem set with the sales chart, so this procedure must return the
            // same columns.
            return dbCDB.dsChartDataItem.FromSqlRaw("exec pr_REPORT_StoreLogDailyChart @OrganizationId",
                pmOrganizationId).ToList();
        }

        public List<IncomeReport> GetIncomeReport(int pOrgId, int pYear)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // The year goes as a plain int with no range check here; which rows it selects is
            // decided inside the procedure.
            SqlParameter pmYear = new SqlParameter("@Year", pYear);
            return dbCDB.dsIncomeReport.FromSqlRaw("exec pr_REPORT_Income @OrganizationId, @Year",
                pmOrganizationId, pmYear).ToList();
        }

        public List<ExpenseReport> GetExpenseReport(int pOrgId, int pYear)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // Same two-parameter pattern as the income report; only the procedure and the
            // ExpenseReport set differ.
            SqlParameter pmYear = new SqlParameter("@Year", pYear);
            return dbCDB.dsExpenseReport.FromSqlRaw("exec pr_REPORT_Expense @OrganizationId, @Year",
                pmOrganizationId, pmYear).ToList();
        }

        public List<IncomeExpenseReport> GetIncomeExpenseReport(int pOrgId, int pYear)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmYear = new SqlParameter("@Year", pYear);
            // Income and expense come back from one procedure in a combined IncomeExpenseReport
            // shape, not merged from the two lists above.
            return dbCDB.dsIncomeExpenseReport.FromSqlRaw("exec pr_REPORT_IncomeExpense @OrganizationId, @Year",
                pmOrganizationId, pmYear).ToList();
        }

        public List<CostHistoryReport> GetCostHistoryReport(string pSupplierGlobalId)
        {
            // Keyed by a supplier's global id string rather than an organization id, so this
            // report is not scoped by organization here.
            SqlParameter pmSupplierGlobalId = new SqlParameter("@SupplierGlobalId", pSupplierGlobalId);
            return dbCDB.dsCostHistoryReport.FromSqlRaw("exec pr_REPORT_CostHistory @SupplierGlobalId", 
                pmSupplierGlobalId).ToList();
        }

        public List<SalesReport> GetSalesReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // A DateTime value makes SqlParameter infer the SQL datetime type, so a value before
            // 1753, such as DateTime.MinValue, is out of range and the call fails when the query
            // runs; whether the end bound is inclusive is decided by the procedure.
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            // Returns rows in the SalesReport shape through dsReport, which GetPaymentReport also
            // uses.
            return dbCDB.dsReport.FromSqlRaw("exec pr_REPORT_Sales @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        /// <summary>
        /// Return order figures have their own ReturnOrderReport shape.
        /// </summary>
        public List<ReturnOrderReport> GetReturnOrderReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            // Same organization and date-range parameters as the sales report, feeding the
            // ReturnOrderReport set.
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            return dbCDB.dsReturnOrderReport.FromSqlRaw("exec pr_REPORT_ReturnOrder @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        public List<SalesDailyReport> GetSalesDailyReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            // The daily, daily sales-and-payment and monthly variants all take the same three
            // parameters; any grouping by day or month happens inside each procedure.
            return dbCDB.dsSalesDailyReport.FromSqlRaw("exec pr_REPORT_SalesDaily @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        public List<SalesAndPaymentDailyReport> GetSalesAndPaymentDailyReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            return dbCDB.dsSalesAndPaymentDailyReport.FromSqlRaw("exec pr_REPORT_SalesAndPaymentDaily @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        public List<SalesAndPaymentMonthlyReport> GetSalesAndPaymentMonthlyReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            // Takes full DateTime bounds rather than a year and month; how the range is cut into
            // months is left to the procedure.
            return dbCDB.dsSalesAndPaymentMonthlyReport.FromSqlRaw("exec pr_REPORT_SalesAndPaymentMonthly @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        public List<SalesReport> GetPaymentReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            // Payment rows are read into the SalesReport shape, so pr_REPORT_Payment must return
            // the columns SalesReport maps; a change to either report's columns affects both
            // methods.
            return dbCDB.dsReport.FromSqlRaw("exec pr_REPORT_Payment @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        public List<CustomerSalesReport> GetCustomerSalesReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            // The customer, employee and product breakdowns follow the same date-range pattern,
            // each with its own result set.
            return dbCDB.dsCustomerSalesReport.FromSqlRaw("exec pr_REPORT_CustomerSales @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        public List<EmployeeSalesReport> GetEmployeeSalesReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // Employee figures use the same three parameters and their own EmployeeSalesReport
            // set.
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            return dbCDB.dsEmployeeSalesReport.FromSqlRaw("exec pr_REPORT_EmployeeSales @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        public List<ProductSalesReport> GetProductSalesReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            // Product figures come from pr_REPORT_ItemSales; the method and procedure names
            // differ, but the procedure binds the same three parameters.
            return dbCDB.dsProductSalesReport.FromSqlRaw("exec pr_REPORT_ItemSales @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        public List<InventoryReport> GetInventoryReport(int pOrgId)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // Inventory takes only the organization id, so it has no date range.
            return dbCDB.dsInventoryReport.FromSqlRaw("exec pr_REPORT_Inventory @OrganizationId",
                pmOrganizationId).ToList();
        }

        public List<OpenCloseRegisterReport> GetOpenCloseRegisterReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            // Register open and close rows for the range are read into OpenCloseRegisterReport.
            return dbCDB.dsOpenCloseRegisterReport.FromSqlRaw("exec pr_REPORT_OpenCloseRegister @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        /// <summary>
        /// Store visits come back one per row in the StoreVisitorReport shape.
        /// </summary>
        public List<StoreVisitorReport> GetStoreVisitorReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            // Built like the other range reports; the three placeholders must stay in the
            // procedure's parameter order.
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            return dbCDB.dsStoreVisitorReport.FromSqlRaw("exec pr_REPORT_StoreVisitor @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }

        public List<FinancialAccountLedgerReport> GetFinancialAccountLedgeReport(int pOrgId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pmStartDateTime = new SqlParameter("@StartDateTime", pStartDateTime);
            SqlParameter pmEndDateTime = new SqlParameter("@EndDateTime", pEndDateTime);
            // Ledger rows for the range; callers must use the method name
            // GetFinancialAccountLedgeReport as it stands.
            return dbCDB.dsFinancialAccountLedgerReport.FromSqlRaw("exec pr_REPORT_FinancialAccountLedger @OrganizationId, @StartDateTime, @EndDateTime",
                pmOrganizationId, pmStartDateTime, pmEndDateTime).ToList();
        }
    }
}
