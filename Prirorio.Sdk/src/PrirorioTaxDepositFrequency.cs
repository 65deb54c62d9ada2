/*
 * Tax deposit frequencies used by company taxes, numbered alphabetically rather than by how often
 * deposits fall. Monthly is 2, yet the less frequent Quarterly is 3 and Weekly is 6.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    [System.Runtime.InteropServices.Guid("B3BE5F49-6B9C-41c1-9CC3-2F6F06CE005F")]
    [Microsoft.BusinessSolutions.SmallBusinessAccounting.EnumAttribute]
    [ComVisible(true)]
	public enum PrirorioTaxDepositFrequency
	{
		Annual = 1,
		Monthly = 2,
		Quarterly = 3,
		Semimonthly = 4,
		Semiweekly = 5,
		Weekly = 6
	}
}
