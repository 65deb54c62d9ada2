using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data.SqlTypes;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Common base of earning and deduction lines. YearToDateAmount is a running total through this
    /// line's TaxYear. Quarter and TaxYear place the line in its tax period, and CheckDate is a
    /// SqlDateTime that can be SQL null.
    /// </summary>
    [ComVisible(true)]
    [Guid("E75C2885-D91A-41f7-9E4D-FD9BAD424D73")]
    public interface IPrirorioPayrunLine
        : IPrirorioBaseChildEntity
    {
        /// <summary>
        ///  The Amount of this run
        /// </summary>
        decimal Amount { get;}
        /// <summary>
        ///   Year to date amount for the lookup
        /// </summary>
        decimal YearToDateAmount { get;}
        /// <summary>
        ///   Employee object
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
        ///  The ID of the payrun line
        /// </summary>
        int PayrunLineID { get;}
        /// <summary>
        /// Date of payment
        /// </summary>
        SqlDateTime CheckDate { get;}
        /// <summary>
        ///  The quarter in which this payment was made.
        /// </summary>
        int Quarter { get;}
        /// <summary>
        ///  The tax year
        /// </summary>
        int TaxYear { get;}
        /// <summary>
        ///  Type of payrun line - Earnings, deduction etc
        /// </summary>
        PrirorioPayrunLineType LineType { get;}
    }
}
