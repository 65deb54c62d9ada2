using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Prirorio.Sdk;
using Prirorio.Sdk.Security;
using Xunit;

namespace Tests
{
    /// <summary>The payroll web site and SOAP service stand-in (out/PayrollServer.exe), started on a free port and killed on Dispose.</summary>
    public sealed class PayrollServerProcess : IDisposable
    {
        internal const string User = "ann", Password = "secret", Pin = "2468";
        internal static readonly string Out = Path.GetDirectoryName(typeof(PayrollServerProcess).Assembly.Location);
        internal static readonly string Data = Path.Combine(Out, "..", "PayrollLIB", "src", "Data", "Offline");
        private readonly Process _process;

        /// <summary>The site's address, http://127.0.0.1:PORT/.</summary>
        internal readonly string Url;

        public PayrollServerProcess()
            : this(Path.Combine(Data, "CompanyEmployeeData.xml"), Path.Combine(Data, "PayrunDefsData.xml"), Path.Combine(Data, "PayrunData.xml"))
        {
        }

        internal PayrollServerProcess(string companyEmployees, string definitions, string payruns)
        {
            // Port 0 lets the server pick a free port. Each argument is quoted so paths with
            // spaces stay whole.
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Join(" ", new[] {
                Path.Combine(Out, "PayrollServer.exe"), "0", User, Password, Pin, companyEmployees, definitions, payruns }.Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            TaskCompletionSource<string> listening = new TaskCompletionSource<string>();
            _process = new Process { StartInfo = start };
            // Only the first output line counts, because it names the listening address.
            // TrySetResult ignores the later request-log lines.
            _process.OutputDataReceived += (sender, e) => { if (e.Data != null) listening.TrySetResult(e.Data); };
            _process.Start();
            _process.BeginOutputReadLine();   // keeps draining the request log
            // The process is killed here because a throwing constructor leaves xUnit no fixture to
            // dispose.
            if (!listening.Task.Wait(TimeSpan.FromSeconds(30)))
            {
                Dispose();
                throw new TimeoutException("PayrollServer did not start.");
            }
            Url = listening.Task.Result.Substring(listening.Task.Result.IndexOf("http://"));
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited. That is
            // ignored so the handle is still released.
            try { _process.Kill(); _process.WaitForExit(); } catch (InvalidOperationException) { }
            _process.Dispose();
        }
    }

    /// <summary>
    /// The payroll add-in against the payroll service stand-in: the host's ISbaPayrollV2 calls with its signed-in
    /// session (issue 6), and the full synchronization that signs in through the login browser (issue 7).
    /// </summary>
    public class NetworkTests : IClassFixture<PayrollServerProcess>
    {
        /// <summary>
        /// One server is shared by every test in the class. Tests that need other data files start
        /// their own.
        /// </summary>
        private readonly PayrollServerProcess _server;

        public NetworkTests(PayrollServerProcess server)
        {
            _server = server;
        }

        /// <summary>The host's own payroll sign-in: POST the login form and keep the session cookies.</summary>
        private static CookieContainer SignIn(string url)
        {
            CookieContainer cookies = new CookieContainer();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(url), "/payroll/login.aspx"));
            request.Method = "POST";
            request.CookieContainer = cookies;
            request.ContentType = "application/x-www-form-urlencoded";
            // The fixed field values need no URL encoding, and "Log+in" is the button caption with
            // its space encoded.
            byte[] form = Encoding.UTF8.GetBytes("UserName=" + PayrollServerProcess.User + "&Password=" + PayrollServerProcess.Password + "&LoginButton=Log+in");
            using (Stream body = request.GetRequestStream())
                body.Write(form, 0, form.Length);
            // The response must be received for the container to take the session cookies. Closing
            // it frees the connection.
            request.GetResponse().Close();
            return cookies;
        }

        private static IPrirorioPayrollInstance Initialized(CookieContainer cookies)
        {
            var sba = Payroll.OpenCompany();
            IPrirorioPayrollInstance payroll = Payroll.Extension(sba);
            // The cookie container is the session handed over as auth info. A string is refused,
            // as a later test shows.
            payroll.Initialize(sba, cookies, null);
            return payroll;
        }

