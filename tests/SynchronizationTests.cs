using System;
using System.IO;
using System.Linq;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk;
using Prirorio.Sdk.Diagnostics;
using Xunit;

namespace Tests
{
    /// <summary>The host loads the payroll add-in; offline synchronization fills the views; the log.</summary>
    public class SynchronizationTests
    {
        [Fact]
        public void HostCreatesThePayrollExtensionForItsCompany()
        {
            SmallBusinessInstance sba = Payroll.OpenCompany();

            IPrirorioPayrollInstance payroll = Payroll.Extension(sba);

            Assert.IsType<PayrollInstance>(payroll);
            Assert.Same(payroll, Payroll.Extension(sba));
            Assert.Same(sba, payroll.SmallBusinessInstance);
            Assert.NotNull(payroll.LoginCredential);
            Assert.Equal(0, payroll.Payruns.Count);
        }

        [Fact]
        public void OfflineSynchronizationLoadsTheEmbeddedData()
        {
            IPrirorioPayrollInstance payroll = Payroll.SynchronizedOffline();

            Assert.Equal("Harbor Lane Bakery LLC", payroll.Companies.GetCompany(Payroll.Rows(payroll.Companies).Single()).Name);
            Assert.Equal(new[] { "Lee, Ann", "Ng, Bob" }, Payroll.Rows(payroll.Employees).Select(r => payroll.Employees.GetEmployee(r).FullName));
            Assert.Equal(3600.00M, payroll.Payruns.GetPayrun(Payroll.Rows(payroll.Payruns).Single()).TotalEarnings);
        }

        [Fact]
        public void SecondSynchronizationUpdatesRowsInsteadOfAddingThem()
        {
            IPrirorioPayrollInstance payroll = Payroll.SynchronizedOffline();
            Func<int[]> counts = () =>
            {
                IPrirorioCompany company = payroll.Companies.GetCompany(Payroll.Rows(payroll.Companies).Single());
                IPrirorioEmployee employee = payroll.Employees.GetEmployee(Payroll.Rows(payroll.Employees)[0]);
                return new[] { payroll.Employees.Count, payroll.Payruns.Count, company.Deductions.Count, company.Taxes.Count,
                               employee.Deductions.Count, employee.Jurisdictions.Count, payroll.Jurisdictions.Count };
            };
            int[] first = counts();

            ((IPrirorioPayrollInstanceInternal)payroll).Synchronize(SynchronizationMode.OfflineTestDataOnly);

            Assert.Equal(new[] { 2, 1, 1, 3, 1, 2, 2 }, first);
            Assert.Equal(first, counts());
        }

        [Fact]
        public void LoggedMessageCarriesItsArguments()
        {
            string logs = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Small Business Accounting"), "Logs");
            Directory.CreateDirectory(logs);
            string log = Path.Combine(logs, "PayrollSDK.log");
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            SmallBusinessInstance sba = Payroll.OpenCompany();
            sba.EnableDiagnosticLog = true;
            Logger.SetInstance(sba);
            try
            {
                Logger.Error("SynchronizationFailed", "disk full " + sba.CompanyName);
            }
            finally
            {
                sba.EnableDiagnosticLog = false;
            }

            string written = File.ReadAllText(log).Substring((int)before);
            Assert.Contains("Synchronization failed: disk full " + sba.CompanyName, written);
            Assert.DoesNotContain("Invalid MessageKey", written);
        }

        [Fact]
        public void EnumerationFactoryConvertsCodesAndRejectsUnknownOnes()
        {
            Assert.Equal(PrirorioTaxDepositFrequency.Semiweekly, EnumerationFactory.CreateTaxDepositFrequencyEnum("s"));
            Assert.Equal(PrirorioDeductionClass.NonQualifiedSection457, EnumerationFactory.CreateDeductionClassEnum("SEC457"));
            Assert.Equal(PrirorioDeductionClass.None, EnumerationFactory.CreateDeductionClassEnum(null));
            Assert.Equal(PrirorioEarningsClass.None, EnumerationFactory.CreateEarningsClassEnum("NA"));
            Assert.Equal(PrirorioPayrunDisbursementStatus.VoidAndReplaced, EnumerationFactory.CreatePayrunDisbursementStatusEnum("VR"));
            Assert.Equal(PrirorioPayrunDisbursementStock.ThreeOnPageWithReceipt, EnumerationFactory.CreatePayrunDisbursementStockEnum("3-page-rcpt"));

            PayrollException bad = Assert.Throws<PayrollException>(() => EnumerationFactory.CreateEarningsClassEnum("XYZ"));

            Assert.Equal(PayrollExceptionType.BadEnumerationCode, bad.ExceptionType);
            Assert.Equal("The code 'XYZ' is not a valid EarningsClass code.", bad.Message);
        }
    }
}
