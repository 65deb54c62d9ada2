/*
 * Pay frequencies numbered explicitly from 1, so zero matches no defined member.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("B3E31D06-7D41-4bba-AD27-EF6BEAFD8651")]
    public enum PayFrequency
    {
        Weekly = 1,
        BiWeekly = 2,
        Monthly = 3,
        BiMonthly = 4,
        Special = 5
    }
}
