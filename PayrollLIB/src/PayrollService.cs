using System;
using System.Collections;
using System.Data;
using System.Net;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk;
using Prirorio.Sdk.Data.Definitions;
using Prirorio.Sdk.Synchronization;
using System.Xml;

namespace Prirorio.Sdk
{
    using Prirorio.Sdk.Diagnostics;

    /// <summary>
    /// Implements Microsoft.BusinessSolutions.SmallBusinessAccounting.ISbaPayrollV2
    /// </summary>
    internal class PayrollService : IPayrollService
    {
        #region Member variables

        private CookieContainer _cookieJar;
        private PayrollServiceProxy _proxy;
        private SynchronizationManager _synchManager;
        private PayrollInstanceInternal _instance;

        private ISbaPayrollV2 _realPayrollService;

        /// <summary>
        /// Payruns are always fetched in compressed form, since nothing changes this flag.
        /// </summary>
        private bool _useCompression = true;
        private bool _performSynch = true;
        /// <summary>
        /// Set only by DownloadCompanyData; while it is false, DownloadPayrunDefinitionData does
        /// nothing.
        /// </summary>
        private bool _hasCompany;
        private bool _checkedRegistry;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollService"/> class.
        /// </summary>
        /// <param name="instance">Prirorio.Office.SmallBusinessAccounting.PayrollInstanceInternal.</param>
        public PayrollService(PayrollInstanceInternal instance)
            : this(instance, new SbaPayrollV2())
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PayrollService"/> class.
		/// </summary>
		/// <param name="instance">Prirorio.Office.SmallBusinessAccounting.PayrollInstanceInternal.</param>
		/// <param name="realPayrollService">The payroll service that calls are forwarded to.</param>
		internal PayrollService(PayrollInstanceInternal instance, ISbaPayrollV2 realPayrollService)
		{
            // Every failure is logged and then rethrown, so the caller still sees the original
            // exception.
            try
            {
                _instance = instance;
                _synchManager = new SynchronizationManager(_instance);
                Logger.Verbose("realPayroll");
                _realPayrollService = realPayrollService;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                throw;
            }
        }

        #endregion constructor

        #region Public Methods

