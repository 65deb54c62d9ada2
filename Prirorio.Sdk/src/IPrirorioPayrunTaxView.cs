/*
 * Declares the COM-visible view of pay-run tax lines, which the summary line exposes as Taxes; one
 * line is returned by DataRow or by integer primary key.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Data;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;


    [ComVisible(true), Guid("764CDAF4-6DDD-4614-BBC1-5206530667D3")]
    public interface IPrirorioPayrunTaxView : 
        IPrirorioBaseChildView,
        IExternalChildViewV2
    {
        IPrirorioPayrunTaxLine GetPayrunTaxLine(DataRow row);
        IPrirorioPayrunTaxLine GetPayrunTaxLine(int primaryKey);
    }
}
