/*
 * Exposes to COM clients only which PayrollExceptionType a payroll exception carries.
 */
using System;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
    [ComVisible(true)]
    [Guid("7C7839F8-5C89-4d62-9E10-CC6F2FE3DB35")]
    public interface IPrirorioPayrollException
    {
        PayrollExceptionType ExceptionType { get;}
    }
}
