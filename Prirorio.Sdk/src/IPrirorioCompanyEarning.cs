/*
 * Describes an earning defined at company level, parallel to the company deduction. It is
 * date-effective, tied to its company, classified by PrirorioEarningsClass and linked to an
 * earnings taxability record. Its view resolves one by DataRow or primary key.
 */
using System;
using System.Data;
using Prirorio.Office.SmallBusinessAccounting;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	#region IPrirorioCompanyEarning Interface
	[ComVisible(true)]
    [Guid("14A19373-F0F8-435e-BA79-E6A2E1DE2CB8")]
    public interface IPrirorioCompanyEarning : IPrirorioBaseChildEntity, IPrirorioDateEffectiveEntity
	{
		#region Native Data Members
		
		/// <summary>
		/// PrirorioEarningsClass starts at None = 1, unlike the deduction class's None = 99, so 0
		/// is a member of neither.
		/// </summary>
		PrirorioEarningsClass Class	{ get; }

		IPrirorioCompany Company { get; }

		/// <summary>
		/// The key is named EarningID, not CompanyEarningID as the deduction and bank account
		/// interfaces name theirs.
		/// </summary>
		int	EarningID { get; }
        string Code { get; }
        string Description { get; }
		string Category { get; }
		
		IPrirorioEarningsTaxability EarningTaxability { get; }
		#endregion

	}

	[ComVisible(true)]
    [Guid("FB4495C5-7441-4a66-B5B7-30045E22786C")]
    public interface IPrirorioCompanyEarningView : IPrirorioBaseChildView
    {
        IPrirorioCompanyEarning GetCompanyEarning(DataRow row);

        IPrirorioCompanyEarning GetCompanyEarning(int primaryKey);
    }
    #endregion
}
