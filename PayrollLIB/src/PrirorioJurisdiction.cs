using System;
using System.Collections.Generic;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    /// <summary>
    /// This class represents a single Jurisdiction extracted from the Jurisdiction file which ships with the
    /// payroll product.
    /// </summary>
    [EntityAttribute(
        GenerateCreate = true, GenerateUpdate = true, GenerateDelete = true, GenerateRetrieve = true,
        CreatePostSaveSproc = true,
        EnumTypes = new object[] {10012},
        PartitionedForPayroll = true,
        SmallBusinessPartition = 4096,
        AccountantPartition = 3,
        ViewType = typeof(PrirorioJurisdictionView)
        )]
    [SqlAttribute()]
    internal sealed class PrirorioJurisdiction : PrirorioBaseMasterEntity, IPrirorioJurisdiction
    {
        #region constructors
        /// <summary>
        /// Default Constructor to satisfy IEntityCreator... do not remove!
        /// </summary>
        private PrirorioJurisdiction() { }

        /// <summary>
        /// Constructor to create a new entity in the database.
        /// </summary>
        /// <param name="view">IPrirorioBaseMasterView</param>
        internal PrirorioJurisdiction(IPrirorioBaseMasterView view)
            : base(view) { }

        /// <summary>
        /// Constructor to load an existing entity from the database.
        /// </summary>
        /// <param name="baseView">IPrirorioBaseMasterView</param>
        /// <param name="entityID">int: ID</param>
        internal PrirorioJurisdiction(IPrirorioBaseMasterView baseView, int entityID)
            : base(baseView, entityID) { }

        /// <summary>
        /// Constructor to load an existing entity from the database.
        /// </summary>
        /// <param name="baseView">IPrirorioBaseMasterView</param>
        /// <param name="guid">Guid</param>
        internal PrirorioJurisdiction(IPrirorioBaseMasterView baseView, Guid guid)
            : base(baseView, guid) { }
        #endregion

        #region Properties
        /// <summary>
        /// This is a link to the enumeration dealing with the type of this jurisdiction.
        /// </summary>
        [Microsoft.BusinessSolutions.SmallBusinessAccounting.Field()]
        public PrirorioJurisdictionType Type
        {
            get { return (PrirorioJurisdictionType)this.Shell.GetPropertyValue("Type", typeof(PrirorioJurisdictionType)); }
            set { this.Shell.SetPropertyValue("Type", value); }
        }

        // Codes are limited to 10 characters. The setter is internal, so only this assembly can
        // assign a code.
        [Microsoft.BusinessSolutions.SmallBusinessAccounting.Field(Length = 10)]
        public string Code
        {
            get { return (string)this.Shell.GetPropertyValue("Code", typeof(string)); }
            internal set { this.Shell.SetPropertyValue("Code", value); }
        }

        public int SupportingTableID
        {
            // Reads the stored "ExternalEntityID" field, not a field named after this property.
            // There is no setter, so this value is never written through this class.
            get { return (int)this.Shell.GetPropertyValue("ExternalEntityID", typeof(int)); }
        }

        // IsNotNull = false makes the description optional, so callers must handle null. Values
        // are limited to 40 characters.
        [Microsoft.BusinessSolutions.SmallBusinessAccounting.Field(Length = 40, IsNotNull = false)]
        public string Description
        {
            get { return (string)this.Shell.GetPropertyValue("Description", typeof(string)); }
            internal set { this.Shell.SetPropertyValue("Description", value); }
        }

        #endregion

        // The base list is kept and this jurisdiction's filing status view is appended to it.
        // Reading FilingStatuses here creates that view if no caller has yet.
        public override IList<IExternalChildViewV2> GetChildViews()
        {
            // Get all the Child views from the base entity
            IList<IExternalChildViewV2> views = base.GetChildViews();

            // Add this view as a child
            views.Add(this.FilingStatuses);

            return views;
        }

        public override IList<Type> GetChildTypes()
        {
            IList<Type> types = base.GetChildTypes();
            // Must stay in step with GetChildViews, which adds the filing status view for this
            // type.
            types.Add(typeof(PrirorioJurisdictionFilingStatus));
            return types;
        }


        private IPrirorioJurisdictionFilingStatusView _filingStatuses;
        public IPrirorioJurisdictionFilingStatusView FilingStatuses
        {
            get
            {
                if (_filingStatuses == null)
                {
                    // Created on first access and cached, so GetChildViews and every caller share
                    // one view instance for this jurisdiction.
                    _filingStatuses = (IPrirorioJurisdictionFilingStatusView)this.Shell.CreateChildView(typeof(PrirorioJurisdictionFilingStatusView));
                }
                return _filingStatuses;
            }
        }

    }
}
