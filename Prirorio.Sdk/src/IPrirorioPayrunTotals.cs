/*
 * Groups the five decimal pay-run totals; the summary line inherits them, so every implementer of
 * that line must supply all five.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("52B5B5B6-9F24-432A-AF0A-825D8B199469")]
    public interface IPrirorioPayrunTotals
    {
        decimal TotalEarnings { get; }
        decimal TotalDeductions { get; }
        decimal TotalTax { get; }
        decimal TotalExpense { get; }
        decimal TotalEmployerDeductions { get; }
    }
}
