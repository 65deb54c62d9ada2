using System;
using Prirorio.Sdk;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Office.SmallBusinessAccounting
{
    /// <summary>
    /// Common contract of the master and child views: the accounting instance and the payroll
    /// instance they belong to.
    /// </summary>
    [ComVisible(true)]
    [Guid("76E923C6-383C-4290-B167-651372FF900B")]
    public interface IPrirorioBaseView
    {
        ISmallBusinessInstance SmallBusinessInstance { get; }
        IPrirorioPayrollInstance PayrollInstance { get; }
    }
}