        /// <summary>Writes PayrollConfig.xml pointing the login at the server into a temporary current directory, then synchronizes online.</summary>
        private IPrirorioPayrollInstance SynchronizeOnline(string loginPath, string password, string pin)
        {
            string folder = Path.Combine(Path.GetTempPath(), "payrollconfig-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "PayrollConfig.xml"),
                "<PayrollConfig><Login value=\"" + _server.Url + loginPath + "\" /></PayrollConfig>");
            string previous = Environment.CurrentDirectory;
            // The add-in reads PayrollConfig.xml from the current directory, which is
            // process-wide, so it is always restored in finally.
            Environment.CurrentDirectory = folder;
            try
            {
                IPrirorioPayrollInstance payroll = Payroll.Extension(Payroll.OpenCompany());
                payroll.LoginCredential.UserName = PayrollServerProcess.User;
                payroll.LoginCredential.Password = password;
                payroll.LoginCredential.PayrollPin = pin;
                ((IPrirorioPayrollInstanceInternal)payroll).Synchronize(SynchronizationMode.Online);
                return payroll;
            }
            finally
            {
                // Restored before the delete, since a folder still in use as the current directory
                // may not be deletable.
                Environment.CurrentDirectory = previous;
                Directory.Delete(folder, true);
            }
        }

        private static string CompanyName(IPrirorioPayrollInstance payroll)
        {
            // Single() throws unless exactly one company row was loaded.
            return payroll.Companies.GetCompany(Payroll.Rows(payroll.Companies).Single()).Name;
        }

        /// <summary>The account's data files: one company, two employees, one payrun.</summary>
        private static void AssertHoldsTheAccount(IPrirorioPayrollInstance payroll)
        {
            Assert.Equal("Harbor Lane Bakery LLC", CompanyName(payroll));
            Assert.Equal(new[] { "Lee, Ann", "Ng, Bob" },
                         Payroll.Rows(payroll.Employees).Select(r => payroll.Employees.GetEmployee(r).FullName).OrderBy(n => n));
            IPrirorioPayrun payrun = payroll.Payruns.GetPayrun(Payroll.Rows(payroll.Payruns).Single());
            Assert.Equal("PR-2024-01", payrun.PayrunCode);
            Assert.Equal(3600.00M, payrun.TotalEarnings);
        }

        // ---------------------------------------------------------------- issue 6: ISbaPayrollV2

        [Fact]
        public void DownloadGLLoadsTheSignedInAccountIntoTheViews()
        {
            IPrirorioPayrollInstance payroll = Initialized(SignIn(_server.Url));

            payroll.DownloadGL(_server.Url, null);

            AssertHoldsTheAccount(payroll);
        }

        [Fact]
        public void SyncOnLogoutDownloadsTheAccount()
        {
            IPrirorioPayrollInstance payroll = Initialized(SignIn(_server.Url));

            payroll.SyncOnLogout(_server.Url, null);

            AssertHoldsTheAccount(payroll);
        }

        [Fact]
        public void InitializeRefusesAnAuthInfoThatIsNotACookieContainer()
        {
            var sba = Payroll.OpenCompany();

            ArgumentException e = Assert.Throws<ArgumentException>(() => Payroll.Extension(sba).Initialize(sba, "CSCID=0123", null));

            Assert.Equal("authInfo", e.ParamName);
        }