        /// <summary>
        /// This method updates all general ledger accounting values that are not real time
        /// calculated in the SBA application.
        /// </summary>
        /// <param name="webUrl">An URL to this service file using an HTTP link. The first time through this may be empty.</param>
        /// <param name="data">Not used.</param>
        /// <returns>Not used.</returns>
        public bool DownloadGL(string webUrl, object data)
        {
            bool result = false;
            try
            {
                if (this.PerformSynch)
                {
                    // webUrl.ToString() throws on a null URL before the real service is called.
                    Logger.Verbose(Messages.DownloadGL, webUrl.ToString(), data == null ? "<null>" : data.ToString());
                }

                // The forwarded call runs first; the PRIRORIO download starts only after it
                // returns, and its result is returned even though this service's own downloads
                // ignore it.
                result = _realPayrollService.DownloadGL(webUrl, data);
                // An empty URL, as on the first pass, leaves nothing to download from.
                if (this.PerformSynch && webUrl != string.Empty)
                {
                    // Order matters: company data sets _hasCompany, which gates payrun
                    // definitions, and payruns are skipped when no company exists.
                    this.DownloadCompanyData(new Uri(webUrl));
                    this.DownloadPayrunDefinitionData(new Uri(webUrl));
                    this.DownloadPayrunData(new Uri(webUrl));
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                throw;
            }
            
            return result;
        }

        /// <summary>
        /// Use this method to tell this payroll service which entities to synch with the Sa instance.
        /// </summary>
        /// <param name="smallBusinessInstance">
        /// The SmallBusiness instance
        /// </param>
        /// <param name="authInfo">
        /// An object that if the payroll service uses authentication it is available in this parameter.
        /// On the SbaPayrollService this parameter is just a System.Net.CookieJar with any authentication
        /// cookies.
        /// </param>
        /// <param name="data">
        /// arbitrary data. Not currently used.
        /// </param>
        public void Initialize(ISmallBusinessInstance smallBusinessInstance, object authInfo, object data)
        {
            try
            {
                if (this.PerformSynch)
                {
                    Logger.Verbose(Messages.Initialize, authInfo == null ? "<null>" : authInfo.ToString(), data == null ? "<null>" : data.ToString());
                }

                _realPayrollService.Initialize(smallBusinessInstance, authInfo, data);

                if (this.PerformSynch)
                {
                    // The cookie container is required only when synching, because it carries the
                    // session that lets the proxy reach the payroll service without a user id or
                    // password.
                    if (!(authInfo is CookieContainer))
                        throw new System.ArgumentException("The authInfo parameter needs to be a System.Net.CookieContainer.", "authInfo");

                    _cookieJar = (CookieContainer)authInfo;
                    // A new proxy is created on every Initialize; the download methods rely on it,
                    // so calling them before Initialize while synching throws
                    // NullReferenceException.
                    _proxy = new PayrollServiceProxy();
                    _proxy.CookieContainer = _cookieJar;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                throw;
            }

        }


        /// <summary>
        /// Synchronizes companies when the user logs into SA.
        /// </summary>
        /// <param name="syncUrl">Uri.ToString()</param>
        /// <param name="data">Not used.</param>
        public void SyncOnLogin(string syncUrl, object data)
        {
            try
            {
                if (this.PerformSynch)
                {
                    Logger.Verbose(Messages.SyncOnLogin, syncUrl.ToString(), data == null ? "<null>" : data.ToString());
                }

                _realPayrollService.SyncOnLogin(syncUrl, data);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                throw;
            }
        }


        /// <summary>
        /// Synchronizes timesheets, companies when the user logs out of SA.
        /// </summary>
        /// <param name="syncUrl">Uri.ToString()</param>
        /// <param name="data">Not used.</param>
        public void SyncOnLogout(string syncUrl, object data)
        {
            try
            {
                if (this.PerformSynch)
                {
                    Logger.Verbose(Messages.SyncOnLogout, syncUrl.ToString(), data == null ? "<null>" : data.ToString());
                    // On logout the PRIRORIO data is pulled before the real service's logout runs,
                    // in the same order as DownloadGL.
                    this.DownloadCompanyData(new Uri(syncUrl));
                    this.DownloadPayrunDefinitionData(new Uri(syncUrl));
                    this.DownloadPayrunData(new Uri(syncUrl));
                }

                _realPayrollService.SyncOnLogout(syncUrl, data);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                throw;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// When SmallBusiness logs this service inside, SmallBusiness keeps track of options selected in the UI by the user and
        /// returns that in this collection. This collection is an ArrayList as required by the AP/AR API. PromptForTimesheet item
        /// is a boolean.
        /// </summary>
        public bool PromptForTimesheet
        {
            get
            {
                return _realPayrollService.PromptForTimesheet;
            }
            set
            {
                if (this.PerformSynch)
                {
                    Logger.Verbose(Messages.PromptForTimesheet, value.ToString());
                }
                _realPayrollService.PromptForTimesheet = value;
            }
        }

        /// <summary>
        /// When SmallBusiness logs this service inside, SmallBusiness keeps track of options selected in the UI by the user and
        /// returns that in this collection. This collection is an ArrayList as required by the AP/AR API.  SendAllGLAccounts item
        /// is a boolean.
        /// </summary>
        public bool SendAllGLAccounts
        {
            get
            {
                return _realPayrollService.SendAllGLAccounts;
            }
            set
            {
                if (this.PerformSynch)
                {
                    Logger.Verbose(Messages.SendAllGLAccounts, value.ToString());
                }
                _realPayrollService.SendAllGLAccounts = value;
            }
        }

        /// <summary>
        /// This property returns the Uri to the payroll application.
        /// </summary>
        public Uri Uri
        {
            get
            {
                return _realPayrollService.Uri;
            }
            set
            {
                if (this.PerformSynch)
                {
                    Logger.Verbose(Messages.Uri, value == null ? "<null>" : value.ToString());
                }
                _realPayrollService.Uri = value;
            }
        }
        
        #endregion Public properties

        #region ISbaPayrollV2 Members

        /// <summary>
        /// This property indicates the first login of the instance. It's based on
        /// information maintained by SBA.
        /// </summary>
        public bool FirstTimeThrough
        {
            get
            {
                return _realPayrollService.FirstTimeThrough;
            }
            set
            {
                _realPayrollService.FirstTimeThrough = value;
            }
        }

        #endregion

        #region Background synchronization methods

        /// <summary>
        /// Attempts to connect to the PRIRORIO web service via URL redirection. We
        /// have to use this approach because we don't know what the user-id/password
        /// is to the user's payroll instance. Therefore, we're taking advantage of
        /// sessions.
        /// </summary>
        /// <param name="webUri">
        /// The webUrl string is passed into the initialize method the call to initialize
        /// may come from the SA.download(webUrl) be a IPayroll the is initializing or
        /// the login.
        /// </param>
        public void DownloadCompanyData(Uri webUri)
        {
            XmlNode companyEmployeeData = null;
            // Every download resets the proxy URL, because the same proxy serves all endpoints.
            _proxy.Url = BuildPayrollServiceUri(webUri).ToString();
            int generationNumber = 0;

            try
            {
                PrirorioCompany company = null;

                // Get the generation number from what we have.
                if (_instance.Companies.DataView.Count > 0)
                {
                    company = (PrirorioCompany)_instance.Company;
                    // The generation number is read and logged, but the request below always asks
                    // for changes from 0.
                    generationNumber = company.GenerationNumber;
                }
                Logger.Verbose(Messages.GenerationNumberSet, generationNumber);

                // The service time is only fetched and logged; its result is unused, and a failure
                // there returns null without stopping the download.
                GetServiceDateTime(webUri);
                Logger.Verbose(Messages.DownloadingCompanyChanges);
                companyEmployeeData = _proxy.GetSdkCompanyEmployeeChanges(0);
                Logger.Verbose(Messages.BytesDownloaded, companyEmployeeData.OuterXml.Length);

                Logger.Verbose(Messages.CommittingDownloadedData);
                _synchManager.LoadCompanyEmployee(companyEmployeeData);

                // Counted after loading, so a first download that brings in a company enables the
                // definition download in the same pass.
                _hasCompany = _instance.Companies.Count == 0 ? false : true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                if (Logger.LoggingEnabled)
                {
                    // When logging is on, the failed payload is written to disk; it is still null
                    // if the download itself failed.
                    _instance.SaveToDisk(companyEmployeeData, "PrirorioCompanyEmployeeData.xml");
                }
                throw;
            }
        }

        /// <summary>
        /// Attempts to connect to the PRIRORIO web service via URL redirection. We
        /// have to use this approach because we don't know what the user-id/password
        /// is to the user's payroll instance. Therefore, we're taking advantage of
        /// sessions.
        /// </summary>
        /// <param name="webUri">
        /// The webUrl string is passed into the initialize method the call to initialize
        /// may come from the SA.download(webUrl) be a IPayroll the is initializing or
        /// the login.
        /// </param>
        public void DownloadPayrunData(Uri webUri)
        {
            // This reads the company count directly rather than _hasCompany.
            if (_instance.Companies.Count == 0)
            {
                // Don't bother trying to get payrun data if we don't have companies/employees.
                return;
            }

            XmlNode data = null;
            _proxy.Url = BuildPayrollServiceUri(webUri).ToString();
            try
            {
                Logger.Verbose(Messages.DownloadingPayrunChanges);
                // data stays null if GetPayruns throws, so the file written below is built from
                // null.
                data = this.GetPayruns();
                Logger.Verbose(Messages.BytesDownloaded, data.OuterXml.Length);

                Logger.Verbose(Messages.CommittingDownloadedData);
                _synchManager.LoadPayruns(data);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                if (Logger.LoggingEnabled)
                {
                    _instance.SaveToDisk(data, "PrirorioPayrunData.xml");
                }
                throw;
            }
        }

        /// <summary>
        /// Attempts to connect to the PRIRORIO web service via URL redirection. We
        /// have to use this approach because we don't know what the user-id/password
        /// is to the user's payroll instance. Therefore, we're taking advantage of
        /// sessions.
        /// </summary>
        /// <param name="webUri">
        /// The webUrl string is passed into the initialize method the call to initialize
        /// may come from the SA.download(webUrl) be a IPayroll the is initializing or
        /// the login.
        /// </param>
        public void DownloadPayrunDefinitionData(Uri webUri)
        {
            if (!_hasCompany)
            {
                return;
            }

            XmlNode payrunDefinition = null;
            _proxy.Url = BuildPayrollServiceUri(webUri).ToString();
            try
            {
                Logger.Verbose(Messages.DownloadingPayrunDefinitionChanges);
                payrunDefinition = _proxy.GetSdkPayrollDefinitions();
                Logger.Verbose(Messages.BytesDownloaded, payrunDefinition.OuterXml.Length);

                Logger.Verbose(Messages.CommittingDownloadedData);
                _synchManager.LoadPayrollDefinitions(payrunDefinition);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                if (Logger.LoggingEnabled)
                {
                    _instance.SaveToDisk(payrunDefinition, "PrirorioPayrunDefinitionsData.xml");
                }
                throw;
            }
        }

        /// <summary>
        /// Get the current service date time value as a UTC string.
        /// </summary>
        /// <param name="uri">Url to service.</param>
        /// <returns>Utc service date/time.</returns>
        public string GetServiceDateTime(Uri uri)
        {
            try
            {
                _proxy.Url = BuildPayrollServiceUri(uri).ToString();
                string value = _proxy.GetServiceUtcDateTime();
                Logger.Info(Messages.SynchDate, value);
                return value;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Set the current generation number for the specified company.
        /// </summary>
        /// <param name="uri">Url to service.</param>
        /// <param name="generationNumber">Generation number.</param>
        public void UpdateGenerationNumber(Uri uri, int generationNumber)
        {
            _proxy.Url = BuildPayrollServiceUri(uri).ToString();
            Logger.Verbose(Messages.UpdatingGenerationNumber, generationNumber);
            _proxy.UpdateGenerationNo(generationNumber);
        }

        /// <summary>
        /// Takes SA web url and produces uri to the SdkSynchronization service file.
        /// </summary>
        /// <param name="url">The string representation of the SA web URI.</param>
        /// <returns>The SDK Synchronization service URI.</returns>
        private Uri BuildPayrollServiceUri(string url)
        {
            return this.BuildPayrollServiceUri(new Uri(url));
        }


        /// <summary>
        /// Takes SA web uri and produces uri to the SdkSynchronization service file.
        /// </summary>
        /// <param name="uri">The SA web URI.</param>
        /// <returns>The SDK Synchronization service URI.</returns>
        private Uri BuildPayrollServiceUri(Uri uri)
        {
            string serviceLocation = "services/v1/sdksynchronization/sdksynchronization.asmx";
            UriBuilder builder = new UriBuilder(uri.Scheme, uri.Host, uri.Port);
            builder.Path = serviceLocation;

            Logger.Verbose("Uri [{0}] mashed into payroll service Uri endpoint [{1}]", uri.ToString(), builder.Uri.ToString());
            return builder.Uri;
        }

        /// <summary>
        /// Retrieves the payrun data from the payroll service, in either compressed or uncompressed format.
        /// If it's compressed, it is uncompressed into an XmlNode.
        /// </summary>
        /// <returns>The payrun data as an XmlNode.</returns>
        private XmlNode GetPayruns()
        {
            if (_useCompression)
            {
                byte[] compressedData = _proxy.GetCompressedPayRuns();

                // The returned node is already decompressed, so callers handle both branches the
                // same way.
                return Utility.DecompressData(compressedData, "GetPayruns");
            }
            else
            {
                return _proxy.GetPayRuns();
            }
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Method to check if we're going to perform synchs - returns
        /// false if the registry key exists so we're not going to
        /// perform synchs to PRIRORIO's web servers.
        /// </summary>
        private bool PerformSynch
        {
            get
            {
                // The registry is read once per service object; later changes take effect only on
                // a new instance.
                if (_checkedRegistry)
                {
                    return _performSynch;
                }

                try
                {
                    // Check the registry to see if we're performing synchs
                    using (Microsoft.Win32.RegistryKey software = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE", true))
                    using (Microsoft.Win32.RegistryKey vendor = software.CreateSubKey("Prirorio"))
                    using (Microsoft.Win32.RegistryKey addin = vendor.CreateSubKey("Microsoft Office Accounting 2007 PRIRORIO Payroll Addin"))
                    {
                        // Only whether a DisableSynch value exists matters; its data is never read.
                        if (Array.IndexOf(addin.GetValueNames(), "DisableSynch") > -1)
                        {
                            _performSynch = false;
                        }
                        else
                        {
                            _performSynch = true;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any registry failure, such as no write access, turns synching off rather
                    // than throwing.
                    _performSynch = false;
                }

                _checkedRegistry = true;

                return _performSynch;
            }
        }
        #endregion Private properties
    }

}
