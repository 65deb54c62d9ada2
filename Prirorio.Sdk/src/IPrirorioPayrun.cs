using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    /// <summary>
    /// A pay run, meaning one check date for one Company, together with its totals from
    /// IPrirorioPayrunTotals. Quarter and TaxYear are stored here rather than worked out from
    /// CheckDate. PayrunGuid identifies the run across systems, while PayrunID is the local key.
    /// </summary>
    [ComVisible(true)]
    [Guid("4CCBEF22-D4E0-46a6-9143-7B070A2EDB66")]
    public interface IPrirorioPayrun
        : IPrirorioBaseMasterEntity, 
		  IPrirorioPayrunTotals
    {
        /// <summary>
        /// The check date of the pyarun
        /// </summary>
        DateTime CheckDate { get;}
        /// <summary>
        /// The Company object
        /// </summary>
        IPrirorioCompany Company { get;}
        /// <summary>
        /// The End date of the pay period
        /// </summary>
        DateTime PayPeriodEndDate { get;}
        /// <summary>
        /// THe start date of the pay period
        /// </summary>
        DateTime PayPeriodStartDate { get;}
        /// <summary>
        /// The frequency of the payrun (Weekly / Bi Weekly etc)
        /// </summary>
        PayFrequency PayrunFrequency { get;}
        /// <summary>
        /// The Guid of the payrun
        /// </summary>
        Guid PayrunGuid { get;}
        /// <summary>
        /// ID of the Payrun
        /// </summary>
        int PayrunID { get;}
        /// <summary>
        /// Payrun Code
        /// </summary>
        string PayrunCode { get;}
        /// <summary>
        /// The Payrun Summary collection
        /// </summary>
        IPrirorioPayrunSummaryView PayrunSummary { get;}
        /// <summary>
        /// The type of payrun 
        /// </summary>
        PayrunType PayrunType { get;}
        /// <summary>
        /// THe quarter of the payrun
        /// </summary>
        int Quarter { get;}
        /// <summary>
        /// The Tax Year of the Paryrun
        /// </summary>
        int TaxYear { get;}
    }
}
