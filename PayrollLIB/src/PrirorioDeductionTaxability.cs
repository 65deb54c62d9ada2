/*
 * Defines one deduction's taxability record as an entity with generated create, update, delete and
 * retrieve support and a companion view type. Every value lives in the base class's Shell under a
 * string key, so each getter and setter only reads or writes that key. A stored and a read value
 * meet only when both use the same key string. SupportingTableID has no setter and comes from the
 * ExternalEntityID key, not from a field of its own.
 */
using System;
using System.Security.Permissions;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using SBAAPI = Microsoft.BusinessSolutions.SmallBusinessAccounting;

using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Desc")]
    [Microsoft.BusinessSolutions.SmallBusinessAccounting.Sql]
    [Entity(
        GenerateCreate = true,
        GenerateUpdate = true,
        GenerateDelete = true,
        GenerateRetrieve = true,
        CreatePostSaveSproc = true,
        EnumTypes = new object[] { (int)ReportCustomFieldType.PayrollDeductions },
        PartitionedForPayroll = true,
        SmallBusinessPartition = PartitionSlot.Slot3,
        AccountantPartition = PartitionSlot.Slot2,
        ViewType = typeof(PrirorioDeductionTaxabilityView))]
    internal sealed class PrirorioDeductionTaxability : PrirorioBaseMasterEntity,
                                        IPrirorioDeductionTaxability,
                                        IPrirorioSupportingTable
    {
        #region Constructors

        // The parameterless constructor is private, so other code must build instances from a
        // view, optionally with an entity ID or GUID that is passed to the base.
        private PrirorioDeductionTaxability() { }

        internal PrirorioDeductionTaxability(IPrirorioBaseMasterView view) : base(view) { }

        internal PrirorioDeductionTaxability(IPrirorioBaseMasterView baseView, int entityID)
            : base(baseView, entityID) { }

        internal PrirorioDeductionTaxability(IPrirorioBaseMasterView baseView, Guid guid)
            : base(baseView, guid) { }
        #endregion

        #region IPrirorioDeductionTaxability

        [Field()]
        public bool CafeteriaPlan
        {
            // The getter unboxes straight to bool, so unless the Shell returns a Boolean for this
            // key the cast throws rather than giving false.
            get { return (bool)this.Shell.GetPropertyValue("CafeteriaPlan", typeof(Boolean)); }
            internal set { this.Shell.SetPropertyValue("CafeteriaPlan", value); }
        }

        [Field()]
        public bool DeferredCompensationPlan
        {
            get { return (bool)this.Shell.GetPropertyValue("DeferredCompensationPlan", typeof(Boolean)); }
            internal set { this.Shell.SetPropertyValue("DeferredCompensationPlan", value); }
        }

        // Length 10 sets the declared field size; nothing in this setter checks the length before
        // handing the value to the Shell.
        [Field(Length = 10)]
        public string Code
        {
            get { return (string)this.Shell.GetPropertyValue("Code", typeof(String)); }
            internal set { this.Shell.SetPropertyValue("Code", value); }
        }

        public int SupportingTableID
        {
            // Read-only and keyed by ExternalEntityID, so its value is whatever the Shell holds
            // under that key.
            get { return (int)this.Shell.GetPropertyValue("ExternalEntityID", typeof(Int32)); }
        }

        [Field(Length = 40)]
        public string Description
        {
            get { return (string)this.Shell.GetPropertyValue("Description", typeof(String)); }
            internal set { this.Shell.SetPropertyValue("Description", value); }
        }
        #endregion
    }
}
