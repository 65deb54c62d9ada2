/*
 * Kinds of pay run, numbered explicitly from 1, so zero names no kind.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("2BF6AAC4-4155-449f-A407-B71D1ADB8877")]
    public enum PayrunType
    {
        Regular = 1, 
        AdjustmentCalculation = 2, 
        PriorAmounts = 3, 
        Special = 4, 
    }
}
