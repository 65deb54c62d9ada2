/*
 * Holds an employee's payrun summary lines and loads them from synchronization data. Load resolves
 * the employee from the record's GUID. For each summary it finds the line keyed by employee and
 * payrun entry code, or creates one, and copies totals plus the optional check date, quarter, tax
 * year and source type. It then passes the line as parent to its GL, disbursement, earnings,
 * deduction, tax, gross, pre-tax, reportable and taxable-earning views so each loads its part. The
 * employee is saved once per summary, after all of that summary's views are loaded.
 */
using System;
using System.Data.SqlTypes;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using System.Data;
using Prirorio.Sdk.Data.Payrun;

namespace Prirorio.Sdk
{
    [Sql]
	internal sealed class PrirorioPayrunSummaryView : PrirorioBaseChildView, IPrirorioPayrunSummaryView
	{
        internal PrirorioPayrunSummaryView()
        {
        }

        /// <summary>
        /// Uses PrirorioPayrunSummaryLine as the child entity type when none is given.
        /// </summary>
        internal PrirorioPayrunSummaryView(IPrirorioBaseEntity ownerEntity)
            : base(ownerEntity, typeof(PrirorioPayrunSummaryLine))
		{
        }

        internal PrirorioPayrunSummaryView(IPrirorioBaseEntity ownerEntity, Type childEntityType)
            : base(ownerEntity, childEntityType)
        {
        }

        #region IPrirorioPayrunSummaryView Members

        public IPrirorioPayrunSummaryLine GetPayrunSummaryLine(DataRow row)
        {
            return GetByDataRow(row) as IPrirorioPayrunSummaryLine;
        }

        /// <summary>
        /// Unlike the DataRow overload, this uses a direct cast, so a found entity of another type
        /// throws instead of yielding null.
        /// </summary>
        public IPrirorioPayrunSummaryLine GetPayrunSummaryLine(int primaryKey)
        {
            return (IPrirorioPayrunSummaryLine)base.GetByPrimaryKey(primaryKey);
        }

        internal IPrirorioPayrunSummaryLine GetPayrunSummaryLine(IPrirorioEmployee employee, string payrunEntryCode)
        {
            // Single quotes in the code are doubled so the code stays one string literal in the
            // filter: A'B becomes 'A''B'. A null code formats as empty and matches rows whose code
            // is the empty string.
            string payrunSummarySelect = String.Format("EmployeeID = {0} And PayrunEntryCode = '{1}'", employee.PrimaryKey(), payrunEntryCode == null ? null : payrunEntryCode.Replace("'", "''"));
            DataRow[] rows = this.DataTable.Select(payrunSummarySelect);
            if (rows.Length == 0)
            {
                return null;
            }

            // Only the first match is used, so if an employee and code pair occurs more than once,
            // the other rows are not returned here.
            return (IPrirorioPayrunSummaryLine)GetByDataRow(rows[0]);
        }
        #endregion

