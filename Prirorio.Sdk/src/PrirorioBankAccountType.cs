/*
 * Bank account kinds; None is 99, so the default value 0 matches no member.
 */
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    [EnumAttribute]
    public enum PrirorioBankAccountType
	{
		None = 99,
		Checking = 1,
		Savings = 2
	}
}
