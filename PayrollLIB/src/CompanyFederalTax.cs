using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;



namespace Prirorio.Sdk
{
	/// <summary>
	/// This adds no members; it exposes PrirorioCompanyTax only through the federal tax interface.
	/// </summary>
	public sealed class CompanyFederalTax : PrirorioCompanyTax,
											  IPrirorioCompanyFederalTax
	{
		internal CompanyFederalTax(IPrirorioBaseChildView childView)
			: base(childView)
		{
		}

		internal CompanyFederalTax() { }
	}
}
