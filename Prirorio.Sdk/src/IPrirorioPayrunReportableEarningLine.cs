using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Reportable earning line, tying an earning's taxability to one TaxType.
    /// EarningsReportabilityType tells whether the employer or the employee side reports it.
    /// </summary>
    [ComVisible(true)]
    [Guid("AA2368BF-9F8B-471e-8ADE-FA8EB3E46018")]
    public interface IPrirorioPayrunReportableEarningLine
        : IPrirorioPayrunTaxabilityLine
    {
        /// <summary>
        /// PrirorioEarningsTaxability object
        /// </summary>
        IPrirorioEarningsTaxability EarningsTaxability { get;}
        /// <summary>
        /// The TaxType object
        /// </summary>
        IPrirorioTaxType TaxType { get;}
        /// <summary>
        ///   Empolyer or Eployee
        /// </summary>
        PrirorioEarningsReportabilityType EarningsReportabilityType { get;}
    }

    /// <summary>
    /// The view for the payrun reportable earning line dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("86543C51-7791-4531-8069-441F4EEBAD45")]
    public interface IPrirorioPayrunReportableEarningView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Gets the payrun reportable earning line from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a payrun reportable earning line object</returns>
        IPrirorioPayrunReportableEarningLine GetPayrunReportableEarningLine(DataRow row);
        /// <summary>
        /// Using the primary key, return a payrun reportable earning line object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">PayrunReportableEarning ID</param>
        /// <returns>The object</returns>
        IPrirorioPayrunReportableEarningLine GetPayrunReportableEarningLine(int primaryKey);
    }
}
