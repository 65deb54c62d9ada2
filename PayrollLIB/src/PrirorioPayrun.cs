/*
 * Represents one payroll run as an entity with generated create, update, delete and retrieve
 * support. Its identity, pay-period dates, period classification and money totals are kept in the
 * base class's Shell under string keys. The run's summary lines are exposed as a child view that
 * the Shell creates on first access and the class then caches. GetChildViews and GetChildTypes
 * report that summary view and the PrirorioPayrunSummaryLine type to callers of the overridden
 * base methods. PayrunID is read-only and taken from the ExternalEntityID key, while PayrunGuid is
 * a separate stored field.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using SBAAPI = Microsoft.BusinessSolutions.SmallBusinessAccounting;

using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Uses the same partition slots as the deduction-taxability entity (Slot3 small-business,
    /// Slot2 accountant), but ties this entity to the pay-run custom field type and to
    /// PrirorioPayrunView.
    /// </summary>
    [Microsoft.BusinessSolutions.SmallBusinessAccounting.Sql]
    [Entity(
        GenerateCreate = true,
        GenerateUpdate = true,
        GenerateDelete = true,
        GenerateRetrieve = true,
        CreatePostSaveSproc = true,
        EnumTypes = new object[] { (int)ReportCustomFieldType.PayrollPayRun },
        PartitionedForPayroll = true,
        SmallBusinessPartition = PartitionSlot.Slot3,
        AccountantPartition = PartitionSlot.Slot2,
        ViewType = typeof(PrirorioPayrunView))]
    internal sealed class PrirorioPayrun : PrirorioBaseMasterEntity,
                                        IPrirorioPayrun,
                                        IPrirorioPayrunTotals
    {
        #region Member Variables
        // Cache for the summary child view; it stays null until PayrunSummary is first read, and
        // from then on the same instance is returned.
        private IPrirorioPayrunSummaryView _summary;
        private IPrirorioPayrunEarningView _earnings;
        private IPrirorioPayrunDeductionView _deductions;
        private IPrirorioPayrunTaxView _taxes;
        private IPrirorioPayrunReportableEarningView _reportableEarnings;
        private IPrirorioPayrunGrossView _gross;
        private IPrirorioPayrunTaxableEarningView _taxableEarnings;
        private IPrirorioPayrunPreTaxDeductionView _preTaxDeductions;
        private IPrirorioGLTransView _gLTransactions;

        #endregion

        #region Constructors

        // Private, so instances are only built from a view, optionally with an entity ID or GUID
        // passed to the base.
        private PrirorioPayrun() { }

        internal PrirorioPayrun(IPrirorioBaseMasterView view) : base(view) { }

        internal PrirorioPayrun(IPrirorioBaseMasterView baseView, int entityID)
            : base(baseView, entityID) { }

        internal PrirorioPayrun(IPrirorioBaseMasterView baseView, Guid guid)
            : base(baseView, guid) { }
        #endregion

        #region IPrirorioPayrun

        public int PayrunID
        {
            // No setter: the ID is whatever the Shell holds under ExternalEntityID, not a field
            // declared on this class.
            get { return (int)this.Shell.GetPropertyValue("ExternalEntityID", typeof(Int32)); }
        }

        [Field()]
        public Guid PayrunGuid
        {
            get { return (Guid)this.Shell.GetPropertyValue("PayrunGuid", typeof(Guid)); }
            internal set { this.Shell.SetPropertyValue("PayrunGuid", value); }
        }

        // IsNotNull = false lets the code column hold no value, which is why its getter cannot
        // rely on a plain cast.
        [Field(IsNotNull = false, Length = 12)]
        public string PayrunCode
        {
            get 
            {
                // Reads the value as object and tests its type, so an absent or non-string value
                // yields null instead of a failed cast; for example a stored DBNull gives null,
                // while "ABC" is returned as is.
                object val = this.Shell.GetPropertyValue("PayrunCode", typeof(object));
                if (val is string)
                    return (string)val;
                return null;
            }
            internal set { this.Shell.SetPropertyValue("PayrunCode", value); }
        }

        [Field()]
        public DateTime PayPeriodStartDate
        {
            // Like the other value-typed getters, this unboxes directly and relies on the Shell
            // returning a DateTime for this key.
            get { return (DateTime)this.Shell.GetPropertyValue("PayPeriodStartDate", typeof(DateTime)); }
            internal set { this.Shell.SetPropertyValue("PayPeriodStartDate", value); }
        }                

        [Field()]
        public DateTime PayPeriodEndDate
        {
            get { return (DateTime)this.Shell.GetPropertyValue("PayPeriodEndDate", typeof(DateTime)); }
            internal set { this.Shell.SetPropertyValue("PayPeriodEndDate", value); }
        }            

        [Field()]
        public DateTime CheckDate
        {
            get { return (DateTime)this.Shell.GetPropertyValue("CheckDate", typeof(DateTime)); }
            internal set { this.Shell.SetPropertyValue("CheckDate", value); }
        }            

        [Field()]
        public PayrunType PayrunType
        {
            // The enum getters cast the Shell's value straight to PayrunType or PayFrequency; the
            // setters pass the enum value on unchanged.
            get { return (PayrunType)this.Shell.GetPropertyValue("PayrunType", typeof(PayrunType)); }
            internal set { this.Shell.SetPropertyValue("PayrunType", value); }
        }                       

        [Field()]
        public PayFrequency PayrunFrequency
        {
            get { return (PayFrequency)this.Shell.GetPropertyValue("PayrunFrequency", typeof(PayFrequency)); }
            internal set { this.Shell.SetPropertyValue("PayrunFrequency", value); }
        }                       

        [Field()]
        public int Quarter
        {
            // Neither Quarter nor TaxYear is range-checked here; any integer that is set goes to
            // the Shell as given.
            get { return (int)this.Shell.GetPropertyValue("Quarter", typeof(Int32)); }
            internal set { this.Shell.SetPropertyValue("Quarter", value); }
        }                                   

        [Field()]
        public int TaxYear
        {
            get { return (int)this.Shell.GetPropertyValue("TaxYear", typeof(Int32)); }
            internal set { this.Shell.SetPropertyValue("TaxYear", value); }
        }                                   

        // Decimal(15,9) keeps 15 digits with 9 after the point, leaving 6 before it, so the
        // largest stored magnitude is 999999.999999999 and a total of 1,000,000 or more does not
        // fit the column.
        [Field(DBDataType = @"Decimal(15,9)")]
        public decimal TotalNetPay
        {
            // Each total is a stored value written through its internal setter; none of these
            // getters sums child lines.
            get { return (decimal)this.Shell.GetPropertyValue("TotalNetPay", typeof(Decimal)); }
            internal set { this.Shell.SetPropertyValue("TotalNetPay", value); }
        }

        [Field(DBDataType = @"Decimal(15,9)")]
        public decimal TotalEarnings
        {
            get { return (decimal)this.Shell.GetPropertyValue("TotalEarnings", typeof(Decimal)); }
            internal set { this.Shell.SetPropertyValue("TotalEarnings", value); }
        }

        [Field(DBDataType = @"Decimal(15,9)")]
        public decimal TotalDeductions
        {
            get { return (decimal)this.Shell.GetPropertyValue("TotalDeductions", typeof(Decimal)); }
            internal set { this.Shell.SetPropertyValue("TotalDeductions", value); }
        }
        

        [Field(DBDataType = @"Decimal(15,9)")]
        public decimal TotalTax
        {
            get { return (decimal)this.Shell.GetPropertyValue("TotalTax", typeof(Decimal)); }
            internal set { this.Shell.SetPropertyValue("TotalTax", value); }
        }

        [Field(DBDataType = @"Decimal(15,9)")]
        public decimal TotalExpense
        {
            get { return (decimal)this.Shell.GetPropertyValue("TotalExpense", typeof(Decimal)); }
            internal set { this.Shell.SetPropertyValue("TotalExpense", value); }
        }                               

        [Field(DBDataType = @"Decimal(15,9)")]
        public decimal TotalEmployerDeductions
        {
            get { return (decimal)this.Shell.GetPropertyValue("TotalEmployerDeductions", typeof(Decimal)); }
            internal set { this.Shell.SetPropertyValue("TotalEmployerDeductions", value); }
        }                               
        


        // The property is stored under "CompanyID" but read back as a PrirorioCompany, so the name
        // differs from the property name.
        [Field()]
        public IPrirorioCompany Company
        {
            get { return (IPrirorioCompany)this.Shell.GetPropertyValue("CompanyID", typeof(PrirorioCompany)); }
            internal set { this.Shell.SetPropertyValue("CompanyID", value); }
        }

        public IPrirorioPayrunSummaryView PayrunSummary
        {
            get
            {
                // On the first read, the Shell creates a PrirorioPayrunSummaryView child view.
                // Later reads reuse the cached instance, so GetChildViews and direct callers see
                // the same object.
                if (_summary == null)
                {
                    _summary = (IPrirorioPayrunSummaryView)this.Shell.CreateChildView(typeof(PrirorioPayrunSummaryView));
                }
                return _summary;
            }
        }
        #endregion

        #region IPrirorioPayrunTotals

        public IPrirorioPayrunEarningView Earnings
        {
            get { throw new System.NotSupportedException(); }
        }

        public IPrirorioPayrunDeductionView Deductions
        {
            get { throw new System.NotSupportedException(); }
        }

        public IPrirorioPayrunTaxView Taxes
        {
            get { throw new System.NotSupportedException(); }
        }

        public IPrirorioPayrunReportableEarningView ReportableEarnings
        {
            get { throw new System.NotSupportedException(); }
        }

        public IPrirorioPayrunGrossView Gross
        {
            get { throw new System.NotSupportedException(); }
        }

        public IPrirorioPayrunTaxableEarningView TaxableEarnings
        {
            get { throw new System.NotSupportedException(); }
        }

        public IPrirorioPayrunPreTaxDeductionView PreTaxDeductions
        {
            get { throw new System.NotSupportedException(); }
        }

        #endregion

        #region GL Transactions

        public IPrirorioGLTransView GLTransactions
        {
            get { throw new System.NotSupportedException(); }
        }

        #endregion

        #region IExternalMasterEntityV2 Implimentation

        // Builds a new list on every call, holding only the summary view; reading PayrunSummary
        // here also creates that view if nothing has read it yet.
        public override System.Collections.Generic.IList<SBAAPI.IExternalChildViewV2> GetChildViews()
        {
            List<SBAAPI.IExternalChildViewV2> childViews = new List<SBAAPI.IExternalChildViewV2>();
            childViews.Add(this.PayrunSummary);
            return (childViews);
        }

        // Returns a fresh single-entry list naming PrirorioPayrunSummaryLine, one entry just as
        // GetChildViews returns one view.
        public override System.Collections.Generic.IList<System.Type> GetChildTypes()
        {
            List<System.Type> childTypes = new List<Type>();
            childTypes.Add(typeof(PrirorioPayrunSummaryLine));
            return childTypes;
        }
        #endregion
    }
}
