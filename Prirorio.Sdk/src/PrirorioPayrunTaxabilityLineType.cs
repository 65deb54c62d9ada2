/*
 * Kinds of taxability line in a payrun, numbered 1 to 4 with no None member, so 0 matches none of
 * them.
 */
using System;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	#region PrirorioPayrunTaxabilityLineType
	[ComVisible(true)]
    [Guid("2B1A0142-C0B7-4284-B362-46F506620B66")]
    public enum PrirorioPayrunTaxabilityLineType
	{
		ReportableEarning = 1,
		Gross = 2,
		TaxableEarning = 3,
		PreTaxDeduction = 4
	}
	#endregion
}
