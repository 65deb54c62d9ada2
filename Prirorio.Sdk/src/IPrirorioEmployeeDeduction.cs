/*
 * Binds a company deduction to one employee over a date range. It holds the per-employee amount,
 * limit, goal and 401(k) match figures as decimals. The view resolves these records by DataRow or
 * integer key.
 */
using System;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	#region IPrirorioEmployeeDeduction Interface
	[ComVisible(true)]
    [Guid("0069FEA6-4DE9-493f-8E54-FA0BD94A247C")]
    public interface IPrirorioEmployeeDeduction : IPrirorioBaseChildEntity, IPrirorioDateEffectiveEntity
	{
		#region Native Data Members
		IPrirorioEmployee			Employee		{ get; }
		/// <summary>
		/// Links to the company-level definition, which carries the class, code, description and
		/// taxability. This record keeps only the employee's own figures.
		/// </summary>
		IPrirorioCompanyDeduction	CompanyDeduction{ get; }
		
		int		EmployeeDeductionID { get; }
		/// <summary>
		/// The employer and employee 401(k) match are kept as two separate decimal values.
		/// </summary>
		decimal	Employer401kMatch	{ get; }
		decimal	Employee401kMatch	{ get; }
		decimal	DeductionLimit		{ get; }
		decimal	Amount				{ get; }
		decimal	GoalAmount			{ get; }
		bool	GoalResetsAnnually	{ get; }
		#endregion
	}
    [ComVisible(true)]
    [Guid("38D0E898-CF42-4e9f-9D2B-F433B79BA17E")]
    public interface IPrirorioEmployeeDeductionView : IPrirorioBaseChildView
    {
        IPrirorioEmployeeDeduction GetEmployeeDeduction(System.Data.DataRow row);
        IPrirorioEmployeeDeduction GetEmployeeDeduction(int primaryKey);
    }
	#endregion
}
