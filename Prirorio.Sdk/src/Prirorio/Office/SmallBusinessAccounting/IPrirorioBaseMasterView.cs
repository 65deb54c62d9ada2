/*
 * Mirrors the child-view base for master views, combining the library's master-view interfaces
 * with IPrirorioBaseView and re-declaring SmallBusinessInstance and PayrollInstance with new.
 */
using System;
using Prirorio.Sdk;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Office.SmallBusinessAccounting
{
    [ComVisible(true)]
    [Guid("0470CC90-2605-4062-8510-1F0A084B77E9")]
    public interface IPrirorioBaseMasterView : IExternalMasterViewV2, IBaseMasterViewV2, IBaseMasterView, IPrirorioBaseView, IBaseViewV2, IBaseView
    {
        new ISmallBusinessInstance SmallBusinessInstance { get; }
        new IPrirorioPayrollInstance PayrollInstance { get; }
    }
}
