using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	#region PrirorioGLLineType
	/// <summary>
	/// Line kinds for posting a payrun to the general ledger, stored by number.
	/// </summary>
	[EnumAttribute]
	public enum PrirorioGLLineType
	{
		/// <summary>
		/// Unlike PrirorioPayrunLineType, NetPay comes first, so Earning is 2 here but 1 there.
		/// </summary>
		NetPay = 1,
		Earning = 2,
		Deduction = 3,
		Tax = 4
	}
	#endregion
}
