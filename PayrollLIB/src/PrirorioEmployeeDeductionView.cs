using System;
using System.Data;
using System.Data.SqlTypes;
using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk.Data.Definitions;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	/// <summary>
	/// Database view collection implementation of IPrirorioEmployeeDeductionView.
	/// </summary>
	[Sql]
	internal sealed class PrirorioEmployeeDeductionView : PrirorioBaseChildView, IPrirorioEmployeeDeductionView
	{
		#region PrirorioEmployeeDeductionView

		/// <summary>
		/// Default Constructor.
		/// </summary>
		internal PrirorioEmployeeDeductionView()
		{
		}

		/// <summary>
		/// Client Constructor. Creates Code tables and allows adding entities.
		/// </summary>
		/// <param name="ownerEntity">Entity who invoked this view.</param>
		internal PrirorioEmployeeDeductionView(IPrirorioBaseEntity ownerEntity)
			: this(ownerEntity, typeof(PrirorioEmployeeDeduction))
		{
		}

		/// <summary>
		/// Client Constructor. Creates Code tables and allows adding entities.
		/// </summary>
		/// <param name="ownerEntity">Entity who invoked this view.</param>
		/// <param name="childEntityType">Type of child entity.</param>
		internal PrirorioEmployeeDeductionView(IPrirorioBaseEntity ownerEntity, Type childEntityType)
			: base(ownerEntity, childEntityType)
		{
		}

		#endregion PrirorioEmployeeDeductionView

		#region Get Look-Up Methods

		/// <summary>
        /// Gets an IPrirorioEmployeeDeduction instance by using it's code to search the view.
		/// </summary>
		/// <param name="code">Code to search for</param>
		/// <returns>IPrirorioEmployeeDeduction instance or null if not found.</returns>
		internal IPrirorioEmployeeDeduction GetByCode(string code)
		{
			// The code is placed inside a DataTable.Select filter, so the SingleCodeSelect format
			// must quote it. A quote inside the code would break the expression.
			string selectExpression = string.Format(Utility.SingleCodeSelect, "Code", code);

			DataRow[] rows = DataTable.Select(selectExpression);

			if (rows.Length == 0)
				return null;

			// When several rows share a code, the first one in Select order wins. The primary key
			// column must hold an int, or the unboxing cast throws.
			return (IPrirorioEmployeeDeduction) GetByPrimaryKey( (int) rows[0][_PrimaryKeyFieldName] );
		}

		/// <summary>
        /// Locates an employee deduction.
		/// </summary>
		/// <param name="employee">Parent employee.</param>
		/// <param name="companyDeduction">Company deduction that corresponds.</param>
		/// <param name="effectiveDate">Date for which to find.</param>
		/// <returns>Entity that matches requested parameters or null.</returns>
		internal IPrirorioEmployeeDeduction GetEmployeeDeduction(
			IPrirorioEmployee employee,
			IPrirorioCompanyDeduction companyDeduction,
            DateTime effectiveDate)
		{
			// Matches the row whose validity range contains the date. ValidTo null means
			// open-ended, and both bounds are inclusive. For example, ValidFrom 1 Jan with no
			// ValidTo matches any date from 1 Jan onward.
			string selectExpression = String.Format(
				"ExternalOwnerEntityID = {0} And CompanyDeductionID = {1} And ValidFrom <= '{2}' And " +
				"(ValidTo Is Null Or ValidTo >= '{2}')",
				employee.PrimaryKey(),
				companyDeduction.PrimaryKey(),
				Utility.FormatDateForSelect(effectiveDate));

			// If validity ranges overlap, more than one row can match and only the first is used.
			DataRow[] rows = DataTable.Select(selectExpression);

			if (rows.Length == 0)
				return null;

			return (IPrirorioEmployeeDeduction) GetByDataRow(rows[0]);
		}

		/// <summary>
		/// This API allows users to retrieve an employee deduction entity via its data row.
		/// </summary>
		/// <param name="row">data row version of employee deduction entity</param>
		/// <returns>An employee deduction entity as per the data row</returns>
		public IPrirorioEmployeeDeduction GetEmployeeDeduction(DataRow row)
		{
			return this.GetByDataRow(row) as IPrirorioEmployeeDeduction;
		}

		/// <summary>
		/// This API allows users to retrieve an Employee deduction entity via its primary key.
		/// </summary>
		/// <param name="primaryKey">integer version of primary key for the employee deduction entity</param>
		/// <returns>An Employee deduction entity as per primary key</returns>
		public IPrirorioEmployeeDeduction GetEmployeeDeduction(int primaryKey)
		{
			return this.GetByPrimaryKey(primaryKey) as IPrirorioEmployeeDeduction;
		}

		#endregion Get methods

		#region IPrirorioBaseChildView members

		public override void Load(
			IPrirorioSynchronizationData data,
			IMiscellaneousEntityFactoryV2 factory,
			IPrirorioPayrollInstance payrollInstance,
			IPrirorioBaseEntity parent)
		{
			Load((Employee) data, factory, (PayrollInstanceInternal) payrollInstance, parent);
		}

		private void Load(Employee data,
            IMiscellaneousEntityFactoryV2 factory,
			PayrollInstanceInternal payrollInstance,
			IPrirorioBaseEntity parent)
		{
			// An employee with no deduction list leaves the existing local deductions untouched.
			// Nothing is removed.
			if (data.DeductionList == null)
				return;

			foreach (EmployeeDeduction deduction in data.DeductionList)
			{
                // Always uses the first company row, so the payroll instance is assumed to hold
                // exactly one company. Having no company throws. The lookup does not depend on the
                // loop and runs again for every deduction.
                PrirorioCompany company = (PrirorioCompany)
                    payrollInstance.Companies.GetCompany(payrollInstance.Companies.DataView.Table.Rows[0]);

				IPrirorioEmployee employee = (IPrirorioEmployee) parent;

				// If the deduction code is unknown, companyDeduction may be null. It is then
				// passed to GetEmployeeDeduction, whose PrimaryKey call dereferences it.
				IPrirorioCompanyDeduction companyDeduction =
					((PrirorioCompanyDeductionView) company.Deductions).
						GetCompanyDeduction(deduction.DeductionCode);

				// Lookup is by company deduction and start date. An existing entity valid on that
				// date is updated in place, otherwise a new child is created. This stops repeated
				// syncs from creating duplicates.
				PrirorioEmployeeDeduction entity = (PrirorioEmployeeDeduction) GetEmployeeDeduction(employee,
					companyDeduction, deduction.StartDate);

				if (entity == null)
					entity = (PrirorioEmployeeDeduction) CreateChildEntity();

				entity.Amount = deduction.Amount;
				entity.CompanyDeduction = companyDeduction;
				entity.DeductionLimit = deduction.DeductionLimit;
				entity.Employee401kMatch = deduction.Employee401kMatch;
				entity.Employer401kMatch = deduction.Employer401kMatch;
				entity.GoalAmount = deduction.GoalAmount;
				entity.GoalResetsAnnually = deduction.GoalAmountResetsAnnually;

                // An unspecified start date leaves ValidFrom as it was, which on a new entity is
                // whatever CreateChildEntity set. The lookup above used StartDate even when it was
                // not specified.
                if(deduction.StartDateSpecified)
                    entity.ValidFrom = deduction.StartDate;

                // An unspecified end date keeps any existing ValidTo, so a range that the service
                // reopens is not cleared here.
                if(deduction.EndDateSpecified)
                    entity.ValidTo = deduction.EndDate;
			}
		}

		#endregion IPrirorioBaseChildView members
	}
}
