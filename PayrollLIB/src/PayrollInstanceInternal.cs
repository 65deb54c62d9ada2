/*
 * Wraps an accounting instance with a payroll SDK: it serves cached entity views, forwards the
 * ISbaPayrollV2 members to a PayrollService, and runs a blocking synchronization on a
 * BackgroundWorker. Initialize must run before anything else, because it stores the accounting
 * instance, builds the connection string, attaches the worker's handlers, sets the 20-minute
 * timeout and creates the entity factory and payroll service. Synchronize takes a semaphore gate,
 * starts SynchronizeInternal on the worker and then waits on the same semaphore until
 * SynchronizeInternalComplete stores the result and releases it. The worker either loads embedded
 * XML test data through a SynchronizationManager, or logs on, finds the synchronization service
 * and has the payroll service download company, payrun definition and payrun data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk.Diagnostics;
using Prirorio.Sdk.Security;
using Prirorio.Sdk.Synchronization;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Internal implementation of the API.
    /// </summary>
    internal sealed class PayrollInstanceInternal : IPrirorioPayrollInstanceInternal, IPrirorioPayrollInstance, ISbaPayrollV2
    {
        #region Fields

        // default values
        private static readonly Uri _defaultLoginUri = new Uri("http://go.microsoft.com/fwlink/?LinkId=55258");

        // 20 minutes
        private static readonly TimeSpan _defaultSynchronizationTimeout = new TimeSpan(0, 20, 0);

        // 30 seconds
        private static readonly TimeSpan _minimumSynchronizationTimeout = new TimeSpan(0, 0, 30);

        // 30 seconds
        private static readonly TimeSpan _defaultLoginTimeout = new TimeSpan(0, 0, 30);

        // internal members
        private SynchronizationComplete _onSynchronizationComplete;
        /// <summary>
        /// Null until LoadPayrollConfigOverrides runs; it then holds the PayrollConfig.xml value or
        /// the default, and keeps it on later calls.
        /// </summary>
        private Uri _loginUri;
        /// <summary>
        /// Set from the service URI returned at logon during a full synchronize; also settable from
        /// PayrollConfig.xml.
        /// </summary>
        private Uri _synchUri;
        /// <summary>
        /// Zero until Initialize sets the 20-minute default; the public setter rejects anything
        /// under 30 seconds.
        /// </summary>
        private TimeSpan _synchronizationTimeout;
        /// <summary>
        /// A fresh Guid per object, used only to tag the session-start log entry.
        /// </summary>
        private Guid _instanceID;
        /// <summary>
        /// Guid.Empty unless supplied through RegistrationKey or the two-argument Initialize; it is
        /// only traced here.
        /// </summary>
        private Guid _registrationKey = Guid.Empty;
        /// <summary>
        /// Keyed by the constant strings in the view properties; entries are added on first access
        /// and stay for the object's lifetime, including across repeated Initialize calls.
        /// </summary>
        private Dictionary<String, IPrirorioBaseView> _viewCache;
        /// <summary>
        /// Chooses the compressed payrun download in GetPayruns.
        /// </summary>
        private bool _useCompression = true;
        
        // A semaphore counts its signals, so the worker's signal and the completed event's signal
        // are never merged into one, which would leave the gate closed.
        private readonly System.Threading.Semaphore _syncEvent = new System.Threading.Semaphore(1, int.MaxValue);
        /// <summary>
        /// Runs SynchronizeInternal off the caller's thread; its handlers are attached in
        /// Initialize, so synchronizing before Initialize has no work attached.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _syncThread = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Holds the outcome of the last synchronization; Synchronize clears it before each run and
        /// reads Error after the wait.
        /// </summary>
        private System.ComponentModel.RunWorkerCompletedEventArgs _syncResult;
        /// <summary>
        /// Null until Initialize; Synchronize checks it first and refuses to run without it.
        /// </summary>
        private ISmallBusinessInstance _sbaInstance;
        /// <summary>
        /// Taken from the accounting instance in Initialize; every view property builds its view
        /// through it.
        /// </summary>
        private IMiscellaneousEntityFactoryV2 _entityFactory;
        /// <summary>
        /// Built in Initialize from the server and company names, using integrated Windows
        /// security.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Preset to a new LoginCredential by the constructor, so it is null only if a caller
        /// assigns null.
        /// </summary>
        private IPrirorioLoginCredential _loginCredential;
        /// <summary>
        /// Recreated on every Initialize; the delegating members below use it, and it is null
        /// before the first Initialize.
        /// </summary>
        private PayrollService _payrollService;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PayrollInstanceInternal class.
        /// </summary>
        public PayrollInstanceInternal()
        {
            // Each object gets its own identifier, so log sessions from different objects can be
            // told apart.
            _instanceID = Guid.NewGuid();
            _viewCache = new Dictionary<string, IPrirorioBaseView>();

            // A credential object exists from the start, so callers can fill it in before calling
            // Initialize.
            _loginCredential = new LoginCredential();

            // A logging-only handler is installed so the delegate is never null.
            _onSynchronizationComplete = VoidOnSynchronizationComplete;
        }

        /// <summary>
        /// Initializes a new instance of the PayrollInstanceInternal class.
        /// </summary>
        /// <param name="sbaInstance">Instance of the ExternalApplication object that is the root object of the Object Model.</param>
        public PayrollInstanceInternal(ISmallBusinessInstanceV2 sbaInstance)
            : this()
        {
            // Runs the full setup immediately, so this object is ready to synchronize once
            // constructed.
            Initialize(sbaInstance);
        }
        #endregion

        /// <summary>
        /// Returns the payrun XML from the proxy, choosing between the compressed and plain service
        /// calls.
        /// </summary>
        private XmlNode GetPayruns(PayrollServiceProxy proxyObject)
        {
            XmlNode retval = null;

            // With compression on, the proxy returns bytes that Utility.DecompressData turns back
            // into an XmlNode; the "GetPayruns" string is passed along with them.
            if (_useCompression)
            {
                byte[] compressedData = proxyObject.GetCompressedPayRuns();
                retval = Utility.DecompressData(compressedData, "GetPayruns");
            }
            else
            {
                retval = proxyObject.GetPayRuns();
            }

            return retval;
        }

        /// <summary>
        /// The 'type safe' variation of the OnSynchronizationComplete event delegeate.
        /// </summary>
        public SynchronizationComplete OnSynchronizationComplete { get { return _onSynchronizationComplete; } }

        /// <summary>
        /// An 'internal method' (as opposed to a private method) that is used by the
        /// PayrollInstanceInternal.OnSynchronizationComplete event delegeate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        internal void VoidOnSynchronizationComplete(object sender, IPrirorioSdkEventArgs args)
        {
            // Only logs at verbose level that the delegate was invoked; it does no other work.
            Diagnostics.Logger.Verbose(Messages.DelegateInvoked, "OnSynchronizationComplete");
        }

        /// <summary>
        /// Synchronize the business components with PRIRORIO Payoll.
        /// </summary>
        public void Synchronize()
        {
            // Online is the default mode, which takes the full logon and download path in
            // SynchronizeInternal.
            Synchronize(SynchronizationMode.Online);
        }

        /// <summary>
        /// Synchronize the business components with PRIRORIO Payroll.
        /// </summary>
        /// <param name="mode">synchronzation mode</param>
        public void Synchronize(SynchronizationMode mode)
        {
            // Any exception, including the PayrollExceptions thrown below, is logged once more in
            // the catch and rethrown with its stack trace intact.
            try
            {
                //Validate the instance
                if (null == this.SmallBusinessInstance)
                {
                    // Without an accounting instance Initialize has not run, so there is nothing
                    // to synchronize against.
                    Logger.Error(Messages.InvalidSmallBusinessInstance);
                    throw new PayrollException(
                        PayrollExceptionType.InvalidSmallBusinessInstance,
                        Messages.GetMessage(Messages.InvalidSmallBusinessInstance));
                }

                //Perform the check for syncronization being in progress
                if (!_syncEvent.WaitOne(100, false))
                {
                    // The semaphore starts with one count, so the first caller takes it at once; a
                    // second caller finds it at zero and fails after 100 ms instead of queuing.
                    Logger.Error("SynchronizationAlreadyActive");
                    throw new PayrollException(
                        PayrollExceptionType.SynchronizationAlreadyActive,
                        Messages.GetMessage("SynchronizationAlreadyActive"));
                }

                // Cleared so a stale result from an earlier run cannot be read as this run's
                // outcome.
                _syncResult = null;
                // The mode travels to SynchronizeInternal as DoWorkEventArgs.Argument.
                _syncThread.RunWorkerAsync(mode);

                // This second wait on the same semaphore is how the caller blocks until the worker
                // finishes: the worker's completion releases the semaphore, and this wait takes that
                // signal.
                if (!_syncEvent.WaitOne(this.SynchronizationTimeout, false))
                {
                    // Cancellation is only requested; the worker keeps running until its current
                    // step ends, and this call throws straight away.
                    _syncThread.CancelAsync();
                    Logger.Error("SynchronizeTimedOut", this.SynchronizationTimeout.TotalSeconds.ToString());
                    throw new PayrollException(
                        PayrollExceptionType.SynchronizeTimedOut,
                        Messages.GetMessage("SynchronizeTimedOut", this.SynchronizationTimeout.TotalSeconds.ToString()));
                }

                // _syncResult was cleared before the worker started, and the semaphore is released
                // only after it is assigned, so it is filled in by the time a successful wait returns.
                if (null != _syncResult.Error)
                {
                    // A failure inside the worker is reported here as a SynchronizationError
                    // wrapping the original exception.
                    Logger.Error(Messages.SynchronizationFailed, _syncResult.Error);
                    throw new PayrollException(
                        PayrollExceptionType.SynchronizationError,
                        Messages.GetMessage(Messages.SynchronizationFailed, _syncResult.Error));
                }

                // Reached only when the worker finished within the timeout and reported no error.
                Logger.Info(Messages.SynchComplete);

            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Worker body: fills the local store from embedded test data or from the payroll service,
        /// then always reports completion through SynchronizeInternalComplete.
        /// </summary>
        internal void SynchronizeInternal(object o, System.ComponentModel.DoWorkEventArgs args)
        {
            // Stays null on success; the catch sets it to carry the exception, and the finally
            // uses it to tell the two cases apart.
            System.ComponentModel.RunWorkerCompletedEventArgs workArgs = null;

            try
            {
                XmlNode ced = null;
                XmlNode prd = null;
                XmlNode prdDef = null;

                // The manager receives this object, so it reaches the accounting instance and
                // settings through it.
                Prirorio.Sdk.Synchronization.SynchronizationManager syncManager = new Prirorio.Sdk.Synchronization.SynchronizationManager(this);

                // The argument is the mode passed to RunWorkerAsync by Synchronize.
                SynchronizationMode synchMode = (SynchronizationMode)args.Argument;
                if (synchMode == SynchronizationMode.OfflineTestDataOnly)
                {
                    // Offline mode reads XML embedded in this assembly and makes no network calls.
                    Diagnostics.Logger.Warning(Messages.SynchInOfflineMode);

                    Stream xmlStream = null;
                    XmlDocument doc = null;

                    Assembly asm = Assembly.GetExecutingAssembly();
                    // Resource names are matched by lower-case substring, so the match does not
                    // depend on the case or namespace prefix of the name.
                    string[] manifest = asm.GetManifestResourceNames();

                    foreach (string resourceName in manifest)
                    {
                        // If several resource names match, the last one wins; if none match, the
                        // node stays null and is passed on as null.
                        if (resourceName.ToLower().IndexOf("companyemployeedata.xml") >= 0)
                        {
                            xmlStream = asm.GetManifestResourceStream(resourceName);
                            doc = new XmlDocument();
                            doc.Load(xmlStream);
                            ced = doc.DocumentElement;
                        }

                        // "payrundefsdata.xml" does not contain "payrundata.xml", so the payrun
                        // and payrun definition resources do not collide.
                        if (resourceName.ToLower().IndexOf("payrundata.xml") >= 0)
                        {
                            xmlStream = asm.GetManifestResourceStream(resourceName);
                            doc = new XmlDocument();
                            doc.Load(xmlStream);
                            prd = doc.DocumentElement;
                        }

                        if (resourceName.ToLower().IndexOf("payrundefsdata.xml") >= 0)
                        {
                            xmlStream = asm.GetManifestResourceStream(resourceName);
                            doc = new XmlDocument();
                            doc.Load(xmlStream);
                            prdDef = doc.DocumentElement;
                        }
                    }



                    // The data is loaded in the online order: company and employees first, then
                    // payrun definitions, then the payruns that refer to them.
                    syncManager.LoadCompanyEmployee(ced);
                    // Definitions go in before payruns, since payruns refer to the definitions.
                    syncManager.LoadPayrollDefinitions(prdDef);
                    syncManager.LoadPayruns(prd);
                }
                else //the mode is full synchronize
                {

                    //Setup the login uri: PayrollConfig.xml in the current directory, else the default
                    LoadPayrollConfigOverrides();

                    // The login URI is always set at this point, because
                    // LoadPayrollConfigOverrides falls back to the default.
                    Logger.Verbose(Messages.LoginURL, this._loginUri.ToString());

                    // Only the first company row is used; an empty table throws, and the exception
                    // is reported as a synchronization failure.
                    DataRow r = SmallBusinessInstance.Companies.DataView.Table.Rows[0];
                    ICompanyAccount ca = (ICompanyAccount)SmallBusinessInstance.Companies.GetByDataRow(r);
                    // The provisioning ID must parse as a Guid; a malformed value throws and fails
                    // the run the same way.
                    Guid CRK = new Guid(ca.PayrollProvisioningID);

                    // The query carries the CRK, mode=sdk and the four-part assembly version, for
                    // example SdkVersion=2.0.0.0.
                    StringBuilder paramBuilder = new StringBuilder();
                    paramBuilder.Append(
                        "CRK="
                        + CRK.ToString()
                        + "&mode=sdk&SdkVersion="
                        + Assembly.GetExecutingAssembly().GetName().Version.ToString(4)
                        );

                    //Parse the login uri and append a crk parameters
                    UriBuilder loginUri = new UriBuilder(_loginUri);
                    loginUri.Query = "CRK=" + CRK.ToString();
                    // The second assignment replaces the first, so the query sent holds all three
                    // parameters from paramBuilder.
                    loginUri.Query = paramBuilder.ToString();

                    //Validate the credentials and get the auth cookie and the synchronization URL
                    IPayrollLoginService securityManager = new SecurityManager();
                    // The finally logs off even when logon or a download throws, so the session is
                    // closed on every path.
                    try
                    {

                        //Calculate the minimum of the sync timeout or the login method timeout
                        TimeSpan loginMethodTimeout = _defaultLoginTimeout;
                        // With the default 20-minute synchronization timeout, logon gets 30
                        // seconds; the smaller of the two is used.
                        if (this.SynchronizationTimeout < loginMethodTimeout)
                            loginMethodTimeout = this.SynchronizationTimeout;

                        // Logon validates the credentials and makes available the auth cookies and
                        // the payroll service URI used below.
                        securityManager.LogOn(loginUri.Uri, this.LoginCredential, loginMethodTimeout);

                        //Parse the synchronization URI and replase the page
                        UriBuilder synchUri = new UriBuilder(securityManager.PayrollServiceUri);
                        // Only the path is replaced; scheme, host and port stay as returned by
                        // logon.
                        synchUri.Path = "services/v1/sdksynchronization/sdksynchronization.asmx";
                        this._synchUri = synchUri.Uri;

                        Logger.Verbose(Messages.SynchURL, this._synchUri.ToString());

                        CookieContainer cookies = new CookieContainer();
                        // The logon cookies are scoped to the synchronization URI so the payroll
                        // service calls are authenticated.
                        cookies.Add(this._synchUri, securityManager.Cookies);

                        //Initialize the proxy object
                        _payrollService.Initialize(this.SmallBusinessInstance, cookies, null);
                        // Downloads run in order: company data, then payrun definitions, then
                        // payruns, matching the offline load order.
                        _payrollService.DownloadCompanyData(this._synchUri);
                        _payrollService.DownloadPayrunDefinitionData(this._synchUri);
                        _payrollService.DownloadPayrunData(this._synchUri);

                    }
                    finally
                    {
                        // LogOff runs after the downloads finish or fail.
                        securityManager.LogOff();
                    }
                }
            }
            catch (Exception ex)
            {
                //Genereate an async event indicating that synchronization faild
                workArgs = new System.ComponentModel.RunWorkerCompletedEventArgs(args.Result, ex, args.Cancel);

                //Rethrow the exception so that it can be recorded in the diag log.
                throw;
            }
            finally
            {
                //Genereate an async event indicating that synchronization succeeded
                if (null == workArgs)
                    workArgs = new System.ComponentModel.RunWorkerCompletedEventArgs(args.Result, null, args.Cancel);

                // Runs on both success and failure, so the waiting Synchronize call is always
                // released, in addition to the release from the RunWorkerCompleted handler.
                this.SynchronizeInternalComplete(o, workArgs);
            }
        }

        /// <summary>
        /// Handles both the direct call from the worker and the RunWorkerCompleted event; each call
        /// stores the args and adds one count to the semaphore.
        /// </summary>
        internal void SynchronizeInternalComplete(object o, System.ComponentModel.RunWorkerCompletedEventArgs args)
        {
            // Assigned before Release, so a waiter that wakes on this signal sees a filled-in
            // result.
            _syncResult = args;
            // With two releases per run, one wakes the waiting Synchronize call and the other
            // restores the gate count for the next run.
            _syncEvent.Release();
        }

        /// <summary>
        /// Gets/sets the number of seconds to wait for the synchroinzation to complete.
        /// Synchronization is aborted if the timespan elapses.
        /// </summary>
        public TimeSpan SynchronizationTimeout
        {
            get
            {
                return this._synchronizationTimeout;
            }
            set
            {
                // The check is strict: 10 seconds throws SynchronizationTimeoutTooSmall, while
                // exactly 30 seconds is accepted.
                if (value < _minimumSynchronizationTimeout)
                {
                    throw new PayrollException(
                        PayrollExceptionType.SynchronizationTimeoutTooSmall,
                        Messages.GetMessage("SynchTimeoutTooSmall", value, _minimumSynchronizationTimeout));
                }
                else
                {
                    this._synchronizationTimeout = value;
                }
            }
        }

        /// <summary>
        /// Gets the URL of the synchronization service.
        /// </summary>
        public Uri SynchronizationUri { get { return this._synchUri; } }

        /// <summary>
        /// Creates an instance of the SdkEventArgs class.
        /// </summary>
        /// <returns></returns>
        IPrirorioSdkEventArgs IPrirorioPayrollInstanceInternal.CreateEventArgs()
        {
            // A new args object on each call; nothing is shared between events.
            return new SdkEventArgs();
        }

        /// <summary>
        /// Applies login and synchronization URI overrides from PayrollConfig.xml in the current
        /// directory, then falls back to the default login URI.
        /// </summary>
        internal void LoadPayrollConfigOverrides()
        {
            // The path depends on the process's current directory, not on the assembly's location.
            string payrollConfigPath = Environment.CurrentDirectory + "\\PayrollConfig.xml";

            Logger.Verbose(Messages.LookingForPayrollConfig, payrollConfigPath);
            if (File.Exists(payrollConfigPath))
            {
                XmlDocument payrollConfig = new XmlDocument();

                try
                {
                    // A malformed file is only logged; the document stays empty, both lookups
                    // below return null, and the defaults apply.
                    payrollConfig.Load(payrollConfigPath);
                }
                catch (XmlException ex)
                {
                    Logger.Verbose(Messages.UnableToReadPayrollConfig, ex.ToString());
                }

                // Expects a shape such as <PayrollConfig><Login value="..."/></PayrollConfig>; a
                // value that is not a valid URI throws UriFormatException.
                XmlNode val = payrollConfig.SelectSingleNode("PayrollConfig/Login/@value");
                if (val != null)
                {
                    Logger.Warning(Messages.ReadingLoginURL, payrollConfigPath);
                    this._loginUri = new Uri(val.Value);
                }

                val = payrollConfig.SelectSingleNode("PayrollConfig/SdkSynchronization/@value");
                if (val != null)
                {
                    Logger.Verbose(Messages.ReadingSDKSynchURL, payrollConfigPath);
                    // Read the same way from PayrollConfig/SdkSynchronization/@value.
                    this._synchUri = new Uri(val.Value);
                }
            }

            // Only fills a null field, so a URI already loaded is kept.
            if (_loginUri == null)
            {
                Logger.Verbose(Messages.UsingDefaultLoginURL);
                _loginUri = _defaultLoginUri;
            }
        }

        /// <summary>
        /// Writes a node's outer XML to a named file under the user's Personal folder, in the Small
        /// Business Accounting\Logs subfolder.
        /// </summary>
        internal void SaveToDisk(XmlNode data, string filename)
        {
            Logger.Info(Messages.DumpingDataToFile, filename);

            // A null node is logged and skipped without creating a file.
            if (data == null)
            {
                Logger.Info(Messages.DataIsNull);
                return;
            }

            // The {0} placeholder is replaced by the file name; the Logs folder must already
            // exist, or File.CreateText throws.
            string logPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Small Business Accounting\\Logs\\{0}";


            // CreateText overwrites any existing file of that name.
            using (StreamWriter writer = File.CreateText(String.Format(logPath, filename)))
            {
                writer.Write(data.OuterXml);
                writer.Flush();
                // The logged figure is the length of OuterXml in characters, which can differ from
                // the bytes written in UTF-8.
                Logger.Info(Messages.BytesWritten, data.OuterXml.Length);
            }
        }

        /// <summary>
        /// Sets up the object for use; it may be called again, and each call resets the timeout and
        /// replaces the payroll service.
        /// </summary>
        public void Initialize(Microsoft.BusinessSolutions.SmallBusinessAccounting.ISmallBusinessInstanceV2 sbaInstance)
        {
            // The logger is bound to the accounting instance first, so the entries below go to
            // that instance's log.
            global::Prirorio.Sdk.Diagnostics.Logger.SetInstance(sbaInstance);
            Logger.Info(Messages.SessionStarted, _instanceID.ToString());

            // The constructor always creates a credential, so this throws only after
            // LoginCredential has been set to null.
            if (this.LoginCredential == null)
            {
                throw new global::Prirorio.Sdk.PayrollException(global::Prirorio.Sdk.PayrollExceptionType.MissingLoginCredentials);
            }

            _sbaInstance = sbaInstance;

            Logger.Verbose(Messages.UsingServerCompany, SmallBusinessInstance.ServerName, SmallBusinessInstance.CompanyName);

            // For server SRV and company Books this yields "Persist Security Info=False;Integrated
            // Security=SSPI;database=Books;server=SRV".
            this.ConnectionString = string.Format("Persist Security Info=False;Integrated Security=SSPI;database={1};server={0}", SmallBusinessInstance.ServerName, SmallBusinessInstance.CompanyName);

            // The "B" format writes the Guid in braces; an unset key logs as all zeros in braces.
            Logger.Info(Messages.RegistrationKeyTrace, this._registrationKey.ToString("B"));


            // Needed for CancelAsync in Synchronize to be accepted.
            _syncThread.WorkerSupportsCancellation = true;
            // Handlers from an earlier call are removed first, so each is attached once however
            // often Initialize runs.
            _syncThread.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.SynchronizeInternal);
            _syncThread.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(SynchronizeInternalComplete);
            _syncThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SynchronizeInternal);
            _syncThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(SynchronizeInternalComplete);

            // Any timeout set earlier through the property is replaced by the 20-minute default
            // here.
            _synchronizationTimeout = _defaultSynchronizationTimeout;

            // The cast requires the stored instance to implement ISmallBusinessInstanceV2, which
            // holds here because the parameter has that type.
            _entityFactory = ((ISmallBusinessInstanceV2)_sbaInstance).MiscellaneousEntityFactory;

            // The service receives this object; its own Initialize is called later, with cookies
            // during a full synchronize or by the three-argument Initialize.
            _payrollService = new PayrollService(this);
        }

        public void Initialize(Microsoft.BusinessSolutions.SmallBusinessAccounting.ISmallBusinessInstanceV2 sbaInstance, Guid registrationKey)
        {
            // The key is stored before the main Initialize so the registration trace logs it.
            this._registrationKey = registrationKey;
            Initialize(sbaInstance);
        }

        /// <summary>
        /// Builds the local store schema through a SynchronizationManager; the logging brackets the
        /// deployment step.
        /// </summary>
        public void CreateDatabaseSchema()
        {
            Logger.Info(Messages.DeployingLocalStore);

            SynchronizationManager syncMgr = new SynchronizationManager(this);
            syncMgr.DeploySchema();

            Logger.Info(Messages.LocalStoreDeployed);
        }

        /// <summary>
        /// The payrun view is built once through the entity factory and returned from the cache
        /// afterwards; the other cached views below follow the same pattern with their own keys.
        /// </summary>
        public IPrirorioPayrunView Payruns
        {
            get
            {
                const string key = "Payruns";
                // Before Initialize the factory is null, so the first access throws a
                // NullReferenceException.
                if (_viewCache.ContainsKey(key))
                {
                    return (IPrirorioPayrunView)_viewCache[key];
                }
                else
                {
                    IPrirorioPayrunView retval = (IPrirorioPayrunView)_entityFactory.GetTypeView(typeof(PrirorioPayrun));
                    _viewCache.Add(key, retval);
                    return retval;
                }
            }
        }

        public IPrirorioCompanyView Companies
        {
            get
            {
                // Unlike the other views, this one is not cached: each access asks the factory for
                // a new view.
                return (IPrirorioCompanyView)_entityFactory.GetTypeView(typeof(PrirorioCompany));
            }
        }

        public IPrirorioCompany Company
        {
            get
            {
                // The cast to the concrete view gives access to its DataTable.
                PrirorioCompanyView cView = (PrirorioCompanyView)this.Companies;
                // Uses the first row's ExternalEntityID; an empty table throws instead of
                // returning null.
                int id = (int)cView.DataTable.Rows[0]["ExternalEntityID"];
                // Reads Companies again, which builds a second view to look the company up by that
                // ID.
                return this.Companies.GetCompany(id);
            }
        }

        public IPrirorioEarningsTaxabilityView EarningTaxabilities
        {
            get
            {
                const string key = "EarningTaxabilities";
                if (_viewCache.ContainsKey(key))
                {
                    return (IPrirorioEarningsTaxabilityView)_viewCache[key];
                }
                else
                {
                    IPrirorioEarningsTaxabilityView retval = (IPrirorioEarningsTaxabilityView)_entityFactory.GetTypeView(typeof(PrirorioEarningsTaxability));
                    _viewCache.Add(key, retval);
                    return retval;
                }
            }
        }

        public IPrirorioDeductionTaxabilityView DeductionTaxabilities
        {
            get
            {
                const string key = "DeductionTaxabilities";
                if (_viewCache.ContainsKey(key))
                {
                    return (IPrirorioDeductionTaxabilityView)_viewCache[key];
                }
                else
                {
                    IPrirorioDeductionTaxabilityView retval = (IPrirorioDeductionTaxabilityView)_entityFactory.GetTypeView(typeof(PrirorioDeductionTaxability));
                    _viewCache.Add(key, retval);
                    return retval;
                }
            }
        }

        public IPrirorioTaxTypeView TaxTypes
        {
            get
            {
                const string key = "TaxTypes";
                if (_viewCache.ContainsKey(key))
                {
                    return (IPrirorioTaxTypeView)_viewCache[key];
                }
                else
                {
                    IPrirorioTaxTypeView retval = (IPrirorioTaxTypeView)_entityFactory.GetTypeView(typeof(PrirorioTaxType));
                    _viewCache.Add(key, retval);
                    return retval;
                }
            }
        }

        public IPrirorioJurisdictionView Jurisdictions
        {
            get
            {
                const string key = "Jurisdictions";
                if (_viewCache.ContainsKey(key))
                {
                    return (IPrirorioJurisdictionView)_viewCache[key];
                }
                else
                {
                    IPrirorioJurisdictionView retval = (IPrirorioJurisdictionView)_entityFactory.GetTypeView(typeof(PrirorioJurisdiction));
                    _viewCache.Add(key, retval);
                    return retval;
                }
            }
        }

        public IPrirorioEmployeeView Employees
        {
            get
            {
                const string key = "Employees";
                if (_viewCache.ContainsKey(key))
                {
                    return (IPrirorioEmployeeView)_viewCache[key];
                }
                else
                {
                    IPrirorioEmployeeView retval = (IPrirorioEmployeeView)_entityFactory.GetTypeView(typeof(PrirorioEmployee));
                    _viewCache.Add(key, retval);
                    return retval;
                }
            }
        }

        /// <summary>
        /// Null until Initialize stores the instance.
        /// </summary>
        public ISmallBusinessInstance SmallBusinessInstance { get { return _sbaInstance; } }

        /// <summary>
        /// The setter changes only the stored key; the registration trace was already written
        /// during Initialize.
        /// </summary>
        public Guid RegistrationKey
        {
            get { return _registrationKey; }
            set { _registrationKey = value; }
        }

        public IPrirorioLoginCredential LoginCredential { get { return _loginCredential; } set { _loginCredential = value; } }

        /// <summary>
        /// Set only by Initialize in the shown code.
        /// </summary>
        internal string ConnectionString { get { return _connectionString; } set { _connectionString = value; } }

        public bool DownloadGL(string webUrl, object data)
        {
            // The members from here on forward to the payroll service, which Initialize creates;
            // before that they throw a NullReferenceException.
            return this._payrollService.DownloadGL(webUrl, data);
        }

        public void Initialize(Microsoft.BusinessSolutions.SmallBusinessAccounting.ISmallBusinessInstance smallBusinessInstance, object authInfo, object data)
        {
            // Unlike the other Initialize overloads, this one does not store the accounting
            // instance here; it only initializes the payroll service.
            this._payrollService.Initialize(smallBusinessInstance, authInfo, data);
        }

        public bool PromptForTimesheet
        {
            get { return this._payrollService.PromptForTimesheet; }
            set { this._payrollService.PromptForTimesheet = value; }
        }

        public bool SendAllGLAccounts
        {
            get { return this._payrollService.SendAllGLAccounts; }
            set { this._payrollService.SendAllGLAccounts = value; }
        }

        public void SyncOnLogin(string syncUrl, object data)
        {
            // Both sync hooks pass the caller's URL and data object straight to the payroll
            // service.
            this._payrollService.SyncOnLogin(syncUrl, data);
        }

        public void SyncOnLogout(string syncUrl, object data)
        {
            this._payrollService.SyncOnLogout(syncUrl, data);
        }

        public Uri Uri
        {
            // Reads and writes go to the payroll service's own Uri, not to _loginUri or _synchUri.
            get { return this._payrollService.Uri; }
            set { this._payrollService.Uri = value; }
        }

        public bool FirstTimeThrough
        {
            get { return this._payrollService.FirstTimeThrough; }
            set { this._payrollService.FirstTimeThrough = value; }
        }
    }
}
