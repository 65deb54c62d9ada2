/*
 * Checks four things: the payroll extension the host creates for a company, offline
 * synchronization filling the views from embedded data, reloads of edited payrun definitions, and
 * the diagnostic log and enumeration code conversions. Most tests start from Payroll.OpenCompany
 * or Payroll.SynchronizedOffline. Each call opens a company under a new random name with its own
 * extension. ReloadDefinitions runs a full offline synchronization first. It then passes an edited
 * copy of the definitions through SynchronizationManager, so assertions can compare the merged
 * result against the counts of the embedded data.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk;
using Prirorio.Sdk.Diagnostics;
using Prirorio.Sdk.Synchronization;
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
            // Asking twice must return the very same object, so the host keeps one extension per
            // company rather than building one per lookup.
            Assert.Same(payroll, Payroll.Extension(sba));
            Assert.Same(sba, payroll.SmallBusinessInstance);
            Assert.NotNull(payroll.LoginCredential);
            // Before any synchronization the payrun view is empty.
            Assert.Equal(0, payroll.Payruns.Count);
        }

        [Fact]
        public void OfflineSynchronizationLoadsTheEmbeddedData()
        {
            IPrirorioPayrollInstance payroll = Payroll.SynchronizedOffline();

            // Single() also asserts that the embedded data holds exactly one company row and
            // exactly one payrun row.
            Assert.Equal("Harbor Lane Bakery LLC", payroll.Companies.GetCompany(Payroll.Rows(payroll.Companies).Single()).Name);
            // Employees read back in view order, with FullName written as last name, comma, first
            // name.
            Assert.Equal(new[] { "Lee, Ann", "Ng, Bob" }, Payroll.Rows(payroll.Employees).Select(r => payroll.Employees.GetEmployee(r).FullName));
            Assert.Equal(3600.00M, payroll.Payruns.GetPayrun(Payroll.Rows(payroll.Payruns).Single()).TotalEarnings);
        }

        [Fact]
        public void SecondSynchronizationUpdatesRowsInsteadOfAddingThem()
        {
            IPrirorioPayrollInstance payroll = Payroll.SynchronizedOffline();
            // Re-reads every entity on each call, so the second call reflects whatever the second
            // synchronization left in the views.
            Func<int[]> counts = () =>
            {
                IPrirorioCompany company = payroll.Companies.GetCompany(Payroll.Rows(payroll.Companies).Single());
                IPrirorioEmployee employee = payroll.Employees.GetEmployee(Payroll.Rows(payroll.Employees)[0]);
                return new[] { payroll.Employees.Count, payroll.Payruns.Count, company.Deductions.Count, company.Taxes.Count,
                               employee.Deductions.Count, employee.Jurisdictions.Count, payroll.Jurisdictions.Count };
            };
            int[] first = counts();

            ((IPrirorioPayrollInstanceInternal)payroll).Synchronize(SynchronizationMode.OfflineTestDataOnly);

            // Pinning the first counts to the embedded data makes the equality below meaningful:
            // rows were matched and updated, not appended. Had rows been added, for example, the
            // two employees would have become four.
            Assert.Equal(new[] { 2, 1, 1, 3, 1, 2, 2 }, first);
            Assert.Equal(first, counts());
        }

        /// <summary>Synchronizes the embedded data, then loads the embedded definitions again as changed by the caller.</summary>
        private static PayrollInstanceInternal ReloadDefinitions(Action<XmlDocument> change)
        {
            // Uses the internal instance directly so the tests can read its Company property after
            // the reload.
            PayrollInstanceInternal payroll = new PayrollInstanceInternal(Payroll.OpenCompany());
            payroll.Synchronize(SynchronizationMode.OfflineTestDataOnly);
            XmlDocument definitions = new XmlDocument();
            // Reads the definitions file again from PayrollServerProcess.Data, so the caller's
            // edit applies on top of data already stored.
            definitions.Load(Path.Combine(PayrollServerProcess.Data, "PayrunDefsData.xml"));
            change(definitions);
            // The edited root element goes through a second definitions load over the stored rows;
            // no further synchronization runs.
            new SynchronizationManager(payroll).LoadPayrollDefinitions(definitions.DocumentElement);
            return payroll;
        }

        private static IPrirorioEmployee FirstEmployee(IPrirorioPayrollInstance payroll)
        {
            return payroll.Employees.GetEmployee(Payroll.Rows(payroll.Employees)[0]);
        }

        [Fact]
        public void DefinitionsWithoutDeductionsOrJurisdictionListsKeepWhatIsStored()
        {
            PayrollInstanceInternal payroll = ReloadDefinitions(definitions =>
            {
                // ToList copies the matches first because GetElementsByTagName returns a live
                // list, and removing nodes while enumerating it would skip entries.
                foreach (string name in new[] { "Deductions", "JurisdictionList" })
                    foreach (XmlNode node in definitions.GetElementsByTagName(name).Cast<XmlNode>().ToList())
                        node.ParentNode.RemoveChild(node);
            });

            // The counts equal those after the first synchronization (one company deduction, two
            // employee jurisdictions), so absent lists leave stored rows in place instead of
            // clearing them.
            Assert.Equal(1, payroll.Company.Deductions.Count);
            Assert.Equal(2, FirstEmployee(payroll).Jurisdictions.Count);
        }

        [Fact]
        public void AJurisdictionWithALaterStartDateIsAddedBesideTheEarlierPeriod()
        {
            PayrollInstanceInternal payroll = ReloadDefinitions(definitions =>
            {
                // The first EmployeeJurisdiction element is the first employee's federal entry,
                // which starts with one allowance.
                XmlNode federal = definitions.GetElementsByTagName("EmployeeJurisdiction")[0];
                federal["TotalAllowances"].InnerText = "3";
                federal["EffectiveFromDate"].InnerText = "2024-07-01";
            });

            IPrirorioEmployeeJurisdictionView jurisdictions = FirstEmployee(payroll).Jurisdictions;
            // The earlier federal row keeps its one allowance and the edited one is appended as a
            // third row, so a later start date adds a period instead of overwriting the old one.
            Assert.Equal(new[] { "US 2024-01-01 1", "CA 2024-01-01 1", "US 2024-07-01 3" },
                Payroll.Rows(jurisdictions).Select(jurisdictions.GetEmployeeJurisdiction)
                    .Select(j => j.Jurisdiction.Code + " " + j.ValidFrom.Value.ToString("yyyy-MM-dd") + " " + j.TotalAllowances));
        }

        [Fact]
        public void LoggedMessageCarriesItsArguments()
        {
            string logs = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Small Business Accounting"), "Logs");
            Directory.CreateDirectory(logs);
            string log = Path.Combine(logs, "PayrollSDK.log");
            // Records the existing length so that only text appended by this test is checked; the
            // file can already hold output from earlier runs.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            SmallBusinessInstance sba = Payroll.OpenCompany();
            sba.EnableDiagnosticLog = true;
            // The logger takes its settings from the instance set here, so the company with
            // logging enabled must be set before Error is called.
            Logger.SetInstance(sba);
            try
            {
                Logger.Error("SynchronizationFailed", "disk full " + sba.CompanyName);
            }
            finally
            {
                // Turns logging off again in finally, because the logger keeps this company set
                // after the test ends.
                sba.EnableDiagnosticLog = false;
            }

            // Skips what the file held before the test, then expects the key to be expanded to its
            // message text with the argument appended.
            string written = File.ReadAllText(log).Substring((int)before);
            Assert.Contains("Synchronization failed: disk full " + sba.CompanyName, written);
            // The key lookup must not fall back to the invalid-key text.
            Assert.DoesNotContain("Invalid MessageKey", written);
        }

        [Fact]
        public void EnumerationFactoryConvertsCodesAndRejectsUnknownOnes()
        {
            // Codes map to members case by case: a single lower-case letter, a short mnemonic, a
            // hyphenated stock code; null and NA both give None.
            Assert.Equal(PrirorioTaxDepositFrequency.Semiweekly, EnumerationFactory.CreateTaxDepositFrequencyEnum("s"));
            Assert.Equal(PrirorioDeductionClass.NonQualifiedSection457, EnumerationFactory.CreateDeductionClassEnum("SEC457"));
            Assert.Equal(PrirorioDeductionClass.None, EnumerationFactory.CreateDeductionClassEnum(null));
            Assert.Equal(PrirorioEarningsClass.None, EnumerationFactory.CreateEarningsClassEnum("NA"));
            Assert.Equal(PrirorioPayrunDisbursementStatus.VoidAndReplaced, EnumerationFactory.CreatePayrunDisbursementStatusEnum("VR"));
            Assert.Equal(PrirorioPayrunDisbursementStock.ThreeOnPageWithReceipt, EnumerationFactory.CreatePayrunDisbursementStockEnum("3-page-rcpt"));

            // An unknown code throws a PayrollException of type BadEnumerationCode whose message
            // quotes both the code and the enumeration name.
            PayrollException bad = Assert.Throws<PayrollException>(() => EnumerationFactory.CreateEarningsClassEnum("XYZ"));

            Assert.Equal(PayrollExceptionType.BadEnumerationCode, bad.ExceptionType);
            Assert.Equal("The code 'XYZ' is not a valid EarningsClass code.", bad.Message);
        }
    }
}
