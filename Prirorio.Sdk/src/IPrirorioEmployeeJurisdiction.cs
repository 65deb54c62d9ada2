using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;

namespace Prirorio.Sdk
{
    /// <summary>
    /// One employee's settings under one jurisdiction, read-only and date-effective through
    /// IPrirorioDateEffectiveEntity. SUIState and SDIState are flags, not amounts. FilingStatus is
    /// one of the statuses listed by Jurisdiction.FilingStatuses. COM clients bind to this Guid and
    /// to the member order, so keep both fixed and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [Guid("1F44E6D5-BB6A-4e15-BD03-020D4D557562")]
    public interface IPrirorioEmployeeJurisdiction 
        : IPrirorioBaseChildEntity, 
          IPrirorioDateEffectiveEntity
    {
        /// <summary>
        ///   The ID used to identify the Employee Jurisdiction
        /// </summary>
        int EmployeeJurisdictionID { get;}
        /// <summary>
        ///   The Employee Object to which this Jurisdiction is asociated
        /// </summary>
        IPrirorioEmployee Employee { get;}
        /// <summary>
        ///   The Jurisdiction Object 
        /// </summary>
        IPrirorioJurisdiction Jurisdiction { get;}
        /// <summary>
        ///   The SUI to be witheld for this employee under this jurisdiction
        /// </summary>
        bool SUIState { get;}
        /// <summary>
        ///   The SDI to be witheld for this employee under this jurisdiction
        /// </summary>
        bool SDIState { get;}
        /// <summary>
        ///   Residency of this employee
        /// </summary>
        PrirorioJurisdictionResidency Residency { get;}
        /// <summary>
        ///   The Filing Status Object for this employee
        /// </summary>
        IPrirorioJurisdictionFilingStatus FilingStatus { get;}
        /// <summary>
        ///   The total number of allowances for this Employee Jurisdiction
        /// </summary>
        int TotalAllowances { get;}
        /// <summary>
        ///   Additional Amount to be witheld
        /// </summary>
        decimal AdditionalWitheldAmount { get;}
        /// <summary>
        ///   Personal exemption
        /// </summary>
        decimal PersonalExemptAmount { get;}
    }
    /// <summary>
    /// The view for the employee jurisdiction dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("638E86F5-3AF6-4b00-A3E9-E664685C9723")]
    public interface IPrirorioEmployeeJurisdictionView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Gets the employee jurisdiction from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a employee jurisdiction object</returns>
        IPrirorioEmployeeJurisdiction GetEmployeeJurisdiction(DataRow row);
        /// <summary>
        /// Using the primary key, return a employee jurisdiction object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">Employee jurisdiction ID</param>
        /// <returns>The object</returns>
        IPrirorioEmployeeJurisdiction GetEmployeeJurisdiction(int primaryKey);
    }
}
