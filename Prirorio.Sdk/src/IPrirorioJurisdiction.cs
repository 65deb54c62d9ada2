using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;

namespace Prirorio.Sdk
{
    /// <summary>
    /// A supporting-table entry such as Federal or State, set by Type. FilingStatuses is the child
    /// view of the status codes that are valid for this jurisdiction. An employee jurisdiction's
    /// FilingStatus should be chosen from this list.
    /// </summary>
    [ComVisible(true)]
    [Guid("F30BBA9A-D028-4c65-A80C-804529255025")]
    public interface IPrirorioJurisdiction
        : IPrirorioSupportingTable
    {
        /// <summary>
        /// Type of Jurisdiction (Federal, State etc )
        /// </summary>
        PrirorioJurisdictionType Type { get;}
        /// <summary>
        ///   The collection of filing statues that are available for this jurisdiction
        /// </summary>
        IPrirorioJurisdictionFilingStatusView FilingStatuses { get;}

    }
    /// <summary>
    /// The view for the jurisdiction dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("90B0D364-4636-44bd-B157-AD62BF3994E7")]
    public interface IPrirorioJurisdictionView : IPrirorioBaseMasterView
    {
        /// <summary>
        /// Gets the jurisdiction from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a jurisdiction object</returns>
        IPrirorioJurisdiction GetJurisdiction(DataRow row);
        /// <summary>
        /// Using the primary key, return a jurisdiction object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">Jurisdiction ID</param>
        /// <returns>The object</returns>
        IPrirorioJurisdiction GetJurisdiction(int primaryKey);
        /// <summary>
        /// Using the guid, return a jurisdiction object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="guid">Jurisdiction GUID</param>
        /// <returns>The object</returns>
        IPrirorioJurisdiction GetJurisdiction(Guid guid);
    }
    /// <summary>
    /// The additional filing status for this jurisdiction
    /// </summary>
    [ComVisible(true)]
    [Guid("16360CCF-072C-4773-A3EE-E53B1B91B33B")]
    public interface IPrirorioJurisdictionFilingStatus
        : IPrirorioBaseChildEntity
    {
        /// <summary>
        /// The jurisdiction object to which this filingstatus is applied
        /// </summary>
        IPrirorioJurisdiction Jurisdiction { get;}
        /// <summary>
        /// The Filing Status Code
        /// </summary>
        string FilingStatusCode { get;}
        /// <summary>
        /// The description of the code
        /// </summary>
        string Description { get;}
    }

    /// <summary>
    /// The view for the jurisdictino filing status dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("55196D90-7F72-4bbd-BF49-54F5946E074C")]
    public interface IPrirorioJurisdictionFilingStatusView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Gets the jurisdiction filing status from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a jurisdiction filing status object</returns>
        IPrirorioJurisdictionFilingStatus GetJurisdictionFilingStatus(DataRow row);
        /// <summary>
        /// Using the primary key, return a jurisdiction filing status object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">Jurisdiction filing status ID</param>
        /// <returns>The object</returns>
        IPrirorioJurisdictionFilingStatus GetJurisdictionFilingStatus(int primaryKey);
    }
}
