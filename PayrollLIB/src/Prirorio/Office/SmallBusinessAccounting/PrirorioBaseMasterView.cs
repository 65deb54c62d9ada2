namespace Prirorio.Office.SmallBusinessAccounting
{
	using System;
	using System.Data;
	using System.Data.SqlTypes;
	using Microsoft.BusinessSolutions.SmallBusinessAccounting;
	using Prirorio.Office.SmallBusinessAccounting;
	using Prirorio.Sdk;
	
	/// <summary>
	/// The PrirorioBaseMasterView class provides common processing for all
	/// PRIRORIO master views.
	/// </summary>
	public abstract class PrirorioBaseMasterView
		: ExternalMasterViewBase, IPrirorioBaseMasterView, ISynchronizationLoader
	{
		#region Internal constants

		/// <summary>
		/// Column in the view's data table that holds an entity's integer key; GetByDataRow and
		/// GetByCode both read the key from this column.
		/// </summary>
		internal const string _PrimaryKeyFieldName = "ExternalEntityID";

		#endregion Internal constants

		#region Private member variables

		private Prirorio.Sdk.IPrirorioPayrollInstance							_payrollInstance;
		private System.Collections.Generic.Dictionary<int, IPrirorioBaseEntity>		_primaryKeyIndex;
		private System.Collections.Generic.Dictionary<Guid, IPrirorioBaseMasterEntity>	_guidIndex;

		#endregion Private member variables

		#region Public and internal methods

		/// <summary>
		/// Gets the Payroll instance object.
		/// </summary>
		public Prirorio.Sdk.IPrirorioPayrollInstance PayrollInstance
		{
			get { return this._payrollInstance; }
			internal set { this._payrollInstance = value; }
		}

		/// <summary>
		/// Gets the SmallBusiness instance object.
		/// </summary>
		public ISmallBusinessInstance SmallBusinessInstance
		{
			get { return this.InstanceObject; }
		}

		/// <summary>
		/// Gets the data table. This property is internal because we don't want to expose it
		/// through our API to protect that data.
		/// </summary>
		internal System.Data.DataTable DataTable
		{
			get { return this.DataView.Table; }
		}

		/// <summary>
		/// Retrieves an entity by the DataRow
		/// </summary>
		/// <param name="row">
		/// The row containing the ExternalEntityID of the entity to retrieve.
		/// </param>
		/// <returns>The entity, if found. Null otherwise.</returns>
		internal IBaseEntity GetByDataRow(System.Data.DataRow row)
		{
			// The column value is unboxed straight to int, so a row whose ExternalEntityID is
			// DBNull throws InvalidCastException instead of returning null.
			return this.GetByPrimaryKey((int)row[PrirorioBaseMasterView._PrimaryKeyFieldName]);
		}

		/// <summary>
		/// Loads up the view with synchronization data.
		/// </summary>
		public abstract void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, Prirorio.Sdk.IPrirorioPayrollInstance payrollInstance);

		#endregion Public and internal methods

		#region Constructor(s)

		/// <summary>
		/// The payroll instance must carry an SBA instance that is an ISmallBusinessInstanceV2; the
		/// cast in the base call throws otherwise, and a null payrollInstance throws before any
		/// field is set.
		/// </summary>
		internal PrirorioBaseMasterView(Prirorio.Sdk.IPrirorioPayrollInstance payrollInstance, Type entityType)
			: base((ISmallBusinessInstanceV2)payrollInstance.SmallBusinessInstance, entityType)
		{
			this.PayrollInstance = payrollInstance;
			this._primaryKeyIndex = new System.Collections.Generic.Dictionary<int, IPrirorioBaseEntity>();
			this._guidIndex = new System.Collections.Generic.Dictionary<Guid, IPrirorioBaseMasterEntity>();
		}

		/// <summary>
		/// This overload leaves PayrollInstance null, so anything reading it on a view built this
		/// way gets null.
		/// </summary>
		internal PrirorioBaseMasterView(
			ISmallBusinessInstanceV2	sbaInstance,
			Type				entityType)
			: base(sbaInstance, entityType)
		{
			this._primaryKeyIndex = new System.Collections.Generic.Dictionary<int, IPrirorioBaseEntity>();
			this._guidIndex = new System.Collections.Generic.Dictionary<Guid, IPrirorioBaseMasterEntity>();
		}

		/// <summary>
		/// Protect the default constructor.
		/// </summary>
		internal PrirorioBaseMasterView()
			: base()
		{
			// Empty on purpose.
		}

		#endregion Constructor(s)
	}
}
