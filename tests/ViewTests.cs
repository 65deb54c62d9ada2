/*
 * Reads back the SDK views and entities after one offline synchronization and checks that each
 * navigates to the right related rows. A company leads to its bank accounts, deductions, earnings
 * and taxes; an employee to its deductions, jurisdictions and payrun lines; a payrun line to its
 * breakdowns and ledger postings. The Synchronized fixture is built once and shared by every test
 * through _payroll, so those tests only read. The fixture also seeds the host company file with
 * two financial accounts and one employee account, so postings and employee accounts resolve to
 * host records. One test writes to lines and so synchronizes a separate instance of its own.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk;
using Xunit;

namespace Tests
{
    /// <summary>The SDK views and entities read back the add-in's embedded test data after an offline synchronization.</summary>
    public class ViewTests : IClassFixture<ViewTests.Synchronized>
    {
        /// <summary>
        /// xUnit builds this fixture once for the class and passes it to each test instance's
        /// constructor.
        /// </summary>
        public sealed class Synchronized
        {
            public readonly IPrirorioPayrollInstance Payroll;

            public Synchronized()
            {
                // The host's company file holds the accounts that the postings name (keys 1 and 2)
                // and an employee account for Ann Lee only.
                SmallBusinessInstance sba = Tests.Payroll.OpenCompany();
                sba.AddFinancialAccount("Payroll checking");
                sba.AddFinancialAccount("Wages expense");
                // The employee account is keyed by the AnnLee GUID in braced form; the other
                // employee gets no account here.
                sba.AddEmployeeAccount("Ann Lee", AnnLee.ToString("B"));
                Payroll = Tests.Payroll.Extension(sba);
                ((IPrirorioPayrollInstanceInternal)Payroll).Synchronize(SynchronizationMode.OfflineTestDataOnly);
            }
        }

        /// <summary>
        /// Fixed identifiers of an employee and of the payrun in the embedded test data, used for
        /// direct GUID lookups.
        /// </summary>
        private static readonly Guid AnnLee = new Guid("8c3f1d2e-6a7b-4c5d-8e9f-102132435401");
        private static readonly Guid Payrun = new Guid("d4e5f6a7-1b2c-4d3e-8f40-516273849501");
        /// <summary>
        /// Shared fixture instance: every test in the class reads these same rows, so no test may
        /// change them.
        /// </summary>
        private readonly IPrirorioPayrollInstance _payroll;

        public ViewTests(Synchronized synchronized)
        {
            _payroll = synchronized.Payroll;
        }

        private IPrirorioCompany Company
        {
            // Single asserts the embedded data holds exactly one company; the property re-reads it
            // on each access.
            get { return _payroll.Companies.GetCompany(Payroll.Rows(_payroll.Companies).Single()); }
        }

        private IPrirorioEmployee Ann
        {
            get { return _payroll.Employees.GetEmployee(AnnLee); }
        }

        [Fact]
        public void CompanyHoldsItsBankAccountDeductionEarningAndTaxes()
        {
            IPrirorioCompany company = Company;
            Assert.Equal("Harbor Lane Bakery LLC", company.Name);
            Assert.Equal(PrirorioPayrollServiceTier.Tier1, company.PayrollServiceTier);
            // The company account carries the provisioning id the host company was opened with.
            Assert.Equal(Payroll.ProvisioningId, company.GetCompanyAccount().PayrollProvisioningID);

            IPrirorioCompanyBankAccount account = company.BankAccounts.GetCompanyBankAccount(Payroll.Rows(company.BankAccounts).Single());
            Assert.Equal(new[] { "CHK1", "First Harbor Bank" }, new[] { account.BankCode, account.BankName });
            // A null ValidTo leaves the bank account's validity open-ended.
            Assert.True(account.ValidTo.IsNull);

            IPrirorioCompanyDeduction deduction = company.Deductions.GetCompanyDeduction(Payroll.Rows(company.Deductions).Single());
            Assert.Equal("401K", deduction.Code);
            Assert.Equal("401K", deduction.DeductionTaxability.Code);
            // Navigating back from the deduction yields the same object the Company property
            // returned, so the view hands out one shared entity per company.
            Assert.Same(company, deduction.Company);

            IPrirorioCompanyEarning earning = company.Earnings.GetCompanyEarning(Payroll.Rows(company.Earnings).Single());
            Assert.Equal(PrirorioEarningsClass.None, earning.Class);
            Assert.Equal("REG", earning.EarningTaxability.Code);

            var taxes = Payroll.Rows(company.Taxes).Select(company.Taxes.GetCompanyTax).ToList();
            // Taxes read in view order: federal income, state income, state unemployment. Only the
            // first is a federal tax, and only the third is cast to reach experience rates.
            Assert.Equal(new[] { "US FIT", "CA SIT", "CA SUI" }, taxes.Select(t => t.Jurisdiction.Code + " " + t.TaxType.Code));
            Assert.IsAssignableFrom<IPrirorioCompanyFederalTax>(taxes[0]);
            // Index 2 relies on the order asserted above.
            IPrirorioCompanyStateTax unemployment = (IPrirorioCompanyStateTax)taxes[2];
            Assert.Equal(3.4M, unemployment.ExperienceRates.GetExperienceRate(Payroll.Rows(unemployment.ExperienceRates).Single()).Rate);
            Assert.Equal(2, company.Employees.Count);
        }

        [Fact]
        public void EmployeeHoldsDeductionsJurisdictionsAndPayrunLines()
        {
            IPrirorioEmployee ann = Ann;
            Assert.Equal("Lee, Ann", ann.FullName);
            // The same object again, whether reached from the company view or from the employee.
            Assert.Same(Company, ann.Company);

            IPrirorioEmployeeDeduction deduction = ann.Deductions.GetEmployeeDeduction(Payroll.Rows(ann.Deductions).Single());
            Assert.Equal(80.00M, deduction.Amount);
            Assert.Equal("401K", deduction.CompanyDeduction.Code);
            Assert.True(deduction.ValidTo.IsNull);

            var jurisdictions = Payroll.Rows(ann.Jurisdictions).Select(ann.Jurisdictions.GetEmployeeJurisdiction).ToList();
            Assert.Equal(new[] { "US S 1", "CA S 1" },
                jurisdictions.Select(j => j.Jurisdiction.Code + " " + j.FilingStatus.FilingStatusCode + " " + j.TotalAllowances));
            Assert.Same(ann, jurisdictions[0].Employee);

            IPrirorioPayrunSummaryLine line = ann.PayrunSummarys.GetPayrunSummaryLine(Payroll.Rows(ann.PayrunSummarys).Single());
            Assert.Equal("PE-2024-01-E1", line.PayrunEntryCode);

            Assert.Equal("Ann Lee", ann.GetEmployeeAccount().Name);
            // The other employee is found by excluding the AnnLee GUID; with no account for it in
            // the host file, GetEmployeeAccount returns null.
            Assert.Null(_payroll.Employees.GetEmployee(Payroll.Rows(_payroll.Employees).Single(r => _payroll.Employees.GetEmployee(r).EmployeeGuid != AnnLee)).GetEmployeeAccount());
        }

        [Fact]
        public void PayrunLinesCarryTheirEarningsDeductionsTaxesDisbursementsAndPostings()
        {
            IPrirorioPayrun payrun = _payroll.Payruns.GetPayrun(Payrun);
            Assert.Equal("PR-2024-01", payrun.PayrunCode);
            // The payrun totals span both employees' lines: the AnnLee line below accounts for
            // 1600.00 of earnings, 80.00 of deductions and 197.60 of tax.
            Assert.Equal(new[] { 3600.00M, 180.00M, 444.60M }, new[] { payrun.TotalEarnings, payrun.TotalDeductions, payrun.TotalTax });
            Assert.Equal(new DateTime(2024, 1, 19), payrun.CheckDate);

            IPrirorioPayrunSummaryLine line = payrun.PayrunSummary.GetPayrunSummaryLine(
                Payroll.Rows(payrun.PayrunSummary).Single(r => payrun.PayrunSummary.GetPayrunSummaryLine(r).Employee.EmployeeGuid == AnnLee));
            // Net pay follows from the line's parts: 1600.00 earnings minus the 80.00 deduction
            // minus 152.00 and 45.60 of tax gives 1322.40. The same figure is asserted below for
            // the check and the net-pay credit.
            Assert.Equal(1322.40M, line.NetPay);
            Assert.Same(payrun, line.Payrun);

            IPrirorioPayrunEarningLine earning = line.Earnings.GetPayrunEarningLine(Payroll.Rows(line.Earnings).Single());
            Assert.Equal(new[] { 1600.00M, 80M }, new[] { earning.Amount, earning.Hours });
            Assert.Equal("REG", earning.CompanyEarning.Code);
            IPrirorioGLTransLine wages = earning.GLTransactions.GetGLTransLine(Payroll.Rows(earning.GLTransactions).Single());
            Assert.Equal(1600.00M, wages.Debit);
            // The concrete class exposes Payrun, and the account interface resolves the posting to
            // the host's wages account added by the fixture.
            Assert.Same(payrun, ((PrirorioGLTransLine)wages).Payrun);
            Assert.Equal("Wages expense", ((IPrirorioPayrunAccount)wages).FinancialAccount.Name);

            IPrirorioPayrunDeductionLine deduction = line.Deductions.GetPayrunDeductionLine(Payroll.Rows(line.Deductions).Single());
            Assert.Equal(80.00M, deduction.Amount);
            // The deduction's employee is the same object the Ann property returns, so the
            // employee view hands out one shared object per employee.
            Assert.Same(Ann, deduction.EmployeeDeduction.Employee);

            var taxes = Payroll.Rows(line.Taxes).Select(line.Taxes.GetPayrunTaxLine).ToList();
            Assert.Equal(new[] { "US FIT 152.00", "CA SIT 45.60" }, taxes.Select(t => t.Jurisdiction.Code + " " + t.TaxType.Code + " " + t.Amount));
            // Each tax line links to the employee's jurisdiction record, here the federal one.
            Assert.Equal("US", taxes[0].EmployeeJurisdiction.Jurisdiction.Code);

            IPrirorioPayrunDisbursementLine check = line.Disbursements.GetPayrunDisbursement(Payroll.Rows(line.Disbursements).Single());
            Assert.Equal(PrirorioPayrunDisbursementLineType.CheckLine, check.LineType);
            Assert.Equal(1322.40M, check.Amount);

            // Each breakdown view holds two rows for this line; the first reportable row pairs
            // federal income tax with regular earnings.
            Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { line.Gross.Count, line.TaxableEarnings.Count, line.PreTaxDeductions.Count, line.ReportableEarnings.Count });
            IPrirorioPayrunReportableEarningLine reportable = line.ReportableEarnings.GetPayrunReportableEarningLine(Payroll.Rows(line.ReportableEarnings)[0]);
            Assert.Equal("US FIT REG", reportable.Jurisdiction.Code + " " + reportable.TaxType.Code + " " + reportable.EarningsTaxability.Code);
            Assert.Equal(1600.00M, line.Gross.GetPayrunGrossLine(Payroll.Rows(line.Gross)[0]).Amount);
            // Both GLNetPay and the line's single ledger posting credit the net pay computed
            // above.
            Assert.Equal(1322.40M, line.GLNetPay.Credit);
            Assert.Equal(1322.40M, line.GLTransactions.GetGLTransLine(Payroll.Rows(line.GLTransactions).Single()).Credit);
        }

        [Fact]
        public void ALineCheckDateOfItsOwnReadsBackInsteadOfTheSummaryDate()
        {
            // Synchronizes a separate instance because this test writes check dates, and the
            // shared fixture must stay unchanged.
            IPrirorioPayrun payrun = Payroll.SynchronizedOffline().Payruns.GetPayrun(Payrun);
            IPrirorioPayrunSummaryLine line = payrun.PayrunSummary.GetPayrunSummaryLine(Payroll.Rows(payrun.PayrunSummary)[0]);
            SqlDateTime own = new SqlDateTime(2024, 1, 22);
            PrirorioPayrunGrossLine gross = (PrirorioPayrunGrossLine)line.Gross.GetPayrunGrossLine(Payroll.Rows(line.Gross)[0]);
            PrirorioPayrunTaxableEarningLine taxable = (PrirorioPayrunTaxableEarningLine)line.TaxableEarnings.GetPayrunTaxableEarningLine(Payroll.Rows(line.TaxableEarnings)[0]);
            PrirorioPayrunPreTaxDeductionLine preTax = (PrirorioPayrunPreTaxDeductionLine)line.PreTaxDeductions.GetPayrunPreTaxDeductionLine(Payroll.Rows(line.PreTaxDeductions)[0]);
            PrirorioPayrunReportableEarningLine reportable = (PrirorioPayrunReportableEarningLine)line.ReportableEarnings.GetPayrunReportableEarningLine(Payroll.Rows(line.ReportableEarnings)[0]);

            // Sets a date unlike the summary's, so a line that fell back to the summary date would
            // fail the comparison below.
            gross.CheckDate = taxable.CheckDate = preTax.CheckDate = reportable.CheckDate = own;

            // Guards the test: were the summary date equal to the one set, the final assertion
            // would prove nothing.
            Assert.NotEqual(own.Value, line.CheckDate.Value);
            Assert.Equal(new[] { own, own, own, own }, new[] { gross.CheckDate, taxable.CheckDate, preTax.CheckDate, reportable.CheckDate });
        }

        [Fact]
        public void JurisdictionsTaxTypesAndTaxabilitiesHoldTheDefinitions()
        {
            IPrirorioJurisdiction federal = _payroll.Jurisdictions.GetJurisdiction(Payroll.Rows(_payroll.Jurisdictions)[0]);
            Assert.Equal(PrirorioJurisdictionType.Federal, federal.Type);
            // Filing statuses read single then married, and each points back to the same
            // jurisdiction object.
            Assert.Equal(new[] { "S", "M" }, Payroll.Rows(federal.FilingStatuses).Select(r => federal.FilingStatuses.GetJurisdictionFilingStatus(r).FilingStatusCode));
            Assert.Same(federal, federal.FilingStatuses.GetJurisdictionFilingStatus(Payroll.Rows(federal.FilingStatuses)[0]).Jurisdiction);

            // Only the unemployment tax type is employer paid.
            Assert.Equal(new[] { "FIT False", "SIT False", "SUI True" },
                Payroll.Rows(_payroll.TaxTypes).Select(r => _payroll.TaxTypes.GetTaxType(r)).Select(t => t.Code + " " + t.EmployerPaid));
            Assert.Equal("REG", _payroll.EarningTaxabilities.GetEarningTaxability(Payroll.Rows(_payroll.EarningTaxabilities).Single()).Code);
            Assert.Equal("401K", _payroll.DeductionTaxabilities.GetDeductionTaxability(Payroll.Rows(_payroll.DeductionTaxabilities).Single()).Code);
        }

        [Fact]
        public void LookupsHonourEffectiveDatesAndMissWithNull()
        {
            IPrirorioEmployee ann = Ann;
            IPrirorioCompanyDeduction plan = Company.Deductions.GetCompanyDeduction(Payroll.Rows(Company.Deductions).Single());
            PrirorioEmployeeDeductionView deductions = (PrirorioEmployeeDeductionView)ann.Deductions;
            // The plan has a start and no end: a date far after the start finds the deduction, and
            // a date before the start finds none.
            Assert.NotNull(deductions.GetEmployeeDeduction(ann, plan, new DateTime(2030, 6, 1)));
            Assert.Null(deductions.GetEmployeeDeduction(ann, plan, new DateTime(2023, 12, 31)));
            // The date filters read the same under a culture that writes dates day first.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Day 13 cannot be a month, so a filter that formatted the date through the culture
            // and parsed it back month first would fail here.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.NotNull(deductions.GetEmployeeDeduction(ann, plan, new DateTime(2030, 6, 13)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            IPrirorioCompanyStateTax unemployment = (IPrirorioCompanyStateTax)Company.Taxes.GetCompanyTax(Payroll.Rows(Company.Taxes)[2]);
            PrirorioExperienceRateView rates = (PrirorioExperienceRateView)unemployment.ExperienceRates;
            // The experience rate's period ends on the last day of its year: that day matches and
            // the next day does not.
            Assert.NotNull(rates.GetExperienceRate(new DateTime(2024, 12, 31)));
            Assert.Null(rates.GetExperienceRate(new DateTime(2025, 1, 1)));

            // Misses return null rather than throwing, whether looked up by a code or by a GUID
            // that is not present.
            Assert.Null(((PrirorioCompanyEarningView)Company.Earnings).GetCompanyEarning("OT"));
            Assert.Null(_payroll.Employees.GetEmployee(Guid.NewGuid()));
            Assert.Null(_payroll.Payruns.GetPayrun(Guid.NewGuid()));
            Assert.Null(_payroll.Companies.GetCompany(Guid.NewGuid()));
        }

        [Fact]
        public void EachComVisibleSdkInterfaceHasItsOwnId()
        {
            // Collects every interface in the SDK assembly that declares a GuidAttribute and
            // requires the ids to be pairwise distinct, since two COM interfaces sharing an id
            // would collide.
            var ids = typeof(IPrirorioPayrollInstance).Assembly.GetTypes()
                .Where(t => t.IsInterface && t.IsDefined(typeof(GuidAttribute), false)).Select(t => t.GUID).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());
        }
    }
}
