/*
 * Exposes to COM clients one read-only IFinancialAccount from the small business accounting
 * library.
 */
using System;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
    [ComVisible(true)]
    [Guid("3FA7E862-179A-4328-89C4-D6A417CA760C")]
    public interface IPrirorioPayrunAccount
    {
        IFinancialAccount FinancialAccount { get;}
    }
}
