/*
 * Describes an earnings taxability record: a supporting-table entry with cafeteria-plan and
 * fringe-benefit flags. Its master view resolves records by DataRow, integer key or Guid. Company
 * earnings reach a record through their EarningTaxability property.
 */
using System;
using System.Data;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("26696AED-18E2-4950-8886-D1D7A3DEFF20")]
    public interface IPrirorioEarningsTaxability : IPrirorioSupportingTable
	{
		#region ------------------ Native Data Members ------------------
		bool CafeteriaPlan { get; }
		bool FringeBenefit { get; }
		#endregion
	}

    [ComVisible(true)]
    [Guid("3B16C51E-48C5-4617-8106-091299FAE036")]
    public interface IPrirorioEarningsTaxabilityView : IPrirorioBaseMasterView
    {
        IPrirorioEarningsTaxability GetEarningTaxability(DataRow row);

        IPrirorioEarningsTaxability GetEarningTaxability(int primaryKey);

        IPrirorioEarningsTaxability GetEarningTaxability(Guid guid);
    }
}
