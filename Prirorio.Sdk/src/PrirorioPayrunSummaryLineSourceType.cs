/*
 * Sources a payrun summary line can come from, numbered Regular = 1 through Void = 10.
 * ThirdPartySickPay is 9 here as in PrirorioEarningsClass, but the other values do not line up.
 */
using System;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	#region PrirorioPayrunSummaryLineSourceType
	[ComVisible(true)]
    [Guid("694CD73D-7CAD-4981-A7F7-8542695F788D")]
    public enum PrirorioPayrunSummaryLineSourceType
	{
		Regular = 1,
		Adjustment = 2,
		AdjustmentCalculation = 3,
		SpecialPayrun = 4,
		ManualCheck = 5,
		PriorPayrollAmounts = 6,
		TaxRecalculation = 7,
		RecalculationTrigger = 8,
		ThirdPartySickPay = 9,
		Void = 10
	}
	#endregion
}
