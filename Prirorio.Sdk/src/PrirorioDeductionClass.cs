/*
 * Lists special deduction classes used by company deductions. None is 99 rather than 0 and the
 * other members run from 1 to 9, so default(PrirorioDeductionClass) is the unnamed value 0.
 */
using System;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("16B4EC7D-1FF8-4274-A2DC-85D4B871DA1A")]
    [EnumAttribute]
    public enum PrirorioDeductionClass
	{
		None = 99,
		Section529Savings = 1,
		CaliforniaVPDI = 2,
		HawaiiVPDI = 3,
		NewJerseyMedicalMalpracticeInsuranceFee = 4,
		NewJerseyVPDI = 5,
		NonQualifiedNonSection457 = 6,
		NewYorkVPDI = 7,
		RhodeIslandVPDI = 8,
		NonQualifiedSection457 = 9
	}
}
