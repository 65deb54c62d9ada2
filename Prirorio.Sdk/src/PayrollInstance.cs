/*
 * Adapts the payroll library to the accounting host's payroll extension contract by forwarding
 * every call to an object created at run time from the PayrollLIB assembly. Each constructor loads
 * that object through GetInstance. All public and explicit interface members then pass straight
 * through to it, so state such as the login credential, URI and flags lives only in that object.
 * The explicit interface members call the public ones, so each operation has one code path.
 */
using System;
using System.Reflection;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    /// <summary>
    /// The attribute registers this class as an extension of the host's ISmallBusinessInstanceV2
    /// type.
    /// </summary>
    [Microsoft.BusinessSolutions.SmallBusinessAccounting.Extension(ExtendingType = typeof(Microsoft.BusinessSolutions.SmallBusinessAccounting.ISmallBusinessInstanceV2))]
    public class PayrollInstance : IPrirorioPayrollInstanceInternal, IPrirorioPayrollInstance, Microsoft.BusinessSolutions.SmallBusinessAccounting.ISbaPayrollV2
    {
        /// <summary>
        /// The inner object that does all the work; every member of this class reads or writes
        /// through it.
        /// </summary>
        private IPrirorioPayrollInstanceInternal _payrollInstanceInternal;

        /// <summary>
        /// Creates the inner object without initializing it, so Initialize must be called before
        /// the views or the credential are used.
        /// </summary>
        internal PayrollInstance()
        {
            _payrollInstanceInternal = (IPrirorioPayrollInstanceInternal)GetInstance("Prirorio.Sdk.PayrollInstanceInternal");
        }

        internal PayrollInstance(ISmallBusinessInstanceV2 sbaInstance)
        {
            _payrollInstanceInternal = (IPrirorioPayrollInstanceInternal)GetInstance("Prirorio.Sdk.PayrollInstanceInternal");
            // Initialization has to come after loading, because the inner object must exist before
            // it can be bound to the host instance.
            _payrollInstanceInternal.Initialize(sbaInstance);
        }

        #region IPrirorioPayrollInstance Implementation

        public IPrirorioPayrunView Payruns
        {
            get
            {
                return _payrollInstanceInternal.Payruns;
            }
        }

        /// <summary>
        /// Implements Payruns interface
        /// </summary>
        IPrirorioPayrunView IPrirorioPayrollInstance.Payruns
        {
            get
            {
                return Payruns;
            }
        }

        public IPrirorioCompanyView Companies
        {
            get
            {
                return _payrollInstanceInternal.Companies;
            }
        }

        IPrirorioCompanyView IPrirorioPayrollInstance.Companies
        {
            get
            {
                return Companies;
            }
        }

        /// <summary>
        /// Members of the internal interface are implemented only explicitly, so they can be called
        /// only through a reference of that interface type.
        /// </summary>
        void IPrirorioPayrollInstanceInternal.Synchronize(SynchronizationMode mode)
        {
            _payrollInstanceInternal.Synchronize(mode);
        }

        IPrirorioSdkEventArgs IPrirorioPayrollInstanceInternal.CreateEventArgs()
        {
            return _payrollInstanceInternal.CreateEventArgs();
        }


        public ISmallBusinessInstance SmallBusinessInstance
        {
            get
            {
                return _payrollInstanceInternal.SmallBusinessInstance;
            }
        }

        ISmallBusinessInstance IPrirorioPayrollInstance.SmallBusinessInstance
        {
            get
            {
                return SmallBusinessInstance;
            }
        }

        public IPrirorioLoginCredential LoginCredential
        {
            get
            {
                return _payrollInstanceInternal.LoginCredential;
            }
            set
            {
                _payrollInstanceInternal.LoginCredential = value;
            }
        }

        IPrirorioLoginCredential IPrirorioPayrollInstance.LoginCredential
        {
            get
            {
                return LoginCredential;
            }
            set
            {
                LoginCredential = value;
            }
        }

        /// <summary>
        /// Binds the inner object to the host instance; the internal-argument constructor does the
        /// same in one step.
        /// </summary>
        public void Initialize(ISmallBusinessInstanceV2 sbaInstance)
        {
            _payrollInstanceInternal.Initialize(sbaInstance);
        }

        void IPrirorioPayrollInstance.Initialize(ISmallBusinessInstanceV2 sbaInstance)
        {
            Initialize(sbaInstance);
        }

        /// <summary>
        /// Initialization with a registration key is not available through this class; only the
        /// one-argument overload reaches the inner object.
        /// </summary>
        void IPrirorioPayrollInstance.Initialize(Microsoft.BusinessSolutions.SmallBusinessAccounting.ISmallBusinessInstanceV2 sbaInstance, Guid registrationKey)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The schema work is done by the inner object, and this class adds nothing before or after
        /// the call.
        /// </summary>
        void IPrirorioPayrollInstanceInternal.CreateDatabaseSchema()
        {
            _payrollInstanceInternal.CreateDatabaseSchema();
        }

        public IPrirorioEarningsTaxabilityView EarningTaxabilities
        {
            get
            {
                return _payrollInstanceInternal.EarningTaxabilities;
            }
        }

        IPrirorioEarningsTaxabilityView IPrirorioPayrollInstance.EarningTaxabilities
        {
            get
            {
                return EarningTaxabilities;
            }
        }

        public IPrirorioDeductionTaxabilityView DeductionTaxabilities
        {
            get
            {
                return _payrollInstanceInternal.DeductionTaxabilities;
            }
        }

        IPrirorioDeductionTaxabilityView IPrirorioPayrollInstance.DeductionTaxabilities
        {
            get
            {
                return DeductionTaxabilities;
            }
        }

        public IPrirorioTaxTypeView TaxTypes
        {
            get
            {
                return _payrollInstanceInternal.TaxTypes;
            }
        }

        IPrirorioTaxTypeView IPrirorioPayrollInstance.TaxTypes
        {
            get
            {
                return TaxTypes;
            }
        }

        public IPrirorioJurisdictionView Jurisdictions
        {
            get
            {
                return _payrollInstanceInternal.Jurisdictions;
            }
        }

        IPrirorioJurisdictionView IPrirorioPayrollInstance.Jurisdictions
        {
            get
            {
                return Jurisdictions;
            }
        }

        public IPrirorioEmployeeView Employees
        {
            get
            {
                return _payrollInstanceInternal.Employees;
            }
        }

        IPrirorioEmployeeView IPrirorioPayrollInstance.Employees
        {
            get
            {
                return Employees;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads PayrollLIB by its strong name and creates the named class from it. With no
        /// constructorParameters the parameterless constructor is used. Assembly.Load throws if no
        /// assembly matches. If the assembly loads but has no such class, CreateInstance returns
        /// null and the cast at the call site still succeeds.
        /// </summary>
        private object GetInstance(string className, params object[] constructorParameters)
        {
            string formattedAssemblyString = string.Format("PayrollLIB, Version={0}, Culture=neutral, PublicKeyToken=6349c533671ae4a6", Assembly.GetExecutingAssembly().GetName().Version.ToString(4));
            var payrollAssembly = Assembly.Load(formattedAssemblyString);
            // The true argument matches the class name without regard to case.
            return payrollAssembly.CreateInstance(className, true, BindingFlags.Default, null, constructorParameters, null, null);
        }

        #endregion

        #region ISbaPayrollV2 Members

        /// <summary>
        /// Returns whatever the inner object reports for the download of general ledger data from
        /// webUrl.
        /// </summary>
        public bool DownloadGL(string webUrl, object data)
        {
            return _payrollInstanceInternal.DownloadGL(webUrl, data);
        }

        /// <summary>
        /// This ISbaPayrollV2 overload takes authInfo and data in place of a V2 host instance, and
        /// passes all three arguments to the inner object.
        /// </summary>
        public void Initialize(ISmallBusinessInstance smallBusinessInstance, object authInfo, object data)
        {
            _payrollInstanceInternal.Initialize(smallBusinessInstance, authInfo, data);
        }

        public bool PromptForTimesheet
        {
            get
            {
                return _payrollInstanceInternal.PromptForTimesheet;
            }
            set
            {
                _payrollInstanceInternal.PromptForTimesheet = value;
            }
        }

        public bool SendAllGLAccounts
        {
            get
            {
                return _payrollInstanceInternal.SendAllGLAccounts;
            }
            set
            {
                _payrollInstanceInternal.SendAllGLAccounts = value;
            }
        }

        /// <summary>
        /// Login and logout synchronization are both handed to the inner object with the caller's
        /// URL and data unchanged.
        /// </summary>
        public void SyncOnLogin(string syncUrl, object data)
        {
            _payrollInstanceInternal.SyncOnLogin(syncUrl, data);
        }

        public void SyncOnLogout(string syncUrl, object data)
        {
            _payrollInstanceInternal.SyncOnLogout(syncUrl, data);
        }

        /// <summary>
        /// The setter stores the value on the inner object, so the getter returns what that object
        /// holds rather than a copy kept here.
        /// </summary>
        public Uri Uri
        {
            get
            {
                return _payrollInstanceInternal.Uri;
            }
            set
            {
                _payrollInstanceInternal.Uri = value;
            }
        }

        /// <summary>
        /// This flag is kept on the inner object, so a value set through this class is seen by all
        /// code sharing that object.
        /// </summary>
        public bool FirstTimeThrough
        {
            get
            {
                return _payrollInstanceInternal.FirstTimeThrough;
            }
            set
            {
                _payrollInstanceInternal.FirstTimeThrough = value;
            }
        }

        #endregion

    }
}
