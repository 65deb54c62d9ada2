// The host's part for the payroll add-in, played with the accounting host stand-in: open a
// company with its financial accounts, run the registered add-in installer's setup, get the PayrollInstance extension, set
// credentials, synchronize or call the ISbaPayrollV2 members, add the employees' host accounts,
// and print the views.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk;

namespace PayrollHost
{
    /// <summary>
    /// Console driver. Every command opens the company and runs installer setup. Every command
    /// except setup then fills the payroll extension in one of three ways, links employees to host
    /// accounts and prints all views. Exit codes: 0 success, 2 usage, 1 for any failure or when no
    /// installer is registered.
    /// </summary>
    internal static class Program
    {
        private const string Usage =
            "usage: PayrollHost setup | offline [--log] | download SERVICE_URL USER PASSWORD | online USER PASSWORD [PIN]\n" +
            "       each takes [--company NAME] (default \"Sample Company\")";

        private static int Main(string[] args)
        {
            List<string> words = new List<string>(args);
            // Both flags are stripped before the command is matched, so they may appear anywhere
            // and the word counts below cover only the remaining words. List.Remove drops just the
            // first "--log" and reports whether it found one. For example, "offline --company Acme
            // --log" leaves ["offline"].
            bool log = words.Remove("--log");
            string company = "Sample Company";
            int at = words.IndexOf("--company");
            // A trailing "--company" with no name after it stays in the list. For example, "setup
            // --company" keeps two words, which fails the check below.
            if (at >= 0 && at + 1 < words.Count)
            {
                company = words[at + 1];
                words.RemoveRange(at, 2);
            }
            // No words leaves the empty command, which matches nothing and prints usage.
            string command = words.Count > 0 ? words[0] : "";
            // Counts include the command itself. download needs URL, user and password (4 words);
            // online needs user and password plus an optional PIN (3 or 4).
            if (!(command == "setup" && words.Count == 1 || command == "offline" && words.Count == 1 ||
                  command == "download" && words.Count == 4 || command == "online" && (words.Count == 3 || words.Count == 4)))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            try
            {
                SmallBusinessInstance sba = new SmallBusinessInstance(company, "(local)", "6F9619FF-8B86-D011-B42D-00C04FC964FF");
                // The accounts are added in this order on every run, before setup and
                // synchronization.
                Console.WriteLine("Opened company \"{0}\" on {1}", sba.CompanyName, sba.ServerName);
                // The company's financial accounts that the payroll postings name, keys 1 to 5.
                foreach (string account in new[] { "Payroll checking", "Wages expense", "401(k) payable", "Federal withholding payable", "State withholding payable" })
                    sba.AddFinancialAccount(account);
                // Directory.CreateDirectory makes every missing level of the path and does nothing
                // when the folder already exists.
                if (log)
                {
                    // The host creates the log folder when the company's diagnostic log is turned on.
                    Directory.CreateDirectory(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                        "Small Business Accounting"), "Logs"));
                    sba.EnableDiagnosticLog = true;
                }
                // Setup runs for every command and comes before the payroll extension is fetched.
                // A false return exits with 1, and the setup command stops right after it.
                if (!SetUp(sba))
                    return 1;
                if (command == "setup")
                    return 0;

