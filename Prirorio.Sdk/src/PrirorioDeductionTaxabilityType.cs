/*
 * Deduction taxability kinds, with None at 99 and the members starting at 1, so an unset value of
 * 0 matches none of them.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("92BAC29F-6AAB-45a6-A689-AAF2AF4B5C18")]
    [EnumAttribute]
    public enum PrirorioDeductionTaxabilityType
	{
		None = 99,
		PreTax = 1,
		Reportable = 2
	}
}
