using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk;
using Xunit;

// The payroll tests share the registry (MONO_REGISTRY_PATH) and the logger's statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The host's part, as the host stand-in plays it: a company file and the payroll extension it creates.</summary>
    internal static class Payroll
    {
        internal const string ProvisioningId = "6F9619FF-8B86-D011-B42D-00C04FC964FF";

        internal static SmallBusinessInstance OpenCompany()
        {
            return new SmallBusinessInstance("Company " + Guid.NewGuid().ToString("N"), "(local)", ProvisioningId);
        }

        internal static IPrirorioPayrollInstance Extension(SmallBusinessInstance sba)
        {
            return (IPrirorioPayrollInstance)sba.InstanceExtensions.GetExtensionByType(typeof(IPrirorioPayrollInstance));
        }

        /// <summary>A new company whose payroll extension has synchronized the add-in's embedded test data.</summary>
        internal static IPrirorioPayrollInstance SynchronizedOffline()
        {
            IPrirorioPayrollInstance payroll = Extension(OpenCompany());
            ((IPrirorioPayrollInstanceInternal)payroll).Synchronize(SynchronizationMode.OfflineTestDataOnly);
            return payroll;
        }

        internal static List<DataRow> Rows(IBaseView view)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRowView row in view.DataView)
                rows.Add(row.Row);
            return rows;
        }
    }
}
