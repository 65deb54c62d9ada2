/*
 * Base contract for lookup records that carry a code, a description and an integer ID;
 * IPrirorioTaxType builds on it, adding only EmployerPaid.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    [ComVisible(true), Guid("E0EC2DCD-7FCC-48a7-B412-396081A038E3")]
    public interface IPrirorioSupportingTable :
        IPrirorioBaseMasterEntity,
        IExternalMasterEntityV2
    {
        string Code { get; }
        int SupportingTableID { get; }
        string Description { get; }
    }
}
