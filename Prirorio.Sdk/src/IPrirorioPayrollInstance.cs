using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Entry point that plugs into the accounting product as an ISbaPayrollV2 provider. Call
    /// Initialize before reading any view. The overload with registrationKey also passes that key
    /// in. LoginCredential must be set before any call that contacts the payroll server.
    /// </summary>
    [ComVisible(true)]
    [Guid("1C66865F-F74E-483b-AC3C-3D866AB10EDD")]
    public interface IPrirorioPayrollInstance
        : ISbaPayrollV2
    {
        void Initialize(ISmallBusinessInstanceV2 sbaInstance);
        void Initialize(ISmallBusinessInstanceV2 sbaInstance, Guid registrationKey);

        /// <summary>
        /// Gets or sets the login information for the PRIRORIO server
        /// </summary>
        IPrirorioLoginCredential LoginCredential { get; set;}
        /// <summary>
        /// Access to the Small Business instance from here
        /// </summary>
        ISmallBusinessInstance SmallBusinessInstance { get;}
        /// <summary>
        /// Collection of Earning Taxabilities in this instance
        /// </summary>
        IPrirorioEarningsTaxabilityView EarningTaxabilities { get;}
        /// <summary>
        /// Collection of Deduction Taxabilities in this instance
        /// </summary>
        IPrirorioDeductionTaxabilityView DeductionTaxabilities { get;}
        /// <summary>
        /// Collection of all the Tax Types in this instance
        /// </summary>
        IPrirorioTaxTypeView TaxTypes { get;}
        /// <summary>
        /// Collection of all the Jurisdictions in this instance
        /// </summary>
        IPrirorioJurisdictionView Jurisdictions { get;}
        /// <summary>
        /// Collection of all the Companies in this instance
        /// </summary>
        IPrirorioCompanyView Companies { get;}
        /// <summary>
        /// Collection of all the Employees in this instance
        /// </summary>
        IPrirorioEmployeeView Employees { get;}
        /// <summary>
        ///  Collection of all the Payruns in this instance
        /// </summary>
        IPrirorioPayrunView Payruns { get;}
    }

    /// <summary>
    /// Internal extension of the payroll instance, so schema creation and synchronization are kept
    /// out of the COM-visible contract.
    /// </summary>
    internal interface IPrirorioPayrollInstanceInternal : IPrirorioPayrollInstance
    {
        /// <summary>
        ///       We need this interface so that we don't have to expose this publicly...
        /// </summary>
        void CreateDatabaseSchema();
        /// <summary>
        /// Brings local data in line with the payroll server. The mode chooses how the
        /// synchronization runs.
        /// </summary>
        void Synchronize(SynchronizationMode mode);
        /// <summary>
        ///   Event Args Factory
        /// </summary>
        /// <returns>An empty event arg class</returns>
        IPrirorioSdkEventArgs CreateEventArgs();
        void Initialize(ISmallBusinessInstanceV2 sbaInstance);
    }

}
