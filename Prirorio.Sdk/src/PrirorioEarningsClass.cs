/*
 * Earnings classes used by company earnings, numbered 1 to 10. None is 1 rather than the 99 the
 * deduction class uses, and 0, the default, matches no member.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("BCA5C9F1-BFC9-4de9-929D-49BEF0FF59DA")]
    [EnumAttribute]
    public enum PrirorioEarningsClass
	{
		None = 1,
		Bonus = 2,
		GoldenParachutePayment = 3,
		HolidayOrSick = 4,
		NonQualifiedNonSection457 = 5,
		Overtime = 6,
		LieuOfNotice = 7,
		NonQualifiedSection457 = 8,
		ThirdPartySickPay = 9,
		Vacation = 10
	}
}
