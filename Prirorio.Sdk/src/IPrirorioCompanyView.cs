/*
 * Declares the master view of companies, which resolves one by DataRow, integer key or Guid; child
 * views here offer only the first two.
 */
using System;
using System.Data;
using Prirorio.Office.SmallBusinessAccounting;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("560E3F45-DF60-4478-9F82-3FC9AE4D7F81")]
    public interface IPrirorioCompanyView : IPrirorioBaseMasterView
	{
        IPrirorioCompany GetCompany(DataRow row);

        IPrirorioCompany GetCompany(int primaryKey);

        IPrirorioCompany GetCompany(Guid guid);
    }
}
