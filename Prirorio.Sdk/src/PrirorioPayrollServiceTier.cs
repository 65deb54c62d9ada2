using System;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	/// <summary>
	/// Payroll service tiers 1 to 3 reported on the company, with Unknown at 99.
	/// </summary>
	[ComVisible(true)]
    [Guid("FF910713-FBB2-47b3-9B53-46701F3841EE")]
    public enum PrirorioPayrollServiceTier
	{
		Unknown = 99,
		Tier1 = 1,
		Tier2 = 2,
		Tier3 = 3
	}
}
