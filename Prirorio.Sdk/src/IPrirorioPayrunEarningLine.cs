using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;

namespace Prirorio.Sdk
{
    /// <summary>
    /// An earning on a payrun. Hours counts units, so it may not be clock hours. DisplayRate is the
    /// rate shown to the user. GLTransactions lists the ledger lines posted for this earning.
    /// </summary>
    [ComVisible(true)]
    [Guid("A957E3BE-4469-4a76-B309-4825CC45127D")]
    public interface IPrirorioPayrunEarningLine
        : IPrirorioPayrunLine
    {
        /// <summary>
        ///  The number of Units paid for this payrun line
        /// </summary>
        decimal Hours { get;}
        /// <summary>
        ///   The category of earning paid
        /// </summary>
        string Category { get;}
        /// <summary>
        ///   The PrirorioCompanyEarning object
        /// </summary>
        IPrirorioCompanyEarning CompanyEarning { get;}
        /// <summary>
        ///   The rate paid for this earning
        /// </summary>
        decimal DisplayRate { get;}
        /// <summary>
        ///   The GLTransactions collection for this payrun line
        /// </summary>
        IPrirorioGLTransView GLTransactions { get;}
    }
    /// <summary>
    /// The view for the payrun earning line dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("1DDC3D93-F42D-4fe6-B1D6-9308AE16A484")]
    public interface IPrirorioPayrunEarningView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Gets the payrun earning line from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a payrun earning line object</returns>
        IPrirorioPayrunEarningLine GetPayrunEarningLine(DataRow row);
        /// <summary>
        /// Using the primary key, return a payrun earning line object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">PayrunEarning ID</param>
        /// <returns>The object</returns>
        IPrirorioPayrunEarningLine GetPayrunEarningLine(int primaryKey);
    }
}