        [Fact]
        public void WithoutACompanyNoDefinitionsOrPayrunsAreRequested()
        {
            // The second server has no definitions or payruns files: asking it for either gets a SOAP fault.
            string folder = Path.Combine(Path.GetTempPath(), "payrollserver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string company = Path.Combine(folder, "CompanyEmployeeData.xml"), missing = Path.Combine(folder, "missing.xml");
            File.WriteAllText(company, "<CompanyEmployeeData xmlns=\"http://payroll.example/schemas/v1/synchronization\" GenerationNo=\"1\">" +
                                       "<Company><ID>5b0e7c1a-2f43-4d8e-9a61-0c7d3e9f4a10</ID></Company></CompanyEmployeeData>");
            try
            {
                using (PayrollServerProcess server = new PayrollServerProcess(company, missing, missing))
                {
                    IPrirorioPayrollInstance payroll = Initialized(SignIn(server.Url));

                    payroll.DownloadGL(server.Url, null);

                    Assert.Empty(Payroll.Rows(payroll.Companies));
                    Assert.Empty(Payroll.Rows(payroll.Payruns));
                }
            }
            finally
            {
                // Runs after the using block has killed the server, so its files are no longer
                // open.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ASessionTheServiceRefusesFailsTheDownload()
        {
            // An empty container sends no session cookie.
            IPrirorioPayrollInstance payroll = Initialized(new CookieContainer());

            Exception e = Assert.ThrowsAny<Exception>(() => payroll.DownloadGL(_server.Url, null));

            Assert.Contains("No valid session", e.Message);
            // The failed download loads no company.
            Assert.Empty(Payroll.Rows(payroll.Companies));
        }

        // ---------------------------------------------------------------- issue 7: Synchronize(Online)

        [Fact]
        public void OnlineSynchronizationSignsInByTheBackDoorAndLoadsTheServersData()
        {
            // The fwlink/ path needs no PIN, while the passport/ path below goes on with one.
            IPrirorioPayrollInstance payroll = SynchronizeOnline("fwlink/", PayrollServerProcess.Password, null);

            AssertHoldsTheAccount(payroll);
        }

        [Fact]
        public void PassportSignInGoesOnWithThePayrollPin()
        {
            IPrirorioPayrollInstance payroll = SynchronizeOnline("passport/", PayrollServerProcess.Password, PayrollServerProcess.Pin);

            Assert.Equal("Harbor Lane Bakery LLC", CompanyName(payroll));
        }

        [Fact]
        public void WrongCredentialsEndInAPayrollExceptionAndLogOffStopsTheBrowserThread()
        {
            SecurityManager login = new SecurityManager();
            LoginCredential wrong = new LoginCredential { UserName = PayrollServerProcess.User, Password = "wrong" };

            Assert.Throws<PayrollException>(() => login.LogOn(new Uri(_server.Url + "fwlink/"), wrong, TimeSpan.FromSeconds(10)));
            // Reads the private _thread field by name, so renaming that field breaks this test.
            Thread browser = (Thread)typeof(SecurityManager).GetField("_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(login);
            // A failed LogOn leaves the browser thread alive until LogOff.
            Assert.True(browser.IsAlive);
            login.LogOff();

            // Join returns false if the thread is still alive after 10 seconds.
            Assert.True(browser.Join(TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void AWrongPassportPasswordIsRefusedWithoutWaitingForTheTimeout()
        {
            SecurityManager login = new SecurityManager();
            LoginCredential wrong = new LoginCredential { UserName = PayrollServerProcess.User, Password = "wrong" };
            Stopwatch watch = Stopwatch.StartNew();

            PayrollException e = Assert.Throws<PayrollException>(() => login.LogOn(new Uri(_server.Url + "passport/"), wrong, TimeSpan.FromSeconds(20)));
            login.LogOff();

            Assert.Equal(PayrollExceptionType.InvalidPassportCredentials, e.ExceptionType);
            // Under the 20 seconds given to LogOn, so the refusal did not wait for the timeout.
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20));
        }

        [Fact]
        public void TheLoginSignsInAgainAfterLogOffAndKeepsCookieValuesWhole()
        {
            SecurityManager login = new SecurityManager();
            LoginCredential right = new LoginCredential { UserName = PayrollServerProcess.User, Password = PayrollServerProcess.Password };
            login.LogOn(new Uri(_server.Url + "fwlink/"), right, TimeSpan.FromSeconds(10));
            // A second LogOn on the same SecurityManager checks that LogOff leaves it able to sign
            // in again.
            login.LogOff();

            login.LogOn(new Uri(_server.Url + "fwlink/"), right, TimeSpan.FromSeconds(10));
            Assert.Contains("cmnmainframe.aspx", login.PayrollServiceUri.AbsolutePath);
            login.LogOff();

            // A base64 session value ends in '=' padding.
            typeof(SecurityManager).GetMethod("BuildCookieContainer", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(login, new object[] { "CSCID=q83v==", new Uri(_server.Url) });
            // Only the first '=' separates name from value, so the padding stays in the value.
            Assert.Equal("q83v==", login.Cookies["CSCID"].Value);
        }

        [Fact]
        public void DownloadGLWithTheEmptyFirstPassUrlAnswersTheHostsResult()
        {
            IPrirorioPayrollInstance payroll = Initialized(SignIn(_server.Url));

            // An empty URL answers true and loads nothing.
            Assert.True(payroll.DownloadGL("", null));
            Assert.Empty(Payroll.Rows(payroll.Companies));
        }

        [Fact]
        public void SynchronizationTimeoutBelowThirtySecondsIsRefused()
        {
            PayrollInstanceInternal payroll = new PayrollInstanceInternal();

            PayrollException e = Assert.Throws<PayrollException>(() => payroll.SynchronizationTimeout = TimeSpan.FromSeconds(29));
            // Exactly 30 seconds is accepted, so the lower bound is inclusive.
            payroll.SynchronizationTimeout = TimeSpan.FromSeconds(30);

            Assert.Equal(PayrollExceptionType.SynchronizationTimeoutTooSmall, e.ExceptionType);
            Assert.Equal(TimeSpan.FromSeconds(30), payroll.SynchronizationTimeout);
        }
    }
}
