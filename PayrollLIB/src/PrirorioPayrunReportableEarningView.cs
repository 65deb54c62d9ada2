/*
 * Loads reportable earning lines under a summary line from PayrunTaxabilityLines data, creating
 * one child line per ReportableEarning. Each line's codes are resolved to taxability, jurisdiction
 * and tax type entries held by the payroll instance.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk.Data;
using Prirorio.Sdk.Data.Payrun;

using Prirorio.Sdk.Synchronization;


namespace Prirorio.Sdk
{
	#region PayrunReportableEarningView

	[Sql]
	sealed class PrirorioPayrunReportableEarningView : PrirorioBaseChildView, IPrirorioPayrunReportableEarningView
	{
		internal PrirorioPayrunReportableEarningView()
		{
		}

		internal PrirorioPayrunReportableEarningView(IPrirorioBaseEntity ownerEntity) 
			: base(ownerEntity, typeof(PrirorioPayrunReportableEarningLine))
		{
		}

		internal PrirorioPayrunReportableEarningView(IPrirorioBaseEntity ownerEntity, Type childEntityType) 
			: base(ownerEntity, childEntityType)
		{
		}

		public IPrirorioPayrunReportableEarningLine GetPayrunReportableEarningLine(DataRow row)
		{
			return this.GetByDataRow(row) as IPrirorioPayrunReportableEarningLine;
		}

		public IPrirorioPayrunReportableEarningLine GetPayrunReportableEarningLine(Int32 primaryKey)
		{
			return this.GetByPrimaryKey(primaryKey) as IPrirorioPayrunReportableEarningLine;
		}
		
		public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent)
		{
			// Casts the data to PayrunTaxabilityLines and the instance to PayrollInstanceInternal;
			// arguments of other types fail the cast.
			this.Load((PayrunTaxabilityLines)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
		}

		private void Load(PayrunTaxabilityLines data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent)
		{
			// Null data, or a null ReportableEarningsList, creates no lines.
			if(data == null) return;

			PrirorioPayrunSummaryLine summaryLine = (PrirorioPayrunSummaryLine)parent;

			if(data.ReportableEarningsList != null)
			{
				foreach(ReportableEarning reportableEarning in data.ReportableEarningsList)
				{
					// Payrun Reportable Earning Line
					// ------------------------------
					PrirorioPayrunReportableEarningLine reportableEarningLine = (PrirorioPayrunReportableEarningLine)this.CreateChildEntity();

					reportableEarningLine.Amount					= reportableEarning.ReportAmount;
					// The reportable type code becomes an enum value through EnumerationFactory,
					// while the taxability, jurisdiction and tax type codes are looked up in the
					// payroll instance's views.
					reportableEarningLine.EarningsReportabilityType	= EnumerationFactory.CreateEarningsReportabilityTypeEnum(reportableEarning.ReportableTypeCode);
					reportableEarningLine.EarningsTaxability		= ((PrirorioEarningsTaxabilityView)payrollInstance.EarningTaxabilities).GetEarningTaxability(reportableEarning.EarnTaxabCode);
					reportableEarningLine.Jurisdiction				= ((PrirorioJurisdictionView)payrollInstance.Jurisdictions).GetJurisdiction(reportableEarning.JurisCode);
					// Every line loaded here is tagged ReportableEarning, whatever its source type
					// code.
					reportableEarningLine.LineType					= PrirorioPayrunTaxabilityLineType.ReportableEarning;
					reportableEarningLine.TaxType					= ((PrirorioTaxTypeView)payrollInstance.TaxTypes).GetTaxType(reportableEarning.TaxTypeCode);
				}
			}
		}
	}

	#endregion
}
