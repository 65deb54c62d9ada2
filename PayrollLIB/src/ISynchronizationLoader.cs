using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk {
  /// <summary>
  /// Interface that loads downloaded payroll data into accounting entities
  /// </summary>
	internal interface ISynchronizationLoader
	{
		/// <summary>
		/// Each loader casts the data to the type it expects, so the data must match the view that
		/// receives it.
		/// </summary>
		void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance);
	}
}
