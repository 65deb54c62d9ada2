using System;
using System.Data;
using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk.Data.Definitions;
using Prirorio.Sdk.Data.Payrun;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;


namespace Prirorio.Sdk
{
	/// <summary>
	/// Database view collection implementation of IPrirorioPayrunTaxView.
	/// </summary>
	[Sql]
	internal sealed class PrirorioPayrunTaxView : PrirorioBaseChildView, IPrirorioPayrunTaxView
	{
		#region PrirorioPayrunTaxView

		/// <summary>
		/// Default Constructor.
		/// </summary>
		internal PrirorioPayrunTaxView()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="ownerEntity">Entity who owns this view.</param>
		internal PrirorioPayrunTaxView(IPrirorioBaseEntity ownerEntity) : this(ownerEntity, typeof(PrirorioPayrunTaxLine))
		{
		}

		/// <summary>
		/// Constructor. Use this to enable access to the child entity type in the view.
		/// </summary>
		/// <param name="ownerEntity">Entity who invoked this view.</param>
		/// <param name="childEntityType">Type of child entity.</param>
		internal PrirorioPayrunTaxView(IPrirorioBaseEntity ownerEntity, Type childEntityType)
			: base(ownerEntity, childEntityType)
		{
		}

		#endregion PrirorioPayrunTaxView

		#region Public API Methods

		/// <summary>
		/// This API allows users to retrieve a Payrun Tax Line entity via its data row.
		/// </summary>
		/// <param name="row">data row version of Payrun Line</param>
		/// <returns>An Payrun Line entity as per the data row</returns>
		public IPrirorioPayrunTaxLine GetPayrunTaxLine(DataRow row)
		{
			return this.GetByDataRow(row) as IPrirorioPayrunTaxLine;
		}

		/// <summary>
		/// This API allows users to retrieve a Payrun Tax Line entity via its primary key.
		/// </summary>
		/// <param name="primaryKey">integer version of primary key for the Payrun Line</param>
		/// <returns>A Payrun Line entity as per primary key</returns>
		public IPrirorioPayrunTaxLine GetPayrunTaxLine(int primaryKey)
		{
			return this.GetByPrimaryKey(primaryKey) as IPrirorioPayrunTaxLine;
		}

		#endregion Public API methods

		#region IPrirorioBaseChildView members

		public override void Load(
			IPrirorioSynchronizationData data,
			IMiscellaneousEntityFactoryV2 factory,
			IPrirorioPayrollInstance payrollInstance,
			IPrirorioBaseEntity parent)
		{
			Load((PayrunLines) data, factory, (PayrollInstanceInternal) payrollInstance, parent);
		}

		private void Load(
			PayrunLines data,
            IMiscellaneousEntityFactoryV2 factory,
			PayrollInstanceInternal payrollInstance,
			IPrirorioBaseEntity parent)
		{
			// Null data is a no-op, as is a null TaxList below.
			if (data == null)
				return;

			// The parent must be a payrun summary line. Its company and check date drive the
			// lookups below.
			PrirorioPayrunSummaryLine summaryLine = (PrirorioPayrunSummaryLine) parent;
			PrirorioCompany company = (PrirorioCompany) summaryLine.Payrun.Company;

			if (data.TaxList != null)
			{
				foreach (Tax t in data.TaxList)
				{
					IPrirorioJurisdiction jurisdiction =
						((PrirorioJurisdictionView)payrollInstance.Jurisdictions).GetByCode(t.JurisCode);

					IPrirorioTaxType taxType =
						((PrirorioTaxTypeView)payrollInstance.TaxTypes).GetByCode(t.TaxTypeCode);

					// Always creates a new tax line with no lookup of an existing one, so loading
					// the same payrun data twice adds duplicate lines.
					PrirorioPayrunTaxLine taxEntity = (PrirorioPayrunTaxLine) CreateChildEntity();
					taxEntity.Amount = t.Amount;
					taxEntity.SubjectToWage = t.SubjectToWage;
					taxEntity.TaxableWage = t.TaxableWage;
					taxEntity.UncollectedAmount = t.UncollectedAmount;
					taxEntity.ThirdPartySickPay = t.TPSP;
					taxEntity.RecalcRecovery = t.RecalcRecovery;
					taxEntity.YearToDateAmount = t.YearToDateAmount;
					taxEntity.LineType = PrirorioPayrunLineType.Tax;
					// Picks the employee jurisdiction that is valid on the payrun check date, not
					// on the current date.
					taxEntity.EmployeeJurisdiction =
						((PrirorioEmployeeJurisdictionView)summaryLine.Employee.Jurisdictions).
							GetEmployeeJurisdiction(jurisdiction, summaryLine.Payrun.CheckDate);
					// A jurisdiction or tax type code that is not found passes null into these
					// lookups, and what happens then depends on those views.
					taxEntity.CompanyTax = ((PrirorioCompanyTaxView)company.Taxes).GetCompanyTax(jurisdiction, taxType);

					if (t.GLList != null)
					{
						PrirorioGLTransView glTrans = (PrirorioGLTransView) taxEntity.GLTransactions;

						foreach (GLTran trans in t.GLList)
						{
							// GL lines are attached to the new tax entity, so they are loaded only
							// after that entity exists.
							glTrans.Load(trans, factory, payrollInstance, taxEntity);
						}
					}
				}
			}
		}
		#endregion IPrirorioBaseChildView members
	}
}