        #region IPrirorioBaseChildView members
        public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent)
        {
            // The data must be a payrun Employee record; the cast throws for any other
            // synchronization type.
            Load((Prirorio.Sdk.Data.Payrun.Employee)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
        }

        private void Load(Prirorio.Sdk.Data.Payrun.Employee data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent)
        {
            IPrirorioEmployee employee;
            PrirorioPayrunSummaryLine payrunSummaryLine;

            foreach (PayRunSummary payRunSummary in data.PayRunSummaryList)
            {
                // The GUID comes from the same record on every pass, so all summaries in the list
                // go to one employee; new Guid throws FormatException for a malformed string.
                employee = payrollInstance.Employees.GetEmployee(new Guid(data.EmployeeGuid));

                // Matching on employee and entry code makes a reload update the existing line
                // instead of adding a second one.
                payrunSummaryLine = (PrirorioPayrunSummaryLine)GetPayrunSummaryLine(employee, payRunSummary.PayrunEntryCode);
                if (payrunSummaryLine == null)
                {
                    payrunSummaryLine = (PrirorioPayrunSummaryLine)this.CreateChildEntity();
                }

                payrunSummaryLine.Employee = employee;
                payrunSummaryLine.PayrunEntryCode = payRunSummary.PayrunEntryCode;
                payrunSummaryLine.Hours = payRunSummary.Hours;
                payrunSummaryLine.TotalEarnings = payRunSummary.TotalEarnings;
                payrunSummaryLine.TotalDeductions = payRunSummary.TotalDeductions;
                payrunSummaryLine.TotalTax = payRunSummary.TotalTax;
                payrunSummaryLine.NetPay = payRunSummary.TotalNetPay;
                payrunSummaryLine.TotalEmployerDeductions = payRunSummary.TotalEmployerDeductions;
                payrunSummaryLine.TotalExpense = payRunSummary.TotalExpenses;
                // The check date is written only when the source marks it as specified, so
                // otherwise an existing line keeps its earlier date.
                if (payRunSummary.LineCheckDateSpecified)
                {
                    payrunSummaryLine.CheckDate = payRunSummary.LineCheckDate;
                }
                if (payRunSummary.LineQuarter != null)
                {
                    // Quarter and tax year arrive as strings; Int16.Parse throws FormatException
                    // on non-numeric text and OverflowException outside the Int16 range.
                    payrunSummaryLine.Quarter = Int16.Parse(payRunSummary.LineQuarter);
                }
                if (payRunSummary.LineTaxYear != null)
                {
                    payrunSummaryLine.TaxYear = Int16.Parse(payRunSummary.LineTaxYear);
                }
                // The code is converted through its string form, which must parse as a
                // PrirorioPayrunSummaryLineSourceType member or Enum.Parse throws
                // ArgumentException.
                payrunSummaryLine.LineSourceType = (PrirorioPayrunSummaryLineSourceType)Enum.Parse(typeof(PrirorioPayrunSummaryLineSourceType), payRunSummary.LinePayRunTypeCode.ToString());

                if (payRunSummary.GLList != null)
                {
                    PrirorioGLTransView glTransactions = (PrirorioGLTransView)payrunSummaryLine.GLTransactions;
                    foreach (Prirorio.Sdk.Data.Payrun.GLTran glTran in payRunSummary.GLList)
                    {
                        // Each GL entry is loaded on its own into the line's GL transaction view,
                        // with the summary line as parent.
                        glTransactions.Load(glTran, factory, payrollInstance, payrunSummaryLine);
                    }
                }
                // Disbursements
                PrirorioPayrunDisbursementView payrunDisbursements = (PrirorioPayrunDisbursementView)payrunSummaryLine.Disbursements;
                payrunDisbursements.Load(payRunSummary.PayrunDisbursementLines, factory, payrollInstance, payrunSummaryLine);

                // Earnings
                PrirorioPayrunEarningsView payrunEarnings = (PrirorioPayrunEarningsView)payrunSummaryLine.Earnings;
                // Earnings, deductions and taxes each receive the full PayrunLines list, and the
                // gross, pre-tax, reportable and taxable-earning views below each receive the full
                // PayrunTaxabilityLines list.
                payrunEarnings.Load(payRunSummary.PayrunLines, factory, payrollInstance, payrunSummaryLine);

                // Deductions
                PrirorioPayrunDeductionView payrunDeductions = (PrirorioPayrunDeductionView)payrunSummaryLine.Deductions;
                payrunDeductions.Load(payRunSummary.PayrunLines, factory, payrollInstance, payrunSummaryLine);
          
                // Taxes
                PrirorioPayrunTaxView payrunTaxes = (PrirorioPayrunTaxView)payrunSummaryLine.Taxes;
                payrunTaxes.Load(payRunSummary.PayrunLines, factory, payrollInstance, payrunSummaryLine);

                // Gross view
                PrirorioPayrunGrossView payrunGross = (PrirorioPayrunGrossView)payrunSummaryLine.Gross;
                payrunGross.Load(payRunSummary.PayrunTaxabilityLines, factory, payrollInstance, payrunSummaryLine);

                // Pre-Tax Deductions view
                PrirorioPayrunPreTaxDeductionView payrunPreTaxDeduction = (PrirorioPayrunPreTaxDeductionView)payrunSummaryLine.PreTaxDeductions;
                payrunPreTaxDeduction.Load(payRunSummary.PayrunTaxabilityLines, factory, payrollInstance, payrunSummaryLine);

                // Reportable view
                PrirorioPayrunReportableEarningView payrunReportableView = (PrirorioPayrunReportableEarningView)payrunSummaryLine.ReportableEarnings;
                payrunReportableView.Load(payRunSummary.PayrunTaxabilityLines, factory, payrollInstance, payrunSummaryLine);

                // Taxable Earnings
                PrirorioPayrunTaxableEarningView payrunTaxableEarningView = (PrirorioPayrunTaxableEarningView)payrunSummaryLine.TaxableEarnings;
                payrunTaxableEarningView.Load(payRunSummary.PayrunTaxabilityLines, factory, payrollInstance, payrunSummaryLine);

                ((PrirorioEmployee)payrunSummaryLine.Employee).Save();
            }
        }
        #endregion IPrirorioBaseChildView members
	}
}
