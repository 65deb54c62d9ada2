using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Prirorio.Sdk.Diagnostics;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    #region PrirorioCompany
    /// <summary>
    /// <see cref="IPrirorioCompany"/> implementation allows adding/changing/deleting a external company to/from a small business company.
    /// </summary>
    [Entity(GenerateCreate = true,
        GenerateUpdate = true,
        GenerateDelete = true,
        GenerateRetrieve = true,
        CreatePostSaveSproc = true,
        EnumTypes = new Object[] { 10000 },
        PartitionedForPayroll = true,
        SmallBusinessPartition = 4096,
        AccountantPartition = 3,
        ViewType = typeof(PrirorioCompanyView)
        )]
    [Sql]
    public sealed class PrirorioCompany : PrirorioBaseMasterEntity, IPrirorioCompany
    {
        #region Constructors
        /// <summary>
        /// Initializes a <see cref="PrirorioCompany"/> instance.
        /// </summary>
        private PrirorioCompany(){}
        /// <summary>
        /// Initializes a <see cref="PrirorioCompany"/> instance with a UI view.
        /// </summary>
        /// <param name="view"><see cref="IPrirorioBaseMasterView"/> instance.</param>
        internal PrirorioCompany(IPrirorioBaseMasterView view): base(view){}
        /// <summary>
        /// Initializes a <see cref="PrirorioCompany"/> instance with a view and ID.
        /// </summary>
        /// <param name="baseView"><see cref="IPrirorioBaseMasterView"/> instance.</param>
        /// <param name="entityID">The entity ID.</param>
        internal PrirorioCompany(IPrirorioBaseMasterView baseView, int entityID) : base(baseView, entityID) { }
        /// <summary>
        /// Initializes a <see cref="PrirorioCompany"/> instance with a view and a GUID.
        /// </summary>
        /// <param name="baseView"><see cref="IPrirorioBaseMasterView"/> instance.</param>
        /// <param name="guid">The entity guid.</param>
        internal PrirorioCompany(IPrirorioBaseMasterView baseView, Guid guid) : base(baseView, guid) { }
        #endregion

        #region Fields
        #region GenerationNumber
        [Field]
        internal Int32 GenerationNumber
        {
            get { return (Int32)Shell.GetPropertyValue("GenerationNumber", typeof(Int32)); }
            set { Shell.SetPropertyValue("GenerationNumber", value); }
        }
        #endregion

        #region CompanyID
        /// <summary>
        /// The ExternalEntityID identified for this external company.
        /// </summary>
        public int CompanyID
        {
            // Reads and writes the stored property ExternalEntityID, not CompanyID. Unlike the
            // other properties here, it carries no Field attribute.
            get { return (Int32)Shell.GetPropertyValue("ExternalEntityID", typeof(Int32)); }
            internal set { Shell.SetPropertyValue("ExternalEntityID", value); }
        }
        #endregion

        #region CompanyGuid
        /// <summary>
        /// The GUID identified for this external company.
        /// </summary>
        [Field]
        public Guid CompanyGuid
        {
            get { return (Guid)Shell.GetPropertyValue("CompanyGuid", typeof(Guid)); }
            internal set { Shell.SetPropertyValue("CompanyGuid", value); }
        }
        #endregion

        #region PayrollServiceTier

        [Field]
        public PrirorioPayrollServiceTier PayrollServiceTier
        {
            get { return (PrirorioPayrollServiceTier)Shell.GetPropertyValue("PayrollServiceTier", typeof(PrirorioPayrollServiceTier)); }
            internal set { Shell.SetPropertyValue("PayrollServiceTier", value); }
        }
        #endregion

        #region CompanyName
        /// <summary>
        /// The name of the external entity.
        /// </summary>
        [Field(Length=40)]
        public string CompanyName
        {
            // The Field attribute declares a length of 40. The setter passes the value to Shell
            // unchanged.
            get { return (String)Shell.GetPropertyValue("CompanyName", typeof(String)); }
            set
            {
                Shell.SetPropertyValue("CompanyName", value);
            }
        }
        #endregion
        #endregion

        #region Entity
        #region Methods
        #region GetChildViews
        /// <summary>
        /// Gets the child views for the external company.
        /// </summary>
        /// <returns>List of child views.</returns>
        public override IList<IExternalChildViewV2> GetChildViews()
        {
            // Reading each property creates its child view on first use. A view that does not
            // implement IExternalChildViewV2 makes the cast throw InvalidCastException. The
            // children are appended after the base entries, in the same order as GetChildTypes.
            IList<IExternalChildViewV2> children = base.GetChildViews();
            
            children.Add(BankAccounts);
            children.Add(Deductions);
            children.Add(Earnings);
            children.Add(Taxes);
            return children;
        }
        #endregion

        #region GetChildTypes
        /// <summary>
        /// Gets the child types.
        /// </summary>
        /// <returns>A list of child types.</returns>
        public override IList<Type> GetChildTypes()
        {
            // The same four types as GetChildViews, in the same order.
            IList<Type> children = base.GetChildTypes();
            children.Add(typeof(PrirorioCompanyBankAccount));
            children.Add(typeof(PrirorioCompanyDeduction));
            children.Add(typeof(PrirorioCompanyEarning));
            children.Add(typeof(PrirorioCompanyTax));
            return children;
        }
        #endregion
        #endregion
        #endregion
      
        #region IPrirorioCompany Interface
        #region Properties
        #region Employees
        /// <summary>
        /// The view of the employees.
        /// </summary>
        public IPrirorioEmployeeView Employees
        {
            // Not cached and not scoped to this company. Every read asks EntityFactory for the
            // view registered for the PrirorioEmployee type, rather than creating a child view of
            // this record.
            get { return (IPrirorioEmployeeView)EntityFactory.GetTypeView(typeof(PrirorioEmployee)); }
        }
        #endregion

        #region BankAccounts
        IPrirorioCompanyBankAccountView _bankAccounts;
        /// <summary>
        /// The collection of bank accounts for this company.
        /// </summary>
        public IPrirorioCompanyBankAccountView BankAccounts
        {
            // Created through Shell on first access and reused for the life of this instance.
            // Deductions, Taxes and Earnings follow the same pattern.
            get { if (_bankAccounts == null) { _bankAccounts = (IPrirorioCompanyBankAccountView)Shell.CreateChildView(typeof(PrirorioCompanyBankAccountView)); }; return _bankAccounts; }
        }
        #endregion

        #region Deductions
        IPrirorioCompanyDeductionView _deductions;
        /// <summary>
        /// The collection of deduction for this company.
        /// </summary>
        public IPrirorioCompanyDeductionView Deductions
        {
            get { if (_deductions == null) { _deductions = (IPrirorioCompanyDeductionView)Shell.CreateChildView(typeof(PrirorioCompanyDeductionView)); }; return _deductions; }
        }
        #endregion

        #region Taxes
        IPrirorioCompanyTaxView _taxes;
        /// <summary>
        /// The collection of taxes for this company.
        /// </summary>
        public IPrirorioCompanyTaxView Taxes
        {
            get { if (_taxes == null) { _taxes = (IPrirorioCompanyTaxView)Shell.CreateChildView(typeof(PrirorioCompanyTaxView)); }; return _taxes; }
        }
        #endregion

        #region Earnings
        IPrirorioCompanyEarningView _earnings;
        /// <summary>
        /// Reponsible for returning all the earning belonging to this company.
        /// </summary>
        public IPrirorioCompanyEarningView Earnings
        {
            get { if (_earnings == null) { _earnings = (IPrirorioCompanyEarningView)Shell.CreateChildView(typeof(PrirorioCompanyEarningView)); }; return _earnings; }
        }
        #endregion
        #endregion

        #region Methods
        #region GetCompanyAccount
        /// <summary>
        /// CompanyAccount is retireved at this time from the MSB view. It is easier to do it this we if we call it from within the dll.
        /// </summary>
        /// <returns>An account for the small business company.</returns>
        public ICompanyAccount GetCompanyAccount()
        {
            // Always takes the first row of the small business companies table, whichever external
            // company this is. An empty table throws IndexOutOfRangeException.
            DataRow row = SmallBusinessInstance.Companies.DataView.Table.Rows[0];
            return (ICompanyAccount)SmallBusinessInstance.Companies.GetByDataRow(row);
        }
        #endregion
        #endregion
        #endregion
        #region IPrirorioCompanyV2 Interface

        #region Name
        /// <summary>
        /// Gets or sets the Name used for propagating the property to a different data contract than the 1.0 interface.
        /// </summary>
        public String Name
        {
            // Name and CompanyName read and write the same stored CompanyName value.
            get { return this.CompanyName; }
            set { this.CompanyName = value; }
        }
        #endregion

        #endregion
    }
    #endregion
}
