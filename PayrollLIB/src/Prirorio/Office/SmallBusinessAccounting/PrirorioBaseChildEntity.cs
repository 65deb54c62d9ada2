/*
 * Gives child entities a payroll instance and a miscellaneous entity factory, both reached through
 * the owning small-business instance. PayrollInstance returns the one passed to Initialize if
 * there is one; otherwise it looks one up on first use and caches it, so later calls skip the
 * lookup.
 */
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

using Prirorio.Sdk;

namespace Prirorio.Office.SmallBusinessAccounting
{
	public abstract class PrirorioBaseChildEntity : ExternalChildEntityBase, IPrirorioBaseChildEntity
	{
		#region State

		IPrirorioPayrollInstance _payrollInstance;

		#endregion

		#region Constructors

		internal PrirorioBaseChildEntity()
			: base()
		{
		}

		internal PrirorioBaseChildEntity(IPrirorioBaseChildView baseView)
			: base((PrirorioBaseChildView) baseView)
		{
		}

		#endregion

		#region Internal methods

		internal void Initialize(IPrirorioPayrollInstance payrollInstance)
		{
			_payrollInstance = payrollInstance;
		}

		#endregion

		#region IPrirorioBaseChildEntity Members

		public IPrirorioPayrollInstance PayrollInstance
		{
			get
			{
				if (_payrollInstance == null)
				{
					// If the extension lookup yields null, the field stays null and the lookup
					// runs again on the next get.
					_payrollInstance = (IPrirorioPayrollInstance) ((ISmallBusinessInstanceV2) this.SmallBusinessInstance).InstanceExtensions.GetExtensionByType(typeof (IPrirorioPayrollInstance));
				}
				return _payrollInstance;
			}
		}
		protected IMiscellaneousEntityFactoryV2 EntityFactory
		{
			get
			{
				ISmallBusinessInstanceV2 sbaInst = (ISmallBusinessInstanceV2) this.SmallBusinessInstance;
				return sbaInst.MiscellaneousEntityFactory;
			}
		}

		#endregion
	}
}
