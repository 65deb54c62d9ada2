using System;
using System.Data;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	/// <summary>
	/// Summary description for PrirorioJurisdictionView.
	/// </summary>
	[Sql]
	internal sealed class PrirorioJurisdictionView : PrirorioBaseMasterView, IPrirorioJurisdictionView
	{
		#region Construction
		/// <summary>
		/// Constructor.  Used by administration to sync the data.
		/// </summary>
		/// <param name="sbaInstance"></param>
		internal PrirorioJurisdictionView(ISmallBusinessInstanceV2 sbaInstance) : base(sbaInstance, typeof(PrirorioJurisdiction))
		{}

		/// <summary>
		/// Constructor.  Used by the payroll database
		/// </summary>
		/// <param name="payrollInstance"></param>
		internal PrirorioJurisdictionView(IPrirorioPayrollInstance payrollInstance) : base(payrollInstance, typeof(PrirorioJurisdiction))
		{}

		internal PrirorioJurisdictionView()
		{}
		#endregion

		#region Internal Interface
		internal IPrirorioJurisdiction GetByCode(string code)
		{
            string select = string.Format(Utility.SingleCodeSelect, "Code", code);


			DataRow[] foundRows = this.DataTable.Select(select);

			if ( foundRows.Length == 0 )
				return null;
			else
				return (IPrirorioJurisdiction)this.GetByPrimaryKey((int)foundRows[0][_PrimaryKeyFieldName]);
		}
		#endregion

		#region Public Interface
		/// <summary>
		/// Exposed GetJurisdiction interface.  Accepts a DataRow as a parameter.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public IPrirorioJurisdiction GetJurisdiction(DataRow row)
		{
			return this.GetByDataRow(row) as IPrirorioJurisdiction;
		}

		/// <summary>
		/// Exposed GetJurisdiction interface.  Accepts a primary key as a parameter.
		/// </summary>
		/// <param name="primaryKey"></param>
		/// <returns></returns>
		public IPrirorioJurisdiction GetJurisdiction(Int32 primaryKey)
		{
			return this.GetByPrimaryKey(primaryKey) as IPrirorioJurisdiction;
		}

		/// <summary>
		/// Exposed GetJurisdiction interface.  Accepts a syncguid as a parameter.
		/// </summary>
		/// <param name="guid"></param>
		/// <returns></returns>
		public IPrirorioJurisdiction GetJurisdiction(Guid guid)
		{
			return this.GetByGuid(guid) as IPrirorioJurisdiction;
		}

		/// <summary>
		/// Exposed GetJurisdiction interface.  Accepts a string "code".
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public IPrirorioJurisdiction GetJurisdiction(string code)
		{
			return this.GetByCode(code);
		}
		#endregion

		#region Misc Non-Public Interface
		/// <summary>
		/// Non-public interface.  Object is used internally to load data available
		/// from misc entities.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="factory"></param>
		/// <param name="payrollInstance"></param>
		public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance)
		{
			this.Load((Data.Definitions.PayrollDefinitions)data, factory, (PayrollInstanceInternal)payrollInstance);
		}

		private void Load(Data.Definitions.PayrollDefinitions data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance)
		{
			// A payload without taxes, or with an empty tax list, leaves the existing
			// jurisdictions unchanged.
			if ( data.Taxes == null || data.Taxes.CompanyTaxList == null )
				return;

			foreach ( Data.Definitions.CompanyTax companyTax in data.Taxes.CompanyTaxList )
			{
				// Jurisdictions are matched by code, so a code sent again updates the same row.
				PrirorioJurisdiction prirorioJurisdiction = (PrirorioJurisdiction)this.GetJurisdiction(companyTax.JurisdictionCode);

				if ( prirorioJurisdiction == null )
				{
					prirorioJurisdiction = (PrirorioJurisdiction) factory.CreateMiscellaneousEntity(typeof(PrirorioJurisdiction), null);
					prirorioJurisdiction.Code = companyTax.JurisdictionCode;
				}

				prirorioJurisdiction.Description = companyTax.JurisdictionDescription;

				// Only F, S and L are mapped; any other type code leaves Type as it was, or at its
				// default on a new entity.
				switch ( companyTax.JurisdictionType )
				{
					case "F":
						prirorioJurisdiction.Type = PrirorioJurisdictionType.Federal;
						break;
					case "S":
						prirorioJurisdiction.Type = PrirorioJurisdictionType.State;
						break;
					case "L":
						prirorioJurisdiction.Type = PrirorioJurisdictionType.Local;
						break;
				}

				// The full filing status list from the payload is passed for each jurisdiction,
				// together with that jurisdiction as the owner.
				PrirorioJurisdictionFilingStatusView filingStatusView = ((PrirorioJurisdictionFilingStatusView)prirorioJurisdiction.FilingStatuses);
				filingStatusView.Load(
					data.JurisdictionFilingStatuses, factory, payrollInstance, prirorioJurisdiction);

				// The jurisdiction is saved after its filing statuses are loaded, once per tax
				// entry.
				prirorioJurisdiction.Save();
			}
		}
		#endregion
	}
}
