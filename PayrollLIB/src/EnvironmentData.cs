using System;
using System.Data;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	/// <summary>
	/// Summary description for PrirorioEmployeeView.
	/// </summary>
	[Sql]
	internal sealed class PrirorioEmployeeView : PrirorioBaseMasterView, IPrirorioEmployeeView
	{
		#region Construction
		/// <summary>
		/// Constructor for payroll admin to run SyncData.  This would be called from
		/// the normal COM accessor object which can get passed a SmallBusinessInstance.
		/// </summary>
		/// <param name="sbaInstance"></param>
		internal PrirorioEmployeeView(ISmallBusinessInstanceV2 sbaInstance) : base(sbaInstance, typeof(PrirorioEmployee))
		{}

		/// <summary>
		/// Constructor for non-admin sync.  This would get invoked once PRIRORIO server side is
		/// able to figure out who is the remote caller, ie SyncData.
		/// </summary>
		/// <param name="payrollInstance"></param>
		internal PrirorioEmployeeView(IPrirorioPayrollInstance payrollInstance) : base(payrollInstance, typeof(PrirorioEmployee))
		{}

		internal PrirorioEmployeeView()
		{}
		#endregion

		#region Public Interface
		/// <summary>
		/// Exposed GetEmployee interface that accepts a DataRow
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public IPrirorioEmployee GetEmployee(DataRow row)
		{
			return (IPrirorioEmployee)GetByDataRow(row);
		}

		/// <summary>
		/// Exposed GetEmployee interface that accepts a primary key
		/// </summary>
		/// <param name="primaryKey"></param>
		/// <returns></returns>
		public IPrirorioEmployee GetEmployee(Int32 primaryKey)
		{
			return (IPrirorioEmployee)GetByPrimaryKey(primaryKey);
		}

		/// <summary>
		/// Exposed GetEmployee interface that accepts a sync guid
		/// </summary>
		/// <param name="guid"></param>
		/// <returns></returns>
		public IPrirorioEmployee GetEmployee(Guid guid)
		{
			return this.GetEmployeeBySyncGuid(guid);
		}
		#endregion

		#region Internal Interface
		/// <summary>
		/// Loads miscentities into this view
		/// </summary>
		/// <param name="data"></param>
		/// <param name="factory"></param>
		/// <param name="payrollInstance"></param>
		public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance)
		{
			// Narrows the interface arguments to the concrete sync types; data that is not a
			// CompanyEmployees payload, or an instance that is not PayrollInstanceInternal, throws
			// InvalidCastException here rather than being skipped.
			this.Load((Data.CompanyEmployee.CompanyEmployees)data, factory, (PayrollInstanceInternal)payrollInstance);
		}

		private void Load(Data.CompanyEmployee.CompanyEmployees data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance)
		{
			// A payload with no employee list is treated as nothing to sync, so existing employees
			// are left untouched rather than cleared.
			if ( data.EmployeeList == null )
				return;

			foreach ( Data.CompanyEmployee.Employee empl in data.EmployeeList )
			{
				// Employee IDs must be in a Guid string format; a malformed or null ID throws and
				// stops the loop, so employees after it are not saved.
				Guid guid = new Guid(empl.ID);

				// Matching on the sync guid makes repeated syncs update the same row instead of
				// adding a duplicate employee.
				PrirorioEmployee prirorioEmployee = (PrirorioEmployee)this.GetEmployeeBySyncGuid(guid);

				if ( prirorioEmployee == null )
				{
					prirorioEmployee = (PrirorioEmployee)factory.CreateMiscellaneousEntity(typeof(PrirorioEmployee), null);
					// The guid is set only on a new entity; an existing match already carries it,
					// so it is never rewritten.
					prirorioEmployee.EmployeeGuid = guid;
				}

				prirorioEmployee.Company = payrollInstance.Company;
				prirorioEmployee.FirstName = empl.FirstName;
				// A missing middle name is stored as an empty string rather than null; the other
				// name fields are copied as they come.
				if ( empl.MiddleName == null )
					prirorioEmployee.MiddleName = string.Empty;
				else
					prirorioEmployee.MiddleName = empl.MiddleName;
				prirorioEmployee.LastName = empl.LastName;
				prirorioEmployee.SocialSecurityNumber = empl.Ssn;
				prirorioEmployee.IsStatutory = empl.StatutoryEmployee;
				prirorioEmployee.CompanyPaidPension = empl.PensionPlan;

				// Each employee is saved inside the loop, so a failure partway leaves the earlier
				// employees already stored.
				prirorioEmployee.Save();
			}
		}

		/// <summary>
		/// Gets the employee by sync guid.  Goes to the datarow for efficiency.
		/// </summary>
		/// <param name="guid"></param>
		/// <returns></returns>
		internal IPrirorioEmployee GetEmployeeBySyncGuid(Guid guid)
		{
			// The guid is formatted with dashes and no braces, matching how the EmployeeGuid
			// column is compared in the DataTable filter expression.
			string select =  string.Format("EmployeeGuid = '{0}'", guid);

			DataRow[] foundRows = this.DataTable.Select(select);

			// Only the first matching row is used; if duplicates existed, the rest would be
			// ignored.
			if ( foundRows.Length == 0 )
				return null;
			else
				return (IPrirorioEmployee)this.GetByPrimaryKey((int)foundRows[0][_PrimaryKeyFieldName]);
		}
		#endregion
	}

	/// <summary>
	/// Summary description for PrirorioCompanyDeductionView.
	/// </summary>
	[Sql]
	internal sealed class PrirorioCompanyDeductionView : PrirorioBaseChildView, IPrirorioCompanyDeductionView
	{
		#region Construction
		internal PrirorioCompanyDeductionView() : base()
		{}

		internal PrirorioCompanyDeductionView(IPrirorioBaseEntity ownerEntity) : base(ownerEntity, typeof(PrirorioCompanyDeduction))
		{}

		internal PrirorioCompanyDeductionView(IPrirorioBaseEntity ownerEntity, Type childEntityType) : base(ownerEntity, childEntityType)
		{}
		#endregion

		#region Internal Interface
		/// <summary>
		/// Gets a company deduction by code
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		internal IPrirorioCompanyDeduction GetByCode(string code)
		{
			// The deduction code is put into the filter text through Utility.SingleCodeSelect, so
			// the same format applies here as in the jurisdiction lookup.
			string select = string.Format(Utility.SingleCodeSelect, "Code", code);

			DataRow[] foundRows = this.DataTable.Select(select);

			if ( foundRows.Length == 0 )
				return null;
			else
				return (IPrirorioCompanyDeduction)this.GetByPrimaryKey((int)foundRows[0][_PrimaryKeyFieldName]);
		}
		#endregion

		#region Public Interface
		/// <summary>
		/// Exposed GetCompanyDeduction interface.  Accepts a DataRow as a parameter.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public IPrirorioCompanyDeduction GetCompanyDeduction(DataRow row)
		{
			return this.GetByDataRow(row) as IPrirorioCompanyDeduction;
		}

		/// <summary>
		/// Exposed GetCompanyDeduction interface.  Accepts a primary key as a parameter.
		/// </summary>
		/// <param name="primaryKey"></param>
		/// <returns></returns>
		public IPrirorioCompanyDeduction GetCompanyDeduction(Int32 primaryKey)
		{
			return this.GetByPrimaryKey(primaryKey) as IPrirorioCompanyDeduction;
		}

		/// <summary>
		/// Exposed GetCompanyDeduction interface.  Accepts a deduction code as a
		/// parameter.
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public IPrirorioCompanyDeduction GetCompanyDeduction(string code)
		{
			return this.GetByCode(code);
		}
		#endregion

		#region Misc Non-Public Interface
		/// <summary>
		/// Loads misc entity data objects into the view
		/// </summary>
		/// <param name="data"></param>
		/// <param name="factory"></param>
		/// <param name="payrollInstance"></param>
		/// <param name="parent"></param>
		public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent)
		{
			this.Load((Data.Definitions.CompanyDeductions)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
		}

		private void Load(Data.Definitions.CompanyDeductions data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent)
		{
			// Like the employee and jurisdiction loaders, a payload without deductions leaves the
			// existing deductions untouched.
			if ( data == null || data.CompanyDeductionList == null )
				return;

			foreach ( Data.Definitions.CompanyDeduction companyDeduction in data.CompanyDeductionList )
			{
				// Deductions are matched by code, so a code received again updates the existing
				// child instead of creating another.
				PrirorioCompanyDeduction prirorioCompanyDeduction = (PrirorioCompanyDeduction)this.GetCompanyDeduction(companyDeduction.DeductionCode);

				if ( prirorioCompanyDeduction == null )
					prirorioCompanyDeduction = (PrirorioCompanyDeduction) this.CreateChildEntity();

				prirorioCompanyDeduction.Category = companyDeduction.CategoryDescription;
				// Resolves the taxability through the instance's taxability view by code, so that
				// view must already hold the code when deductions are loaded.
				prirorioCompanyDeduction.DeductionTaxability = ((PrirorioDeductionTaxabilityView)payrollInstance.DeductionTaxabilities).GetDeductionTaxability(companyDeduction.DedTaxabCode);
				prirorioCompanyDeduction.Class = EnumerationFactory.CreateDeductionClassEnum(companyDeduction.ClassCode);
				prirorioCompanyDeduction.Code = companyDeduction.DeductionCode;
				prirorioCompanyDeduction.Description = companyDeduction.Description;
				// Dates the service leaves unspecified keep their current values, so an earlier
				// ValidFrom or ValidTo is not cleared.
				if ( companyDeduction.StartDateSpecified )
					prirorioCompanyDeduction.ValidFrom = companyDeduction.StartDate;
				// No Save is called in this loop; the deductions are only changed here and
				// persisted through other code.
				if ( companyDeduction.EndDateSpecified )
					prirorioCompanyDeduction.ValidTo = companyDeduction.EndDate;
			}
		}
		#endregion
	}

	#region Class PayrollInstaller
	public class PayrollInstaller : IAddInInstallerLoaderV2, IAddInInstallerV2
	{
		/// <summary>
		/// This guid identifies the add-in's component in the company file; Setup, NeedToSetup,
		/// Uninstall and AddInInstallerGuid must all use the same value.
		/// </summary>
		private const string ComponentGuid = "D1C5B10A-59C9-4fbb-B008-412B81FE670D";
		/// <summary>
		/// Raising this number makes NeedToSetup report true for company files holding an older
		/// schema version.
		/// </summary>
		private const int SchemaVersion = 1;

		#region Construction
		public PayrollInstaller()
		{}
		#endregion

		#region IAddInInstallerLoader Interface
		/// <summary>
		/// Gets an addin installer for the instance passed in.
		/// </summary>
		/// <param name="instance"></param>
		/// <returns></returns>
		public object GetMatchingInstallerInstance(ISmallBusinessInstanceV2 instance)
		{
			// One installer object serves every company instance; it keeps no per-instance state.
			return this;
		}
		#endregion

		#region IAddInInstaller Interface
		public void Setup(ISmallBusinessInstanceV2 instance)
		{	
			PayrollInstanceInternal pii = new PayrollInstanceInternal(instance);
			Prirorio.Sdk.Synchronization.SynchronizationManager objSynchronizationManager = new Prirorio.Sdk.Synchronization.SynchronizationManager(pii);

			IExternalComponentInfoV2 info = instance.ExternalComponentInfos.GetExternalComponentByComponentGuid(new Guid(ComponentGuid));
			// The schema is deployed when no component is registered or, as NeedToSetup asks, when
			// the registered one has an older version.
			if ( info == null || info.ComponentSchemaVersion < SchemaVersion )
			{
				objSynchronizationManager.DeploySchema();
			}
		}

		public bool NeedToSetup(ISmallBusinessInstanceV2 instance)
		{
			IExternalComponentInfoV2 info = instance.ExternalComponentInfos.GetExternalComponentByComponentGuid(new Guid(ComponentGuid));
				
			if ( info == null )
				return true;

			// A stored version equal to or above SchemaVersion needs no setup, so a newer file is
			// never downgraded.
			if(info.ComponentSchemaVersion < SchemaVersion) 
				return true;		// Upgrade if new version is greater

			return false;
		}

		public void Uninstall(ISmallBusinessInstanceV2 instance)
		{
			IAddInInstallerManagerV2 addInInstallerManager = instance.GetAddInInstallerManager();
			addInInstallerManager.RemoveAddInInstaller(new Guid(ComponentGuid));
		}

		/// <summary>
		/// Returns an empty list of add-ins.
		/// </summary>
		/// <returns></returns>
		public IList<IDriverInfoV2> ListOfAddIns()
		{
			return new List<IDriverInfoV2>();
		}

		/// <summary>
		/// Property method InstallerLoaderAssemblyName.
		/// </summary>
		public System.Reflection.AssemblyName InstallerLoaderAssemblyName
		{
			get
			{
				System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
				return assembly.GetName();
			}
		}

		/// <summary>
		/// The name of the addin installer.
		/// </summary>
		public string Name
		{
			get { return "PRIRORIO Payroll Addin"; }
		}

		/// <summary>
		/// The description of the addin.
		/// </summary>
		public string Description
		{
			get { return "Allows access to PRIRORIO Online Payroll."; }
		}

		/// <summary>
		/// The invoke type of the addin.
		/// </summary>
		public string InvokeType
		{
			get { return "Prirorio.Sdk.PayrollInstaller"; }
		}

		/// <summary>
		/// The addin's assigned guid.
		/// </summary>
		public Guid AddInInstallerGuid
		{
			get { return new Guid(ComponentGuid); }
		}			
		#endregion
	}
	#endregion
}
