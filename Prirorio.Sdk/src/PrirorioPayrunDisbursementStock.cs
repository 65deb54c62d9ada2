/*
 * Page layouts for disbursement stock, with None = 0 as the default value.
 */
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	[EnumAttribute]
	public enum PrirorioPayrunDisbursementStock
	{
		None = 0,
		OneOnPageWithStub = 1,
		ThreeOnPage = 2,
		ThreeOnPageWithReceipt = 3
	}
}
