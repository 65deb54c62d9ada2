namespace Prirorio.Sdk
{
    using System;
    using System.Data;
    using Prirorio.Office.SmallBusinessAccounting;
    using Prirorio.Sdk.Data.Definitions;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    /// <summary>
    /// Holds onto all the DeductionTaxabilitys from the SIF.
    /// </summary>
    [Sql]
    internal sealed class PrirorioDeductionTaxabilityView : PrirorioBaseMasterView, IPrirorioDeductionTaxabilityView
    {

        #region Constructor(s)

        internal PrirorioDeductionTaxabilityView(ISmallBusinessInstanceV2 sbaInstance)
            : base(sbaInstance, typeof(PrirorioDeductionTaxability))
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="PrirorioDeductionTaxabilityView"/> class.
        /// </summary>
        /// <param name="payrollInstance">The payroll instance.</param>
        internal PrirorioDeductionTaxabilityView(IPrirorioPayrollInstance payrollInstance)
            : base(payrollInstance, typeof(PrirorioDeductionTaxability))
        {
            // Empty on purpose.
        }

        /// <summary>
        /// Protect the default constructor.
        /// </summary>
        internal PrirorioDeductionTaxabilityView()
            : base()
        {
            // Empty on purpose.
        }

        #endregion Constructor(s)

        #region Public and Internal Methods

        /// <summary>
        /// Returns an IPrirorioDeductionTaxability.
        /// </summary>
        public IPrirorioDeductionTaxability GetDeductionTaxability(DataRow row)
        {
            // Nothing blows outs of this one when the specified entity doesn't exist.
            // It'll simply return a null value.
            return this.GetByDataRow(row) as IPrirorioDeductionTaxability;
        }

        /// <summary>
        /// Returns an IPrirorioDeductionTaxability, using the PRIRORIO Id (ExternalEntityID).
        /// </summary>
        public IPrirorioDeductionTaxability GetDeductionTaxability(int primaryKey)
        {
            // Nothing blows outs of this one when the specified entity doesn't exist.
            // It'll simply return a null value.
            return this.GetByPrimaryKey(primaryKey) as IPrirorioDeductionTaxability;
        }

        /// <summary>
        /// Returns an IPrirorioDeductionTaxability using a .Net Guid value.
        /// </summary>
        public IPrirorioDeductionTaxability GetDeductionTaxability(Guid guid)
        {
            // Nothing blows outs of this one when the specified entity doesn't exist.
            // It'll simply return a null value.
            return this.GetByGuid(guid) as IPrirorioDeductionTaxability;
        }

        /// <summary>
        /// Returns an IPrirorioDeductionTaxability using its code.
        /// </summary>
        public IPrirorioDeductionTaxability GetDeductionTaxability(string code)
        {
            // Code lookups go to the data table, not to the key or Guid indexes.
            return this.GetByCode(code);
        }

        /// <summary>
        /// Returns an IPrirorioDeductionTaxability using a Code value.
        /// </summary>
        internal IPrirorioDeductionTaxability GetByCode(string code)
        {
            // Quotes in the code are doubled, so the select filter reads the whole code as the
            // value.
            string findValues = string.Format(Utility.SingleCodeSelect, "Code", code == null ? null : code.Replace("'", "''"));
            DataRow[] foundRows = this.DataTable.Select(findValues);

            // No matching row yields null, which Load treats as "create a new entity".
            if (foundRows.Length == 0)
            {
                return null;
            }

            // The master view assumes the data is prepopulated upon creation.
            return (IPrirorioDeductionTaxability)this.GetByPrimaryKey((int)(foundRows[0][_PrimaryKeyFieldName]));
        }

        /// <summary>
        /// Loads up our view with data.
        /// </summary>
        /// <param name="data">The synchronization data.</param>
        /// <param name="factory">A factory object.</param>
        /// <param name="payrollInstance">The payroll instance.</param>
        public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance)
        {
            // The casts tie this view to DeductionTaxabilitys data and PayrollInstanceInternal;
            // any other implementation passed in throws InvalidCastException.
            Load((DeductionTaxabilitys)data, factory, (PayrollInstanceInternal)payrollInstance);
        }

        private void Load(DeductionTaxabilitys data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance)
        {
            // A sync batch with no list leaves existing taxabilities untouched; nothing is deleted
            // here.
            if (data.DeductionTaxabilityList == null)
                return;

            PrirorioDeductionTaxability deductionTaxabilityObject;
            foreach (DeductionTaxability deductionTaxability in data.DeductionTaxabilityList)
            {
                // Matching is by code, so a taxability already stored locally is updated in place
                // instead of duplicated.
                deductionTaxabilityObject = (PrirorioDeductionTaxability)GetDeductionTaxability(deductionTaxability.DeductionTaxabilityCode);

                if (deductionTaxabilityObject == null)
                {
                    // New entities get their code before the shared assignments below so the
                    // entity carries its key value from creation; the repeat assignment after this
                    // is harmless.
                    deductionTaxabilityObject = (PrirorioDeductionTaxability)factory.CreateMiscellaneousEntity(typeof(PrirorioDeductionTaxability), null);
                    deductionTaxabilityObject.Code = deductionTaxability.DeductionTaxabilityCode;
                }
                deductionTaxabilityObject.CafeteriaPlan = deductionTaxability.CafeteriaPlan;
                deductionTaxabilityObject.Code = deductionTaxability.DeductionTaxabilityCode;
                deductionTaxabilityObject.Description = deductionTaxability.Description;
                deductionTaxabilityObject.DeferredCompensationPlan = deductionTaxability.DeferredComp;
                // Each entity is saved on its own, so a failure part way through leaves earlier
                // entries already saved.
                deductionTaxabilityObject.Save();
            }
        }

        #endregion Public and Internal Methods
    }
}
