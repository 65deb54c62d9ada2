/*
 * Holds the gross-amount lines of one payrun summary line and fills them from payrun taxability
 * data. For each GrossAmount entry, Load creates a new child, copies its amount, resolves its
 * jurisdiction by code through the payroll instance's jurisdiction view and marks it as a Gross
 * line. Load never searches for an existing line, so loading the same data twice adds every line
 * twice.
 */
namespace Prirorio.Sdk {
	using System;
	using System.Data;
	using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;
	using Prirorio.Sdk.Data.Payrun;
    
	[Sql]
	internal sealed class PrirorioPayrunGrossView : PrirorioBaseChildView, IPrirorioPayrunGrossView
	{
		#region irregular methods
		internal PrirorioPayrunGrossView() {}
		internal PrirorioPayrunGrossView(IPrirorioBaseEntity ownerEntity) : base(ownerEntity, typeof(PrirorioPayrunGrossLine))
		{} 
		internal PrirorioPayrunGrossView(IPrirorioBaseEntity ownerEntity, Type childEntityType) : base(ownerEntity, childEntityType)
		{}
        #endregion irregular methods

        #region public methods
        public IPrirorioPayrunGrossLine GetPayrunGrossLine(DataRow row)
        {
            return this.GetByDataRow(row) as IPrirorioPayrunGrossLine;
        }

        public IPrirorioPayrunGrossLine GetPayrunGrossLine(int primaryKey)
        {
            return base.GetByPrimaryKey(primaryKey) as IPrirorioPayrunGrossLine;
        }
        #endregion public methods
        #region Load
        public override void Load(
                               IPrirorioSynchronizationData data,
                               IMiscellaneousEntityFactoryV2 factory,
                               IPrirorioPayrollInstance payrollInstance,
                               IPrirorioBaseEntity parent)
        {
            Load((Prirorio.Sdk.Data.Payrun.PayrunTaxabilityLines)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
        }
        private void Load(
                                Prirorio.Sdk.Data.Payrun.PayrunTaxabilityLines data,
                                IMiscellaneousEntityFactoryV2 factory,
                                PayrollInstanceInternal payrollInstance,
                                IPrirorioBaseEntity parent)
        {
            // Null data leaves the view unchanged. The parent must be a PrirorioPayrunSummaryLine.
            if (data == null) return;
            PrirorioPayrunSummaryLine summaryLine = (PrirorioPayrunSummaryLine)parent;

            #region Gross Amount list
            // A null list adds nothing, just as null data does in the earlier return.
            if (data.GrossAmountsList != null)
            {
                foreach (GrossAmount oGrossAmount in data.GrossAmountsList)
                {
                    PrirorioPayrunGrossLine grossLine = (PrirorioPayrunGrossLine)this.CreateChildEntity();
                    grossLine.Amount = oGrossAmount.Amount;
                    // The payroll instance's Jurisdictions must be a PrirorioJurisdictionView or
                    // this cast throws; the jurisdiction is looked up by the entry's JurisCode.
                    grossLine.Jurisdiction = ((PrirorioJurisdictionView)payrollInstance.Jurisdictions).GetJurisdiction(oGrossAmount.JurisCode);
                    grossLine.LineType = PrirorioPayrunTaxabilityLineType.Gross;
                }
            }
            #endregion Gross Amount list
        }
		#endregion Load
	}
}
