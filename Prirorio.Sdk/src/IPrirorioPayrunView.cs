/*
 * Declares the master view of pay runs; unlike the child views shown, a pay run can be looked up
 * by Guid as well as by DataRow or integer key.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Data;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    [ComVisible(true), Guid("2F073B47-40D2-4E75-B77B-783324FDE2F9")]
    public interface IPrirorioPayrunView : 
        IPrirorioBaseMasterView,
        IExternalMasterViewV2 
    {
        IPrirorioPayrun GetPayrun(DataRow row);
        IPrirorioPayrun GetPayrun(int primaryKey);
        IPrirorioPayrun GetPayrun(Guid guid);
    }
}
