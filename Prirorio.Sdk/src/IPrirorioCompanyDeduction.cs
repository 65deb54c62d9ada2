/*
 * Describes a deduction defined at company level. It is date-effective, tied to its company,
 * classified by PrirorioDeductionClass and linked to a separate taxability record. Its view
 * resolves one from a DataRow or a primary key.
 */
using System;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;


namespace Prirorio.Sdk
{
	#region IPrirorioCompanyDeduction Interface
    [ComVisible(true)]
    [Guid("3546A5C6-225F-4109-AB5F-E31B49A1690B")]
    public interface IPrirorioCompanyDeduction : IPrirorioBaseChildEntity, IPrirorioDateEffectiveEntity
	{
		#region Native Data Members

		IPrirorioCompany Company { get; }
		/// <summary>
		/// PrirorioDeductionClass puts None at 99, so a default value of 0 matches no named member.
		/// </summary>
		PrirorioDeductionClass	Class	{ get; }
		int	CompanyDeductionID { get; }
		string	Code { get; }
		string	Description	{ get; }
		string	Category { get; }
		/// <summary>
		/// Taxability flags live on their own supporting-table entity rather than on this record.
		/// </summary>
		IPrirorioDeductionTaxability	DeductionTaxability	{ get; }
		#endregion
	}

    [ComVisible(true)]
    [Guid("80F934AC-7AD1-4a27-BC93-043CE8EE1967")]
    public interface IPrirorioCompanyDeductionView : IPrirorioBaseChildView
    {
        IPrirorioCompanyDeduction GetCompanyDeduction(DataRow row);

        IPrirorioCompanyDeduction GetCompanyDeduction(int primaryKey);
    }

    #endregion
}
