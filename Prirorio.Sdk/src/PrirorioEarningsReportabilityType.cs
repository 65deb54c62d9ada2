/*
 * Earnings reportability kinds numbered 1 to 3 with no None member, so an unset value of 0 matches
 * none of them.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("4862C2A8-7549-4d88-8C07-FF114041B3C6")]
    [EnumAttribute]
    public enum PrirorioEarningsReportabilityType
	{
		W2NonTaxable = 1,
		W2Reportable = 2,
		QuarterFileReportable = 3
	}
}
