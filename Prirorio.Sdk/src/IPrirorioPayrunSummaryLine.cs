namespace Prirorio.Sdk
{
    using System;
    using System.Data.SqlTypes;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    /// <summary>
    /// COM-visible summary line for one employee in a pay run. The Guid is the interface identity
    /// COM clients bind to, so it must stay fixed once published. Totals come from the inherited
    /// IPrirorioPayrunTotals members.
    /// </summary>
    [ComVisible(true), Guid("94EBB327-FB20-47E4-952D-7AE3A71584B8")]
    public interface IPrirorioPayrunSummaryLine : 
        IPrirorioBaseChildEntity,
        IExternalChildEntityV2,
        IPrirorioPayrunTotals
    {
        IPrirorioEmployee Employee { get; }
        string PayrunEntryCode { get; }
        decimal Hours { get; }
        decimal NetPay { get; }
        IPrirorioPayrun Payrun { get; }
        int PayrunSummaryLineID { get; }
        IPrirorioPayrunDeductionView Deductions { get; }
        IPrirorioPayrunEarningView Earnings { get; }
        IPrirorioPayrunTaxView Taxes { get; }
        IPrirorioPayrunDisbursementView Disbursements { get; }
        PrirorioPayrunSummaryLineSourceType LineSourceType { get; }
        /// <summary>
        /// SqlDateTime rather than DateTime, so the value can carry SQL null.
        /// </summary>
        SqlDateTime CheckDate { get; }
        int Quarter { get; }
        int TaxYear { get; }
        IPrirorioPayrunReportableEarningView ReportableEarnings { get; }
        IPrirorioPayrunGrossView Gross { get; }
        IPrirorioPayrunTaxableEarningView TaxableEarnings { get; }
        IPrirorioPayrunPreTaxDeductionView PreTaxDeductions { get; }
        IPrirorioGLTransLine GLNetPay { get; }
        IPrirorioGLTransView GLTransactions { get; }
    }
}
