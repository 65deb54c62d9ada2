/*
 * Declares an employee as a master entity owned by a company. It carries identity, name parts,
 * Social Security number, and statutory and pension flags, plus views of the employee's
 * deductions, jurisdictions and payrun summaries. GetEmployeeAccount links the employee to the
 * accounting-side employee account.
 */
using System;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	#region IPrirorioEmployee Interface
	[ComVisible(true)]
    [Guid("1FAEC411-6DF0-4524-8A8C-498DF785D94E")]
    public interface IPrirorioEmployee : IPrirorioBaseMasterEntity
    {
        #region Native Data Members
        /// <summary>
        /// Back-reference to the owning company, whose Employees property returns a view of these
        /// records.
        /// </summary>
        IPrirorioCompany Company { get; }
        Guid EmployeeGuid { get; }
        int EmployeeID { get; }
        string FirstName { get; }
        string FullName { get; }
        IEmployeeAccount GetEmployeeAccount();
        string LastName { get; }
        string MiddleName { get; }
        string SocialSecurityNumber { get; }

		// Statutory employee value
		bool IsStatutory { get; }
		bool CompanyPaidPension { get; }
        #endregion

        #region ------------------ Relationship Views ------------------
        /// <summary>
        /// Each entry in this view pairs the employee with one company deduction.
        /// </summary>
        IPrirorioEmployeeDeductionView Deductions { get; }
        IPrirorioEmployeeJurisdictionView Jurisdictions { get; }
        IPrirorioPayrunSummaryView PayrunSummarys { get; }
        #endregion
    }
    #endregion
}
