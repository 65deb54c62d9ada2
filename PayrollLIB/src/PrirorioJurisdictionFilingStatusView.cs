/*
 * Holds the filing statuses of one jurisdiction as child entities and fills them from
 * synchronization data. Load keeps only statuses whose JurisdictionCode equals the parent
 * jurisdiction's Code. It looks each one up by FilingStatusCode through GetByCode and creates a
 * child only when none is found, so loading the same data again updates codes and descriptions
 * instead of adding rows. Lookups by row, key or code all resolve through the base view's primary
 * key search.
 */
namespace Prirorio.Sdk {
	using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;
    using System;
	using System.Data;
    using Prirorio.Sdk.Data.Definitions;

    [Sql]
	internal sealed class PrirorioJurisdictionFilingStatusView : PrirorioBaseChildView, IPrirorioJurisdictionFilingStatusView
	{
		#region irregular methods
		internal PrirorioJurisdictionFilingStatusView() {}
		internal PrirorioJurisdictionFilingStatusView(IPrirorioBaseEntity ownerEntity) : base(ownerEntity, typeof(PrirorioJurisdictionFilingStatus))
		{} 
		internal PrirorioJurisdictionFilingStatusView(IPrirorioBaseEntity ownerEntity, Type childEntityType) : base(ownerEntity, childEntityType)
		{}

		/// <summary>
		/// Builds a DataTable.Select filter from Utility.SingleCodeSelect, the FilingStatusCode
		/// column and the code. Returns null when no row matches; when several rows share the code,
		/// only the first row Select returns is used.
		/// </summary>
		internal IPrirorioJurisdictionFilingStatus GetByCode(string code)
		{
			string stringSelect = string.Format(Utility.SingleCodeSelect, "FilingStatusCode", code);
			DataRow[] rows = this.DataTable.Select(stringSelect);
			if(rows.Length == 0) return null;
			return (IPrirorioJurisdictionFilingStatus)base.GetByPrimaryKey((int)rows[0][_PrimaryKeyFieldName]);
		}
        #endregion irregular methods

        #region public methods
        public IPrirorioJurisdictionFilingStatus GetJurisdictionFilingStatus(DataRow row)
        {
            return this.GetByDataRow(row) as IPrirorioJurisdictionFilingStatus;
        }

        public IPrirorioJurisdictionFilingStatus GetJurisdictionFilingStatus(int primaryKey)
        {
            return base.GetByPrimaryKey(primaryKey) as IPrirorioJurisdictionFilingStatus;
        }

        public IPrirorioJurisdictionFilingStatus GetJurisdictionFilingStatus(string code)
        {
            return this.GetByCode(code);
        }
        #endregion public methods
        #region Load
        /// <summary>
        /// Casts the general arguments to their concrete types; data or a payroll instance of
        /// another type throws InvalidCastException, while null data passes the cast and returns
        /// early below.
        /// </summary>
        public override void Load(
                               IPrirorioSynchronizationData data,
                               IMiscellaneousEntityFactoryV2 factory,
                               IPrirorioPayrollInstance payrollInstance,
                               IPrirorioBaseEntity parent)
        {
            Load((Prirorio.Sdk.Data.Definitions.JurisdictionFilingStatuses)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
        }
        private void Load(
                                Prirorio.Sdk.Data.Definitions.JurisdictionFilingStatuses data,
                                IMiscellaneousEntityFactoryV2 factory,
                                PayrollInstanceInternal payrollInstance,
                                IPrirorioBaseEntity parent)
        {
            // Null data adds nothing. The parent must be a PrirorioJurisdiction, because its Code
            // filters which statuses belong here.
            if (data == null) return;

            foreach (JurisdictionFilingStatus oFilingStatus in data.JurisdictionFilingStatusList)
            {
                // The parent is cast on each item, so a parent that is not a PrirorioJurisdiction
                // throws only once the list has at least one item.
                if (oFilingStatus.JurisdictionCode != ((PrirorioJurisdiction)parent).Code) continue;

                PrirorioJurisdictionFilingStatus jurisFilingStatus = (PrirorioJurisdictionFilingStatus)this.GetJurisdictionFilingStatus(oFilingStatus.FilingStatusCode);
                if (jurisFilingStatus == null)
                {
                    // A new child starts empty; the code and description set below apply to both
                    // new and existing entities.
                    jurisFilingStatus = (PrirorioJurisdictionFilingStatus)this.CreateChildEntity();
                }
                jurisFilingStatus.FilingStatusCode = oFilingStatus.FilingStatusCode;
                jurisFilingStatus.Description = oFilingStatus.FilingStatusDescription;
            }
        }
		#endregion Load
	}
}
