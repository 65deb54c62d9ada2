/*
 * Combines the accounting library's child-view interfaces with IPrirorioBaseView into one
 * COM-visible base for the Prirorio child views.
 */
using System;
using Prirorio.Sdk;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Office.SmallBusinessAccounting
{
    [ComVisible(true)]
    [Guid("1EA1E8A1-2EC2-4a15-B203-F21D808162E7")]
    public interface IPrirorioBaseChildView : IExternalChildViewV2, IBaseChildViewV2, IBaseChildView, IPrirorioBaseView, IBaseViewV2, IBaseView
    {
        /// <summary>
        /// The new keyword re-declares these inherited members, so access through this interface
        /// resolves to these declarations.
        /// </summary>
        new ISmallBusinessInstance SmallBusinessInstance { get; }
        new IPrirorioPayrollInstance PayrollInstance { get; }
    }
}
