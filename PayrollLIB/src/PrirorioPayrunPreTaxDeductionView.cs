/*
 * A child view holds the pre-tax deduction lines of a payrun summary line and builds them from
 * synchronization data. Lookups by row or key use as, so they return null when the entity found is
 * not a pre-tax deduction line. Load casts its arguments to concrete types, then adds one child
 * line per PreTaxDeduction, turning each code into an entity through the payroll instance's views.
 */
using System.Data;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

using Prirorio.Sdk.Data.Payrun;



namespace Prirorio.Sdk
{
	[SqlAttribute]
	internal sealed class PrirorioPayrunPreTaxDeductionView : PrirorioBaseChildView,
														IPrirorioPayrunPreTaxDeductionView
	{
		internal PrirorioPayrunPreTaxDeductionView()
		{
		}

		/// <summary>
		/// Without an explicit type, children are created as PrirorioPayrunPreTaxDeductionLine.
		/// </summary>
		internal PrirorioPayrunPreTaxDeductionView(IPrirorioBaseEntity ownerEntity)
			: base(ownerEntity, typeof(PrirorioPayrunPreTaxDeductionLine))
		{
		}

		internal PrirorioPayrunPreTaxDeductionView(IPrirorioBaseEntity ownerEntity, System.Type childEntityType)
			: base(ownerEntity, childEntityType)
		{
		}

		public IPrirorioPayrunPreTaxDeductionLine GetPayrunPreTaxDeductionLine(DataRow row)
		{
			return GetByDataRow(row) as IPrirorioPayrunPreTaxDeductionLine;
		}

		public IPrirorioPayrunPreTaxDeductionLine GetPayrunPreTaxDeductionLine(int primaryKey)
		{
			return GetByPrimaryKey(primaryKey) as IPrirorioPayrunPreTaxDeductionLine;
		}

		public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent)
		{
			// These direct casts throw InvalidCastException if callers pass other implementations.
			this.Load((PayrunTaxabilityLines)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
		}

		private void Load(PayrunTaxabilityLines data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent)
		{
			// Null data loads nothing and leaves the view as it was.
			if (data == null)
			{
				return;
			}

			// Throws InvalidCastException if the parent is not a payrun summary line.
			PrirorioPayrunSummaryLine payrunSummaryLine = (PrirorioPayrunSummaryLine)parent;

			if (data.PreTaxDeductionsList != null)
			{
				foreach (PreTaxDeduction taxabilityLine in data.PreTaxDeductionsList)
				{
					// The view creates the line first; its fields are filled in afterwards from
					// the source deduction.
					PrirorioPayrunPreTaxDeductionLine childLine = (PrirorioPayrunPreTaxDeductionLine)this.CreateChildEntity();
					childLine.Amount = taxabilityLine.CalculatedResult;
					childLine.DeductionTaxability = ((PrirorioDeductionTaxabilityView)payrollInstance.DeductionTaxabilities).GetDeductionTaxability(taxabilityLine.DedTaxabCode);
					childLine.DeductionTaxabilityType = EnumerationFactory.CreateDeductionTaxabilityTypeEnum(taxabilityLine.DedTaxableTypeCode);
					childLine.Jurisdiction = ((PrirorioJurisdictionView)payrollInstance.Jurisdictions).GetJurisdiction(taxabilityLine.JurisCode);
					// The line type is fixed here rather than read from the source data.
					childLine.LineType = PrirorioPayrunTaxabilityLineType.PreTaxDeduction;
					childLine.TaxType = ((PrirorioTaxTypeView)payrollInstance.TaxTypes).GetTaxType(taxabilityLine.TaxTypeCode);
				}
			}
		}
	}
}
