using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;

namespace Prirorio.Sdk
{
    /// <summary>
    /// A payrun gross line is a taxability line; it adds no members of its own
    /// </summary>
    [ComVisible(true)]
    [Guid("BF44A387-9F9E-4F13-B532-9A888DF0906E")]
    public interface IPrirorioPayrunGrossLine :
        IPrirorioPayrunTaxabilityLine,
        IPrirorioBaseChildEntity,
        IExternalChildEntityV2
    {
    }

    /// <summary>
    /// The view for the payrun gross line dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("BBC1F572-A6D0-48e1-883C-FACF5802619B")]
    public interface IPrirorioPayrunGrossView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Gets the payrun gross line from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a payrun gross line object</returns>
        IPrirorioPayrunGrossLine GetPayrunGrossLine(DataRow row);
        /// <summary>
        /// Using the primary key, return a payrun gross line object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">PayrunGross ID</param>
        /// <returns>The object</returns>
        IPrirorioPayrunGrossLine GetPayrunGrossLine(int primaryKey);
    }
}
