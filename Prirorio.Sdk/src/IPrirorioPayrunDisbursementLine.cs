using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;
using System.Data.SqlTypes;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Base type for check and deposit lines. VoidedDate and CreatedDate are SqlDateTime, so they
    /// can be SQL null, which a DateTime field cannot hold. PrintCount can go above one when a
    /// check is reprinted. Amount is the net paid on this line, and one SummaryLine can own several
    /// disbursements.
    /// </summary>
    [ComVisible(true)]
    [Guid("70C7856F-643B-47b5-831B-9B2658C4CB10")]
    public interface IPrirorioPayrunDisbursementLine
        : IPrirorioBaseChildEntity
    {
        /// <summary>
        ///  The ID of the Disbursement Line
        /// </summary>
        int PayrunDisbursementLineID { get;}
        /// <summary>
        ///  Employee object
        /// </summary>
        IPrirorioEmployee Employee { get;}
        /// <summary>
        ///   Payrun Object
        /// </summary>
        IPrirorioPayrun Payrun { get;}
        /// <summary>
        ///   The Parent Payrun Summary Line Object
        /// </summary>
        IPrirorioPayrunSummaryLine SummaryLine { get;}
        /// <summary>
        ///  Type of disbursement line 
        /// </summary>
        PrirorioPayrunDisbursementLineType LineType { get;}
        /// <summary>
        ///   The amount of the check
        /// </summary>
        decimal Amount { get;}
        /// <summary>
        ///   The status of the disbursement
        /// </summary>
        PrirorioPayrunDisbursementStatus Status { get;}
        /// <summary>
        ///   The Created date of the disbursement
        /// </summary>
        SqlDateTime CreatedDate { get;}
        /// <summary>
        ///   Printed Count of checks
        /// </summary>
        int PrintCount { get;}
        /// <summary>
        ///   The stock type of the check
        /// </summary>
        PrirorioPayrunDisbursementStock StockType { get;}
        /// <summary>
        ///   The Voided Date of the check
        /// </summary>
        SqlDateTime VoidedDate { get;}
    }
    /// <summary>
    /// The view for the disbursement line dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("3EA144A0-CD55-431c-86C0-98FC7BEEF4C0")]
    public interface IPrirorioPayrunDisbursementView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Gets the payrun disbursement line from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a payrun Disbursement line object</returns>
        IPrirorioPayrunDisbursementLine GetPayrunDisbursement(DataRow row);
        /// <summary>
        /// Using the primary key, return a payrun Disbursement line object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">PayrunDisbursement ID</param>
        /// <returns>The object</returns>
        IPrirorioPayrunDisbursementLine GetPayrunDisbursement(int primaryKey);
    }

}
