using System;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	#region PrirorioPayrunLineType
	/// <summary>
	/// Numbering starts at Earning = 1, which differs from PrirorioGLLineType; do not cast between
	/// the two.
	/// </summary>
	[ComVisible(true)]
    [Guid("8F931A71-4335-4dc5-B74A-ADA867702D0B")]
    public enum PrirorioPayrunLineType
	{
		Earning = 1,
		Deduction = 2,
		Tax = 3
	}
	#endregion
}
