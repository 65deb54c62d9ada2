/*
 * A supporting-table record for a tax type, adding one flag for whether the employer pays that
 * tax.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    [ComVisible(true), Guid("D235DCCA-C34E-4b40-ABDA-784A8ED34797")]
    public interface IPrirorioTaxType :
        IPrirorioSupportingTable,
        IExternalMasterEntityV2
    {
        bool EmployerPaid { get; }
    }
}
