/*
 * Declares the COM-visible view of taxable earning lines, which the summary line exposes as
 * TaxableEarnings; one line is returned by DataRow or by integer primary key.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Data;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    [ComVisible(true), Guid("C6453C42-6BDC-44c1-AAFE-CC8075666263")]
    public interface IPrirorioPayrunTaxableEarningView : 
        IPrirorioBaseChildView,
        IExternalChildViewV2
    {
        IPrirorioPayrunTaxableEarningLine GetPayrunTaxableEarningLine(DataRow row);
        IPrirorioPayrunTaxableEarningLine GetPayrunTaxableEarningLine(int primaryKey);
    }
}
