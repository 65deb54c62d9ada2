/*
 * Loads payrun earning lines for one summary line from synchronization data. For each earning it
 * creates a child line, copies hours, amounts and rate, and resolves the company earning by type
 * code. It then loads that earning's GL transactions under the new line.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk.Data;
using Prirorio.Sdk.Data.Payrun;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;


namespace Prirorio.Sdk
{
	#region PayrunEarningView

	[Sql]
	sealed class PrirorioPayrunEarningsView : PrirorioBaseChildView, IPrirorioPayrunEarningView
	{
		internal PrirorioPayrunEarningsView()
		{
		}

		internal PrirorioPayrunEarningsView(IPrirorioBaseEntity ownerEntity) 
			: base(ownerEntity, typeof(PrirorioPayrunEarningLine))
		{
		}

		internal PrirorioPayrunEarningsView(IPrirorioBaseEntity ownerEntity, Type childEntityType) 
			: base(ownerEntity, childEntityType)
		{
		}

		public IPrirorioPayrunEarningLine GetPayrunEarningLine(DataRow row)
		{
			return this.GetByDataRow(row) as IPrirorioPayrunEarningLine;
		}

		public IPrirorioPayrunEarningLine GetPayrunEarningLine(Int32 primaryKey)
		{
			return this.GetByPrimaryKey(primaryKey) as IPrirorioPayrunEarningLine;
		}
		

		public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent)
		{
			this.Load((PayrunLines)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
		}

		private void Load(PayrunLines data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent)
		{
			// Null data, or a null EarningList, adds no lines.
			if(data == null) return;

			// The parent must be a PrirorioPayrunSummaryLine; its payrun's company supplies the
			// earnings lookup.
			PrirorioPayrunSummaryLine summaryLine = (PrirorioPayrunSummaryLine)parent;

			PrirorioCompany company = (PrirorioCompany)summaryLine.Payrun.Company;

			if(data.EarningList != null)
			{
				foreach(Earning earning in data.EarningList)
				{
					// Payrun Earning Line
					// -------------------
					PrirorioPayrunEarningLine earningLine = (PrirorioPayrunEarningLine)this.CreateChildEntity();
					earningLine.Hours = earning.Hours;

					earningLine.Amount = earning.Amount;
					earningLine.DisplayRate = earning.DisplayRate;
					earningLine.YearToDateAmount = earning.YearToDateAmount;
					// Resolved through the company's earning view from the earning's Type value.
					earningLine.CompanyEarning = ((PrirorioCompanyEarningView)company.Earnings).GetCompanyEarning(earning.Type);
					earningLine.LineType = PrirorioPayrunLineType.Earning;

					// GL Transactions
					// ---------------
					if (earning.GLList != null)
					{
						PrirorioGLTransView glTransView = (PrirorioGLTransView)earningLine.GLTransactions;

						foreach (GLTran glTran in earning.GLList)
						{
							// Passing the earning line as parent makes the GL view tag each GL
							// line as an Earning line.
							glTransView.Load(glTran, factory, payrollInstance, earningLine);
						}
					}
				}
			}
		}
	}

	#endregion
}