                // The extension is found by interface type among the company's instance
                // extensions. Synchronize is reached through the internal interface, so the same
                // object is cast to it below.
                IPrirorioPayrollInstance payroll = (IPrirorioPayrollInstance)sba.InstanceExtensions.GetExtensionByType(typeof(IPrirorioPayrollInstance));
                // offline loads test data with no credentials. online sets the login credential
                // first, then synchronizes. download signs in itself, then calls Initialize,
                // DownloadGL and SyncOnLogout in that order.
                if (command == "offline")
                {
                    ((IPrirorioPayrollInstanceInternal)payroll).Synchronize(SynchronizationMode.OfflineTestDataOnly);
                }
                else if (command == "online")
                {
                    payroll.LoginCredential.UserName = words[1];
                    payroll.LoginCredential.Password = words[2];
                    // Without a fourth word the PIN is set to null rather than left as it was.
                    payroll.LoginCredential.PayrollPin = words.Count > 3 ? words[3] : null;
                    ((IPrirorioPayrollInstanceInternal)payroll).Synchronize(SynchronizationMode.Online);
                }
                else
                {
                    // words[1] to words[3] are service URL, user and password. The cookies from
                    // SignIn go to Initialize, and the service URL alone goes to DownloadGL and
                    // SyncOnLogout.
                    payroll.Initialize(sba, SignIn(words[1], words[2], words[3]), null);
                    payroll.DownloadGL(words[1], null);
                    payroll.SyncOnLogout(words[1], null);
                }
                // Runs after the data is loaded, so newly synchronized employees get accounts, and
                // before Print, whose employee lines show each host account.
                AddEmployeeAccounts(sba, payroll);
                Print(payroll);
                return 0;
            }
            catch (Exception ex)
            {
                // A PayrollException is reported with its ExceptionType in parentheses before the
                // message; any other exception prints only its message.
                Console.Error.WriteLine("Error: " + (ex is PayrollException ? "PayrollException (" + ((PayrollException)ex).ExceptionType + "): " : "") + ex.Message);
                return 1;
            }
        }

        /// <summary>Runs the setup of each registered add-in installer for this company, as the host does on opening it.</summary>
        private static bool SetUp(SmallBusinessInstance sba)
        {
            // Each registration names an assembly and a type. The type is created by reflection as
            // a loader, and the loader returns the installer matching this company. NeedToSetup
            // decides whether Setup runs, so on a company already set up this only prints lines.
            IList<IAddInInstallerInformationV2> registrations = sba.ListAddInInstallers();
            if (registrations.Count == 0)
            {
                Console.WriteLine("No add-in installer is registered: run PayrollSdkRegistrar.exe first.");
                return false;
            }
            foreach (IAddInInstallerInformationV2 info in registrations)
            {
                Console.WriteLine("Add-in installer \"{0}\": {1} from {2}", info.AddInInstallerName, info.InvokeType, info.InstallerLoaderAssemblyName.Name);
                // Assembly.Load resolves the registered assembly name, and CreateInstance builds
                // InvokeType with its public parameterless constructor.
                IAddInInstallerLoaderV2 loader = (IAddInInstallerLoaderV2)Assembly.Load(info.InstallerLoaderAssemblyName).CreateInstance(info.InvokeType);
                IAddInInstallerV2 installer = (IAddInInstallerV2)loader.GetMatchingInstallerInstance(sba);
                if (installer.NeedToSetup(sba))
                {
                    installer.Setup(sba);
                    Console.WriteLine("  set up the payroll schema of \"{0}\"", sba.CompanyName);
                }
                else
                {
                    Console.WriteLine("  nothing to set up for \"{0}\"", sba.CompanyName);
                }
            }
            // Returns true once every registered installer has been visited, whether or not any
            // needed setup.
            return true;
        }

        /// <summary>Signs in to the payroll service's login page, as the host's own payroll sign-in does, and keeps its cookies.</summary>
        private static CookieContainer SignIn(string serviceUrl, string user, string password)
        {
            CookieContainer cookies = new CookieContainer();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(serviceUrl), "/payroll/login.aspx"));
            request.Method = "POST";
            // The container attached here collects the cookies the service sets, and it is
            // returned for Initialize to use.
            request.CookieContainer = cookies;
            request.ContentType = "application/x-www-form-urlencoded";
            // Values are escaped so that "&" or "=" in a password cannot split the form: "a&b" is
            // sent as "a%26b".
            byte[] form = Encoding.UTF8.GetBytes("UserName=" + Uri.EscapeDataString(user) + "&Password=" + Uri.EscapeDataString(password) + "&LoginButton=Log+in");
            using (Stream body = request.GetRequestStream())
                body.Write(form, 0, form.Length);
            // Success is judged by where the response ended up. ResponseUri is the address after
            // redirects, and the sign-in counts only if its path, lower-cased, contains
            // cmnmainframe.aspx. Otherwise UnauthorizedAccessException is thrown, and Main reports
            // it with exit 1.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                if (response.ResponseUri.AbsolutePath.ToLower().IndexOf("cmnmainframe.aspx") < 0)
                    throw new UnauthorizedAccessException("The payroll service refused the sign-in of " + user + ".");
            return cookies;
        }

        /// <summary>Gives each payroll employee that has no employee account in the company one, carrying its payroll id.</summary>
        private static void AddEmployeeAccounts(SmallBusinessInstance sba, IPrirorioPayrollInstance payroll)
        {
            // Only employees for which GetEmployeeAccount returns null get an account.
            foreach (DataRow row in Rows(payroll.Employees))
            {
                IPrirorioEmployee employee = payroll.Employees.GetEmployee(row);
                // The account is named by FullName and carries the employee Guid in braces format
                // ("B"), such as {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
                if (employee.GetEmployeeAccount() == null)
                    sba.AddEmployeeAccount(employee.FullName, employee.EmployeeGuid.ToString("B"));
            }
        }

        /// <summary>
        /// Lazily yields the DataRow behind each row of the view's DataView, in the DataView's
        /// order, after its sort and filter.
        /// </summary>
        private static IEnumerable<DataRow> Rows(IBaseView view)
        {
            foreach (DataRowView row in view.DataView)
                yield return row.Row;
        }

        /// <summary>
        /// A null SqlDateTime prints as "-"; otherwise only the year-month-day part prints.
        /// </summary>
        private static string Day(SqlDateTime date)
        {
            return date.IsNull ? "-" : date.Value.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Prints "-" for a missing optional reference, such as a deduction with no taxability.
        /// </summary>
        private static string Code(IPrirorioSupportingTable table)
        {
            return table == null ? "-" : table.Code;
        }

        /// <summary>
        /// Walks the views from the top down. First come the shared lookup tables: jurisdictions
        /// with their filing statuses, tax types, and earning and deduction taxabilities. Next come
        /// the payroll companies with their bank accounts, deductions, earnings and taxes, then
        /// employees, then payruns down to their posting lines. Each nested level is indented two
        /// more spaces. Optional references print as "-" when null.
        /// </summary>
        private static void Print(IPrirorioPayrollInstance payroll)
        {
            foreach (DataRow row in Rows(payroll.Jurisdictions))
            {
                IPrirorioJurisdiction jurisdiction = payroll.Jurisdictions.GetJurisdiction(row);
                Console.Write("Jurisdiction {0} {1} ({2}), filing statuses:", jurisdiction.Code, jurisdiction.Description, jurisdiction.Type);
                foreach (DataRow s in Rows(jurisdiction.FilingStatuses))
                    Console.Write(" {0}", jurisdiction.FilingStatuses.GetJurisdictionFilingStatus(s).FilingStatusCode);
                Console.WriteLine();
            }
            foreach (DataRow row in Rows(payroll.TaxTypes))
            {
                IPrirorioTaxType taxType = payroll.TaxTypes.GetTaxType(row);
                Console.WriteLine("Tax type {0} {1}{2}", taxType.Code, taxType.Description, taxType.EmployerPaid ? " (employer paid)" : "");
            }
            foreach (DataRow row in Rows(payroll.EarningTaxabilities))
            {
                IPrirorioEarningsTaxability taxability = payroll.EarningTaxabilities.GetEarningTaxability(row);
                Console.WriteLine("Earning taxability {0} {1}", taxability.Code, taxability.Description);
            }
            foreach (DataRow row in Rows(payroll.DeductionTaxabilities))
            {
                IPrirorioDeductionTaxability taxability = payroll.DeductionTaxabilities.GetDeductionTaxability(row);
                Console.WriteLine("Deduction taxability {0} {1}", taxability.Code, taxability.Description);
            }

            foreach (DataRow row in Rows(payroll.Companies))
            {
                IPrirorioCompany company = payroll.Companies.GetCompany(row);
                Console.WriteLine("Company {0} ({1}), service tier {2}", company.Name, company.CompanyGuid, company.PayrollServiceTier);
                foreach (DataRow r in Rows(company.BankAccounts))
                {
                    IPrirorioCompanyBankAccount account = company.BankAccounts.GetCompanyBankAccount(r);
                    Console.WriteLine("  Bank account {0} {1}, account {2}, transit {3}, from {4} to {5}", account.BankCode, account.BankName,
                        account.BankAccountNo, account.BankTransitNo, Day(account.ValidFrom), Day(account.ValidTo));
                }
                foreach (DataRow r in Rows(company.Deductions))
                {
                    IPrirorioCompanyDeduction deduction = company.Deductions.GetCompanyDeduction(r);
                    Console.WriteLine("  Deduction {0} {1}, class {2}, category {3}, taxability {4}, from {5} to {6}", deduction.Code, deduction.Description,
                        deduction.Class, deduction.Category, Code(deduction.DeductionTaxability), Day(deduction.ValidFrom), Day(deduction.ValidTo));
                }
                foreach (DataRow r in Rows(company.Earnings))
                {
                    IPrirorioCompanyEarning earning = company.Earnings.GetCompanyEarning(r);
                    Console.WriteLine("  Earning {0} {1}, class {2}, category {3}, taxability {4}, from {5} to {6}", earning.Code, earning.Description,
                        earning.Class, earning.Category, Code(earning.EarningTaxability), Day(earning.ValidFrom), Day(earning.ValidTo));
                }
                foreach (DataRow r in Rows(company.Taxes))
                {
                    IPrirorioCompanyTax tax = company.Taxes.GetCompanyTax(r);
                    Console.WriteLine("  Tax {0} {1}, deposit {2}, number {3}{4}", Code(tax.Jurisdiction), Code(tax.TaxType), tax.DepositFrequency,
                        tax.IdentificationNumber, tax.IdentificationNumberCheckDigit);
                    // Only taxes that also implement the state-tax interface carry experience
                    // rates; other taxes skip this block.
                    IPrirorioCompanyStateTax stateTax = tax as IPrirorioCompanyStateTax;
                    if (stateTax != null)
                        foreach (DataRow e in Rows(stateTax.ExperienceRates))
                        {
                            IPrirorioExperienceRate rate = stateTax.ExperienceRates.GetExperienceRate(e);
                            Console.WriteLine("    Experience rate {0} from {1} to {2}", rate.Rate, Day(rate.ValidFrom), Day(rate.ValidTo));
                        }
                }
            }

            foreach (DataRow row in Rows(payroll.Employees))
            {
                IPrirorioEmployee employee = payroll.Employees.GetEmployee(row);
                // Shows the link made by AddEmployeeAccounts, or "-" when there is none.
                IEmployeeAccount account = employee.GetEmployeeAccount();
                Console.WriteLine("Employee {0} ({1}), SSN {2}, host account {3}", employee.FullName, employee.EmployeeGuid, employee.SocialSecurityNumber,
                    account == null ? "-" : account.Name);
                foreach (DataRow r in Rows(employee.Deductions))
                {
                    IPrirorioEmployeeDeduction deduction = employee.Deductions.GetEmployeeDeduction(r);
                    Console.WriteLine("  Deduction {0}: amount {1}, limit {2}, goal {3}, from {4} to {5}",
                        deduction.CompanyDeduction == null ? "-" : deduction.CompanyDeduction.Code, deduction.Amount, deduction.DeductionLimit,
                        deduction.GoalAmount, Day(deduction.ValidFrom), Day(deduction.ValidTo));
                }
                foreach (DataRow r in Rows(employee.Jurisdictions))
                {
                    IPrirorioEmployeeJurisdiction jurisdiction = employee.Jurisdictions.GetEmployeeJurisdiction(r);
                    Console.WriteLine("  Jurisdiction {0}: filing status {1}, allowances {2}, residency {3}, from {4} to {5}", Code(jurisdiction.Jurisdiction),
                        jurisdiction.FilingStatus == null ? "-" : jurisdiction.FilingStatus.FilingStatusCode, jurisdiction.TotalAllowances,
                        jurisdiction.Residency, Day(jurisdiction.ValidFrom), Day(jurisdiction.ValidTo));
                }
            }

            foreach (DataRow row in Rows(payroll.Payruns))
            {
                IPrirorioPayrun payrun = payroll.Payruns.GetPayrun(row);
                Console.WriteLine("Payrun {0} ({1}, {2}), period {3:yyyy-MM-dd} to {4:yyyy-MM-dd}, check date {5:yyyy-MM-dd}: earnings {6}, deductions {7}, tax {8}",
                    payrun.PayrunCode, payrun.PayrunType, payrun.PayrunFrequency, payrun.PayPeriodStartDate, payrun.PayPeriodEndDate,
                    payrun.CheckDate, payrun.TotalEarnings, payrun.TotalDeductions, payrun.TotalTax);
                foreach (DataRow r in Rows(payrun.PayrunSummary))
                {
                    IPrirorioPayrunSummaryLine line = payrun.PayrunSummary.GetPayrunSummaryLine(r);
                    Console.WriteLine("  Line {0} {1}: hours {2}, earnings {3}, deductions {4}, tax {5}, net {6}", line.PayrunEntryCode,
                        line.Employee == null ? "-" : line.Employee.FullName, line.Hours, line.TotalEarnings, line.TotalDeductions, line.TotalTax, line.NetPay);
                    foreach (DataRow l in Rows(line.Earnings))
                    {
                        IPrirorioPayrunEarningLine earning = line.Earnings.GetPayrunEarningLine(l);
                        Console.WriteLine("    Earning {0}: {1} hours, amount {2}", earning.CompanyEarning == null ? "-" : earning.CompanyEarning.Code, earning.Hours, earning.Amount);
                        PrintPostings(earning.GLTransactions, "      ");
                    }
                    foreach (DataRow l in Rows(line.Deductions))
                    {
                        IPrirorioPayrunDeductionLine deduction = line.Deductions.GetPayrunDeductionLine(l);
                        // Either the employee deduction or its company deduction may be missing;
                        // in both cases the code prints "-".
                        Console.WriteLine("    Deduction {0}: amount {1}", deduction.EmployeeDeduction == null || deduction.EmployeeDeduction.CompanyDeduction == null
                            ? "-" : deduction.EmployeeDeduction.CompanyDeduction.Code, deduction.Amount);
                        PrintPostings(deduction.GLTransactions, "      ");
                    }
                    foreach (DataRow l in Rows(line.Taxes))
                    {
                        IPrirorioPayrunTaxLine tax = line.Taxes.GetPayrunTaxLine(l);
                        // Jurisdiction and tax type print only when the line has a company tax,
                        // and Code also guards each of them against null.
                        Console.WriteLine("    Tax {0} {1}: amount {2}, taxable wage {3}", tax.CompanyTax == null ? "-" : Code(tax.Jurisdiction),
                            tax.CompanyTax == null ? "-" : Code(tax.TaxType), tax.Amount, tax.TaxableWage);
                        PrintPostings(tax.GLTransactions, "      ");
                    }
                    foreach (DataRow l in Rows(line.Disbursements))
                    {
                        IPrirorioPayrunDisbursementLine disbursement = line.Disbursements.GetPayrunDisbursement(l);
                        Console.WriteLine("    {0}: amount {1}, status {2}", disbursement.LineType, disbursement.Amount, disbursement.Status);
                    }
                    // The summary line's own postings come after its earning, deduction and tax
                    // lines, indented one level less than theirs.
                    PrintPostings(line.GLTransactions, "    ");
                }
            }
        }

        /// <summary>
        /// Each posting is also cast to IPrirorioPayrunAccount to reach the host financial account
        /// it maps to. The raw Account value and that account's name print side by side, with "-"
        /// when the posting has no financial account.
        /// </summary>
        private static void PrintPostings(IPrirorioGLTransView postings, string indent)
        {
            foreach (DataRow row in Rows(postings))
            {
                IPrirorioGLTransLine posting = postings.GetGLTransLine(row);
                IFinancialAccount account = ((IPrirorioPayrunAccount)posting).FinancialAccount;
                Console.WriteLine("{0}GL account {1} ({2}): debit {3}, credit {4}", indent, posting.Account, account == null ? "-" : account.Name,
                    posting.Debit, posting.Credit);
            }
        }
    }
}
