using System;
using System.Resources;

using Prirorio.Sdk;
using Prirorio.Sdk.Diagnostics;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Office.SmallBusinessAccounting
{
	#region PrirorioBaseMasterEntity

	/// <summary>
	/// Prirorio customization of BusinessSolutions ExternalMasterEntityBase. Adds basic functionality.
	/// </summary>
	public abstract class PrirorioBaseMasterEntity : ExternalMasterEntityBase, IPrirorioBaseMasterEntity
	{
		// PayrollInstance may not be populated in the master entity, so
		// it can be initialized with this private member
		private IPrirorioPayrollInstance _payrollInstance;
		/// <summary>
		/// Cached SBA instance field; nothing in this class reads or writes it, and EntityFactory
		/// casts SmallBusinessInstance afresh on each call.
		/// </summary>
		private ISmallBusinessInstanceV2 _sbaInstance;
		/// <summary>
		/// Sets only the cached payroll instance. A null argument leaves the PayrollInstance getter
		/// to resolve it lazily later.
		/// </summary>
		internal void Initialize(IPrirorioPayrollInstance payrollInstance)
		{
			this._payrollInstance = payrollInstance;
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		internal PrirorioBaseMasterEntity()
		{
		}

		/// <summary>
		/// View Constructor. Allows entities to be created from a view.
		/// </summary>
		/// <param name="view">View which will own this entity.</param>
		internal PrirorioBaseMasterEntity(IPrirorioBaseMasterView view)
			: this(view.PayrollInstance, view)
		{
		}

		/// <summary>
		/// Constructor. Allows initialization of entity's Payroll instance
		///  prior to loading from database.
		/// </summary>
		/// <param name="payrollInstance">Payroll instance which this entity belongs to.</param>
		/// <param name="view">View which will own this entity.</param>
		internal PrirorioBaseMasterEntity(IPrirorioPayrollInstance payrollInstance, IPrirorioBaseMasterView view)
			: base(view)
		{
			// Runs after the base constructor, so base code that runs during construction sees the
			// payroll instance as not yet set.
			this.Initialize(payrollInstance);
		}

		/// <summary>
		/// Constructor. Allows initialization of entity's identity property prior to loading from database.
		/// </summary>
		/// <param name="baseView">View which will own this entity.</param>
		/// <param name="entityId">ID of entity to load from database.</param>
		internal PrirorioBaseMasterEntity(IPrirorioBaseMasterView baseView, int entityId)
			: base(baseView, entityId)
		{
			// Taken from the view rather than resolved through SmallBusinessInstance, so it is
			// available before the entity loads.
			this.Initialize(baseView.PayrollInstance);
		}

		/// <summary>
		/// Constructor. Allows initialization of entity's Global Unique ID property prior to loading from database.
		/// </summary>
		/// <param name="baseView">View which will own this entity.</param>
		/// <param name="guid">Global Unique ID (guid) of entity to load from database.</param>
		internal PrirorioBaseMasterEntity(IPrirorioBaseMasterView baseView, Guid guid)
			: base(baseView, guid)
		{
			this.Initialize(baseView.PayrollInstance);
		}

		/// <summary>
		/// This property returns the payroll instance this master entity belongs to.
		/// This property is internally settable
		/// </summary>
		public IPrirorioPayrollInstance PayrollInstance
		{
			get
			{
				// Lazy fallback: when no instance was passed in, look it up once among the SBA
				// instance extensions and cache it. If the lookup yields null, it is retried on
				// every get.
				if (_payrollInstance == null)
					_payrollInstance = (IPrirorioPayrollInstance) ((ISmallBusinessInstanceV2) SmallBusinessInstance).InstanceExtensions.GetExtensionByType(typeof(IPrirorioPayrollInstance));

				return _payrollInstance;
			}
			private set
			{
				_payrollInstance = value;
			}
		}

		/// <summary>
		/// Resolved on each access, with no caching. The cast to ISmallBusinessInstanceV2 throws if
		/// the host instance does not implement the V2 interface.
		/// </summary>
		protected IMiscellaneousEntityFactoryV2 EntityFactory
		{
			get 
			{
                ISmallBusinessInstanceV2 sbaInstance = (ISmallBusinessInstanceV2) SmallBusinessInstance;

                return sbaInstance.MiscellaneousEntityFactory;
			}
		}
	}
	#endregion PrirorioBaseMasterEntity
}
