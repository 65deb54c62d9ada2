/*
 * Holds master tax type records, with lookups by DataRow, primary key, Guid or code. Load takes
 * synchronization data, casts it to PayrollDefinitions, and stops early if it has no tax list. It
 * then walks each CompanyTax entry, matches a tax type by TaxTypeCode or creates one through the
 * factory, copies Description and EmployerPaid, and saves it.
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
   internal sealed class PrirorioTaxTypeView : PrirorioBaseMasterView, IPrirorioTaxTypeView
   {
      internal PrirorioTaxTypeView(MBS.SmallBusinessAccounting.ISmallBusinessInstanceV2 sbaInstance)
         : base(sbaInstance, typeof(PrirorioTaxType))
      {
      }

      internal PrirorioTaxTypeView() 
      {
      }

      internal PrirorioTaxTypeView(IPrirorioPayrollInstance payrollInstance)
         :base(payrollInstance, typeof(PrirorioTaxType))
      {
      }
      /******************************************
      /   Non FRAMEWORK Methods
      /*****************************************/
      internal IPrirorioTaxType GetByCode(
            string code
            )
      {
         // Builds a "Code" filter from Utility.SingleCodeSelect and runs it on the in-memory
         // DataTable. Only the first match's key is resolved, and no match returns null.
         string filter = String.Format(Utility.SingleCodeSelect, "Code", code);
         DataRow[] rows = DataTable.Select(filter);
         if (rows.Length == 0)
            return null;

         return (IPrirorioTaxType) GetByPrimaryKey((int) rows[0][_PrimaryKeyFieldName]);
      }

      #region IPrirorioTaxTypeView Members

      public IPrirorioTaxType GetTaxType(DataRow row)
      {
         return this.GetByDataRow(row) as IPrirorioTaxType;
      }

      public IPrirorioTaxType GetTaxType(int primaryKey)
      {
         return this.GetByPrimaryKey(primaryKey) as IPrirorioTaxType;
      }

      public IPrirorioTaxType GetTaxType(Guid guid)
      {
         return this.GetByGuid(guid) as IPrirorioTaxType;
      }

      public IPrirorioTaxType GetTaxType(string code)
      {
         return this.GetByCode(code);
      }


      #endregion

      public override void Load(IPrirorioSynchronizationData data, MBS.SmallBusinessAccounting.IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance)
      {
         // The arguments are cast to the concrete PayrollDefinitions and PayrollInstanceInternal
         // types, and any other type throws InvalidCastException.
         Load((PayrollDefinitions)data, factory, (PayrollInstanceInternal)payrollInstance);
      }

      private void Load(PayrollDefinitions data, MBS.SmallBusinessAccounting.IMiscellaneousEntityFactoryV2 factory, 
         PayrollInstanceInternal payrollInstance)
      {
			// A missing Taxes section or a missing list ends the load without changing anything.
			if (data.Taxes == null)
				return;

			if (data.Taxes.CompanyTaxList == null)
				return;

         foreach (CompanyTax tax in data.Taxes.CompanyTaxList)
         {
            // Tax types are keyed by TaxTypeCode. Several company taxes with the same code update
            // the same entity, and the last Description and EmployerPaid win.
            PrirorioTaxType ent = (PrirorioTaxType) GetTaxType(tax.TaxTypeCode);
            if (ent == null)
            {
               // Only a new entity gets its Code set, since an existing one was found by that
               // code.
               ent = (PrirorioTaxType) factory.CreateMiscellaneousEntity(typeof(PrirorioTaxType), null);
               ent.Code = tax.TaxTypeCode;
            }

            ent.Description = tax.Description;
            ent.EmployerPaid = tax.EmployerPaid;
            // Save is called inside the loop, once for each processed entry, so a code that
            // repeats is saved more than once.
            ent.Save();
         }

      }
   }
}
