/*
 * Describes a deduction taxability record: a supporting-table entry with cafeteria-plan and
 * deferred-compensation flags. Its master view resolves records by DataRow, integer key or Guid.
 * Company deductions reach a record through their DeductionTaxability property.
 */
using System;
using System.Data;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("DE5979CF-50B3-4514-8CD3-B76C15477532")]
    public interface IPrirorioDeductionTaxability : IPrirorioSupportingTable
	{
		#region ------------------ Native Data Members ------------------
		bool CafeteriaPlan { get; }
		bool DeferredCompensationPlan { get; }
		#endregion
	}

    [ComVisible(true)]
    [Guid("9321C898-E849-42b3-9DFC-F5B256B9FEE9")]
    public interface IPrirorioDeductionTaxabilityView : IPrirorioBaseMasterView
    {
        IPrirorioDeductionTaxability GetDeductionTaxability(DataRow row);

        IPrirorioDeductionTaxability GetDeductionTaxability(int primaryKey);

        IPrirorioDeductionTaxability GetDeductionTaxability(Guid guid);
    }
}
