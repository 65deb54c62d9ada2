/*
 * Adds a Guid to the base entity for master records; company and employee derive from it and also
 * declare their own CompanyGuid and EmployeeGuid.
 */
using System;
using Prirorio.Sdk;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Office.SmallBusinessAccounting
{
    [ComVisible(true)]
    [Guid("0D49CCD2-87BF-4def-AB51-17F36E5B9E07")]
    public interface IPrirorioBaseMasterEntity : IPrirorioBaseEntity, IExternalMasterEntityV2
    {
        Guid Guid { get; }
    }
}
