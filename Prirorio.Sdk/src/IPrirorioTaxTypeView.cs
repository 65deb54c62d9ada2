/*
 * Declares the master view of tax types; like the pay-run view, it returns one tax type by
 * DataRow, by integer primary key or by Guid.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Data;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    [ComVisible(true), Guid("DB86A2DC-26EF-42c5-B3FF-C09661661A44")]
    public interface IPrirorioTaxTypeView : 
        IPrirorioBaseMasterView,
        IExternalMasterViewV2 
    {
        IPrirorioTaxType GetTaxType(DataRow row);
        IPrirorioTaxType GetTaxType(int primaryKey);
        IPrirorioTaxType GetTaxType(Guid guid);
    }
}
