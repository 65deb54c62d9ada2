/*
 * Keeps the date-effective experience rates owned by an entity and fills them from synchronization
 * data. GetExperienceRate(DateTime) filters the view's DataTable with Utility's date-effective
 * filter and returns the first row whose ValidFrom to ValidTo range covers the date. Load uses
 * that lookup to update a rate that already covers an incoming entry's start date, or creates a
 * new child entity when none does. It then copies the rate and whichever start and end dates the
 * entry marks as specified.
 */
using System;
using System.Data.SqlTypes;
using System.Data;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk.Data.Definitions;

namespace Prirorio.Sdk
{
    [Sql]
    internal sealed class PrirorioExperienceRateView : PrirorioBaseChildView, IPrirorioExperienceRateView
    {
        internal PrirorioExperienceRateView()
        {
        }

        internal PrirorioExperienceRateView(IPrirorioBaseEntity ownerEntity)
            : base(ownerEntity, typeof(PrirorioExperienceRate))
        {
        }

        internal PrirorioExperienceRateView(IPrirorioBaseEntity ownerEntity, Type childEntityType)
            : base(ownerEntity, childEntityType)
        {
        }

        internal IPrirorioExperienceRate GetExperienceRate(DateTime effectiveDate)
        {
            // Both placeholders get the same date, so a row matches when ValidFrom is on or before
            // it and ValidTo is null or on or after it.
            string rateSelect = String.Format(Utility.NoCodesDateEffectiveSelect, Utility.FormatDateForSelect(effectiveDate), Utility.FormatDateForSelect(effectiveDate));
            DataRow[] rows = this.DataTable.Select(rateSelect);
            if (rows.Length == 0)
            {
                return null;
            }

            // When several rows cover the date, the first one the DataTable returns is used.
            return (IPrirorioExperienceRate)GetByPrimaryKey((int)rows[0][_PrimaryKeyFieldName]);
        }

        #region IPrirorioExperienceRateView Members

        public IPrirorioExperienceRate GetExperienceRate(DataRow row)
        {
            return GetByDataRow(row) as IPrirorioExperienceRate;
        }

        public IPrirorioExperienceRate GetExperienceRate(int primaryKey)
        {
            return GetByPrimaryKey(primaryKey) as IPrirorioExperienceRate;
        }

        #endregion IPrirorioExperienceRateView Members

        #region IPrirorioBaseChildView members

        public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent)
        {
            // Casts the generic data to ExperienceRates; any other type throws
            // InvalidCastException.
            Load((ExperienceRates)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
        }

        private void Load(ExperienceRates data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent)
        {
            // Null data leaves the view unchanged.
            if (data == null)
            {
                return;
            }

            PrirorioExperienceRate experienceRate;
            // Loop through the experience rates and create/update them
            foreach (ExperienceRate entry in data.ExperienceRatesList)
            {
                experienceRate = (PrirorioExperienceRate)GetExperienceRate(entry.StartDate);
                if (experienceRate == null)
                {
                    experienceRate = (PrirorioExperienceRate)this.CreateChildEntity();
                }

                experienceRate.Rate = entry.ExperienceRate1;

                // Dates are copied only when the source flags them as specified; otherwise the new
                // or existing entity keeps its current dates.
                if (entry.StartDateSpecified)
                {
                    experienceRate.ValidFrom = (SqlDateTime)entry.StartDate;
                }
                if (entry.EndDateSpecified)
                {
                    experienceRate.ValidTo = (SqlDateTime)entry.EndDate;
                }
            }

        }
        #endregion IPrirorioBaseChildView members
    }
}
