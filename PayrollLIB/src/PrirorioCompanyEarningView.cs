/*
 * Holds a company's earning records as child entities and finds them by DataRow, by primary key or
 * by code. Load takes synchronization data, casts it to Earnings, and walks its EarningList. It
 * reuses the record whose Code matches each earning or creates a new child entity, then copies
 * category, taxability, class, code, description and any given dates. Taxability is resolved
 * through the payroll instance's earning taxability view, so those records must already be there
 * for a match.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using MBS = Microsoft.BusinessSolutions;

using SBA = Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk.Data;
using Prirorio.Sdk.Data.Definitions;

namespace Prirorio.Sdk
{
   [MBS.SmallBusinessAccounting.Sql()]
   internal sealed class PrirorioCompanyEarningView : PrirorioBaseChildView, IPrirorioCompanyEarningView
   {
      internal PrirorioCompanyEarningView() 
      {
      }

      /// <summary>
      /// Uses PrirorioCompanyEarning as the child type; the next constructor lets the caller pass
      /// another type.
      /// </summary>
      internal PrirorioCompanyEarningView(IPrirorioBaseEntity ownerEntity)
         : base(ownerEntity, typeof(PrirorioCompanyEarning))
      {
      }

      internal PrirorioCompanyEarningView(IPrirorioBaseEntity ownerEntity, Type childEntityType)
         : base(ownerEntity, childEntityType)
      {
      }

      /******************************************
      /   Non FRAMEWORK Methods
      /*****************************************/
      internal IPrirorioCompanyEarning GetByCode(
            string code
            )
      {
         // The filter is built from Utility.SingleCodeSelect with the column name "Code" and the
         // given code, then run against the in-memory DataTable. Only the first matching row's
         // primary key is resolved, and no match returns null.
         string filter = String.Format(Utility.SingleCodeSelect, "Code", code);
         DataRow[] rows = DataTable.Select(filter);
         if (rows.Length == 0)
            return null;

         return (IPrirorioCompanyEarning) GetByPrimaryKey((int) rows[0][_PrimaryKeyFieldName]);
      }


      #region IPrirorioCompanyEarningView Members

      public IPrirorioCompanyEarning GetCompanyEarning(DataRow row)
      {
         return this.GetByDataRow(row) as IPrirorioCompanyEarning;
      }

      public IPrirorioCompanyEarning GetCompanyEarning(int primaryKey)
      {
         return this.GetByPrimaryKey(primaryKey) as IPrirorioCompanyEarning;
      }

      public IPrirorioCompanyEarning GetCompanyEarning(string code)
      {
         return this.GetByCode(code);
      }

      #endregion

      public override void Load(IPrirorioSynchronizationData data, MBS.SmallBusinessAccounting.IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance, SBA.IPrirorioBaseEntity parent)
      {
         // The arguments are cast to the concrete Earnings and PayrollInstanceInternal types, and
         // any other type throws InvalidCastException.
         Load((Earnings)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
      }

      private void Load(Earnings data, MBS.SmallBusinessAccounting.IMiscellaneousEntityFactoryV2 factory, 
				PayrollInstanceInternal payrollInstance, SBA.IPrirorioBaseEntity parent)
      {
         foreach (Earning earn in data.EarningList)
         {
            // Matching on code lets a repeated load update existing records instead of adding new
            // ones. Two earnings with the same code write to the same entity, and the later one
            // wins.
            PrirorioCompanyEarning ent = (PrirorioCompanyEarning) this.GetCompanyEarning(earn.EarningCode);
            if (ent == null)
               ent = (PrirorioCompanyEarning) base.CreateChildEntity();

            ent.Category = earn.CategoryDescription;

            // An unknown taxability code gives null, which the setter stores as DBNull, so the
            // earning is left without a taxability.
            ent.EarningTaxability= ((PrirorioEarningsTaxabilityView) payrollInstance.EarningTaxabilities).GetByCode(earn.EarnTaxabCode);
            ent.Class = EnumerationFactory.CreateEarningsClassEnum(earn.ClassCode);
            // A newly created entity first gets its code here, after the lookup that failed to
            // find it.
            ent.Code = earn.EarningCode;

            ent.Description = earn.Description;
				// The dates are written only when the source marks them as specified, so an
				// existing record keeps its earlier ValidFrom and ValidTo when they are left out.
				if (earn.StartDateSpecified)
					ent.ValidFrom = earn.StartDate;
				if (earn.EndDateSpecified)
					ent.ValidTo = earn.EndDate;
         }

      }

   }
}
