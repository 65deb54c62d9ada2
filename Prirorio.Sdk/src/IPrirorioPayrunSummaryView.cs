/*
 * Declares the COM-visible view over pay-run summary lines, from which one summary line is fetched
 * either by a DataRow or by its integer primary key.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Data;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    [ComVisible(true), Guid("5C611720-72E6-4859-A8D9-9C62E1F42756")]
    public interface IPrirorioPayrunSummaryView : 
        IPrirorioBaseChildView,
        IExternalChildViewV2 
    {
        IPrirorioPayrunSummaryLine GetPayrunSummaryLine(DataRow row);
        IPrirorioPayrunSummaryLine GetPayrunSummaryLine(int primaryKey);
    }
}
