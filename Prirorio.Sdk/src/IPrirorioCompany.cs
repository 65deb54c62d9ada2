/*
 * Defines the COM-visible contract for a payroll company as a master entity. It exposes the
 * company's identity, a read-only payroll service tier, and child views for bank accounts,
 * deductions, earnings, employees and taxes. GetCompanyAccount links it to the accounting-side
 * company account.
 */
using System;
using Prirorio.Office.SmallBusinessAccounting;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("1CF8579D-7D8A-4f22-A2F5-AC1221DDDAA8")]
    public interface IPrirorioCompany : IPrirorioBaseMasterEntity
	{
		#region ------------------ Native Data Members ------------------
		Guid	CompanyGuid { get; }
		int		CompanyID { get; }
        /// <summary>
        /// Name is the only settable member on this interface; every other member is get-only.
        /// </summary>
        string  Name { get; set; }
		#endregion

		#region ------------------ Read-Only Data Members ------------------
		PrirorioPayrollServiceTier PayrollServiceTier{ get; }
		#endregion

		#region ------------------ Relationship Views ------------------
		IPrirorioCompanyBankAccountView BankAccounts { get; }
		IPrirorioCompanyDeductionView Deductions { get; }
		IPrirorioCompanyEarningView Earnings{ get; }
		IPrirorioEmployeeView Employees { get; }
		IPrirorioCompanyTaxView Taxes { get; }

		ICompanyAccount GetCompanyAccount();

		#endregion

	}	
}
