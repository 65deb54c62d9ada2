/*
 * Represents one summary line of a payrun. It stores its fields in the Shell under column names
 * and owns nine child views of payrun detail lines. CheckDate, Quarter and TaxYear fall back to
 * the owning payrun's values when the line's own stored value is null, so an unset value reads as
 * the payrun's. Child views are created on first read and cached in fields. GetChildViews and
 * GetChildTypes append all nine views and types to the base lists, in matching order.
 */
namespace Prirorio.Sdk
{
	using Microsoft.BusinessSolutions.SmallBusinessAccounting;
	using Prirorio.Office.SmallBusinessAccounting;
	
	[Entity(
	GenerateCreate = true, 
	GenerateUpdate = true, 
	GenerateDelete = true, 
	GenerateRetrieve = true,
   CreatePostSaveSproc=true,
   EnumTypes=new object[]{10017},
   ViewType = typeof(PrirorioPayrunSummaryView))]
	[Sql]
	
	internal sealed class PrirorioPayrunSummaryLine : PrirorioBaseChildEntity, IPrirorioPayrunSummaryLine, IPrirorioPayrunTotals
	{
		// Each child view field stays null until its property is first read, then holds the view
		// from Shell.CreateChildView for the rest of this entity's life.
		IPrirorioPayrunDeductionView _deductions = null;
		IPrirorioPayrunEarningView _earnings=null;
		IPrirorioPayrunTaxView _taxes=null;
		IPrirorioPayrunReportableEarningView _reportableEarnings=null;
		IPrirorioPayrunGrossView _gross=null;
		IPrirorioPayrunTaxableEarningView _taxableEarnings=null;
		IPrirorioPayrunPreTaxDeductionView _preTaxDeductions=null;
		IPrirorioPayrunDisbursementView _disbursements=null;
		IPrirorioGLTransView _gLTransactions=null;

		#region public methods
		internal PrirorioPayrunSummaryLine(IPrirorioBaseChildView childView) : base(childView)
		{} 

		internal PrirorioPayrunSummaryLine()
        {}

		// Reads the same column the base view uses as its primary key, so this value is what
		// GetByDataRow and GetByPrimaryKey look up.
		public int PayrunSummaryLineID
		{
			get
			{
                return (int)Shell.GetPropertyValue("ExternalChildEntityID", typeof(int));
			}
			internal set
			{
                Shell.SetPropertyValue("ExternalChildEntityID", value);
			}
		}

		public IPrirorioPayrun Payrun
		{
            get
            {
                // The owner of this line's child view is cast to IPrirorioPayrun; CheckDate,
                // Quarter and TaxYear read their fallback values from it.
                return (IPrirorioPayrun)ChildView.OwnerEntity;
            }
		}

		[Field]
        public IPrirorioEmployee Employee
		{
			// Stored under the EmployeeID column, but read back as a PrirorioEmployee entity.
			get { return (IPrirorioEmployee)Shell.GetPropertyValue("EmployeeID", typeof(PrirorioEmployee));  }
            internal set { Shell.SetPropertyValue("EmployeeID", value); }
		}

		[Field(Length=20)]
		public string PayrunEntryCode
		{
			get{  return (string)Shell.GetPropertyValue("PayrunEntryCode", typeof(string));}
			internal set{Shell.SetPropertyValue("PayrunEntryCode", value);}
		}


		[Field(DBDataType = "decimal(15,6)")]
		public decimal Hours
		{
			get { return (decimal)Shell.GetPropertyValue("Hours", typeof(decimal)); }
			internal set { Shell.SetPropertyValue("Hours", value); }
		}


		[Field(DBDataType = "decimal(15,6)")]
		public decimal NetPay
		{
			get { return (decimal)Shell.GetPropertyValue("NetPay", typeof(decimal)); }
			internal set { Shell.SetPropertyValue("NetPay", value); }
		}

		[Field(IsNotNull=false)]
		public System.Data.SqlTypes.SqlDateTime CheckDate
		{
			get 
			{
                System.Data.SqlTypes.SqlDateTime checkDate =
                        (System.Data.SqlTypes.SqlDateTime)Shell.GetPropertyValue("CheckDate", typeof(System.Data.SqlTypes.SqlDateTime));
				if(checkDate.IsNull || checkDate == System.Data.SqlTypes.SqlDateTime.Null)
				{   
					// Example: a line with no stored check date returns the payrun's check date; a
					// line with its own date returns that date.
					return (System.Data.SqlTypes.SqlDateTime)Payrun.CheckDate;
				}
				else
				{
					return checkDate;
				}
			}
				internal set 
			{
                // A null SqlDateTime is stored as DBNull, so the getter then falls back to the
                // payrun's check date.
                if(value.IsNull)
				{
                    Shell.SetPropertyValue("CheckDate", System.DBNull.Value);
				}
				else
				{
                    Shell.SetPropertyValue("CheckDate", value);
				}
			}
		}


		[Field(IsNotNull=false)]
		public int Quarter
		{
			get 
			{
                // Read as object so that a missing or DBNull value can be told apart from a stored
                // number.
                object quarter = Shell.GetPropertyValue("Quarter", typeof(object));
				// Example: a stored DBNull returns Payrun.Quarter, while a stored 3 returns 3.
				if(quarter == null || quarter is System.DBNull)
				{
					return Payrun.Quarter;
				}
				else
				{
					return (int)quarter;
				}
			}
			internal set 
			{
                // The setter always stores the given int, so once it has been set, the line no
                // longer falls back to the payrun's quarter.
                Shell.SetPropertyValue("Quarter", value);
			}
		}

		[Field(IsNotNull=false)]
		public int TaxYear
		{
			get 
			{
                object taxYear = Shell.GetPropertyValue("TaxYear", typeof(object));
				// Unlike Quarter, any value that is not a boxed int, including null and DBNull,
				// falls back to Payrun.TaxYear.
				if(taxYear is int)
				{
					return (int)taxYear;
				}
				else
				{
					return Payrun.TaxYear;
				}
			}
			internal set 
			{
                Shell.SetPropertyValue("TaxYear", value);
			}
		}

		[Field]
		public PrirorioPayrunSummaryLineSourceType LineSourceType
		{
			get
			{
                // The stored value is cast straight to the enum, with no null fallback.
                return (PrirorioPayrunSummaryLineSourceType)Shell.GetPropertyValue("LineSourceType", typeof(PrirorioPayrunSummaryLineSourceType));
			}
			internal set
			{
                Shell.SetPropertyValue("LineSourceType", value);
			}
		}

		[Field(DBDataType = "decimal(15,6)")]
		public decimal  TotalEarnings
		{
			get 
			{
                return (decimal)Shell.GetPropertyValue("TotalEarnings", typeof(decimal));
			}
			internal set 
			{
                Shell.SetPropertyValue("TotalEarnings", value);
			}
		}

		[Field(DBDataType = "decimal(15,6)")]
		public decimal  TotalDeductions
		{
			get 
			{
                return (decimal)Shell.GetPropertyValue("TotalDeductions", typeof(decimal));
			}
			internal set 
			{
                Shell.SetPropertyValue("TotalDeductions", value);
			}
		}

		[Field(DBDataType = "decimal(15,6)")]
		public decimal  TotalTax
		{
			get 
			{
                return (decimal)Shell.GetPropertyValue("TotalTax", typeof(decimal));
			}
			internal set 
			{
                Shell.SetPropertyValue("TotalTax", value);
			}
		}

		[Field(DBDataType = "decimal(15,6)")]
		public decimal  TotalExpense
		{
			get 
			{
                return (decimal)Shell.GetPropertyValue("TotalExpense", typeof(decimal));
			}
			internal set 
			{
                Shell.SetPropertyValue("TotalExpense", value);
			}
		}

		[Field(DBDataType = "decimal(15,6)")]
		public decimal  TotalEmployerDeductions
		{
			get 
			{
                return (decimal)Shell.GetPropertyValue("TotalEmployerDeductions", typeof(decimal));
			}
			internal set 
			{
                Shell.SetPropertyValue("TotalEmployerDeductions", value);
			}
		}

		public IPrirorioGLTransLine GLNetPay
		{
			get 
			{
			    // The GL line is found through the factory's view for PrirorioGLTransLine using
			    // the stored GLNetPayID, not through this line's GLTransactions child view.
			    IPrirorioGLTransView glTransView = (IPrirorioGLTransView)EntityFactory.GetTypeView(typeof(PrirorioGLTransLine));
				return glTransView.GetGLTransLine(this.GLNetPayID);
			}
			internal set
			{
				// The line is kept as the entity, so GLNetPayID reads back its key once it is saved.
				Shell.SetPropertyValue("GLNetPayID", value);
			}
		}

            [Field]
		internal int GLNetPayID
		{
			// Shares the GLNetPayID column with the GLNetPay setter.
			get{return (int)Shell.GetPropertyValue("GLNetPayID", typeof(int));}
                    set{Shell.SetPropertyValue("GLNetPayID",value);}
		}

		#endregion public methods
            
            #region overrides
            // Reading each property creates its view if needed, so after the base views the list
            // holds all nine child views, in the same order as GetChildTypes adds their entity
            // types.
            public override System.Collections.Generic.IList<Microsoft.BusinessSolutions.SmallBusinessAccounting.IExternalChildViewV2> GetChildViews()
        {
            System.Collections.Generic.IList<Microsoft.BusinessSolutions.SmallBusinessAccounting.IExternalChildViewV2> returnValue =
                base.GetChildViews();

            returnValue.Add(this.Deductions);
            returnValue.Add(this.Earnings);
            returnValue.Add(this.Taxes);
            returnValue.Add(this.ReportableEarnings);
            returnValue.Add(this.Gross);
            returnValue.Add(this.TaxableEarnings);
            returnValue.Add(this.PreTaxDeductions);
            returnValue.Add(this.Disbursements);
            returnValue.Add(this.GLTransactions);

            return returnValue;
        }

        // Adds the nine child entity types in the same order as GetChildViews adds their views; a
        // new child collection needs an entry in both methods.
        public override System.Collections.Generic.IList<System.Type> GetChildTypes()
        {
            System.Collections.Generic.IList<System.Type> childEntityTypes = base.GetChildTypes();

            childEntityTypes.Add(typeof(PrirorioPayrunDeductionLine));
            childEntityTypes.Add(typeof(PrirorioPayrunEarningLine));
            childEntityTypes.Add(typeof(PrirorioPayrunTaxLine));
            childEntityTypes.Add(typeof(PrirorioPayrunReportableEarningLine));
            childEntityTypes.Add(typeof(PrirorioPayrunGrossLine));
            childEntityTypes.Add(typeof(PrirorioPayrunTaxableEarningLine));
            childEntityTypes.Add(typeof(PrirorioPayrunPreTaxDeductionLine));
            childEntityTypes.Add(typeof(PrirorioPayrunDisbursementLine));
            childEntityTypes.Add(typeof(PrirorioGLTransLine));
            return childEntityTypes;
        }
        #endregion overrides

        #region Child Collections

        #region Deductions
        // Reading this for the first time creates the deduction view through the shell; later
        // reads return the cached instance.
        public IPrirorioPayrunDeductionView Deductions
        {
            get
            {
                if (this._deductions == null)
                {
                    this._deductions = (IPrirorioPayrunDeductionView)this.Shell.CreateChildView(typeof(PrirorioPayrunDeductionView));
                }
                return this._deductions;
            }
        }
        #endregion Deductions
        #region Earnings
        // Created lazily like the other collections; the view type passed to CreateChildView is
        // PrirorioPayrunEarningsView.
        public IPrirorioPayrunEarningView Earnings
        {
            get
            {
                if (this._earnings == null)
                {
                    this._earnings = (IPrirorioPayrunEarningView)this.Shell.CreateChildView(typeof(PrirorioPayrunEarningsView));
                }
                return this._earnings;
            }
        }
        #endregion Earnings
        #region Taxes
        // The first read creates the tax view through the shell and caches it in _taxes.
        public IPrirorioPayrunTaxView Taxes
        {
            get
            {
                if (this._taxes == null)
                {
                    this._taxes = (IPrirorioPayrunTaxView)this.Shell.CreateChildView(typeof(PrirorioPayrunTaxView));
                }
                return this._taxes;
            }
        }
        #endregion Taxes

        #region Disbursements
        // The disbursement view is created on first read and kept for later reads.
        public IPrirorioPayrunDisbursementView Disbursements
        {
            get
            {
                if (this._disbursements == null)
                {
                    this._disbursements = (IPrirorioPayrunDisbursementView)this.Shell.CreateChildView(typeof(PrirorioPayrunDisbursementView));
                }
                return this._disbursements;
            }
        }
        #endregion Disbursements

        #region Reportable Earnings
        // The first read creates the reportable earnings view through the shell and caches it.
        public IPrirorioPayrunReportableEarningView ReportableEarnings
        {
            get
            {
                if (this._reportableEarnings == null)
                {
                    this._reportableEarnings = (IPrirorioPayrunReportableEarningView)this.Shell.CreateChildView(typeof(PrirorioPayrunReportableEarningView));
                }
                return this._reportableEarnings;
            }
        }
        #endregion Reportable Earnings

        #region Gross
        // This view is a PrirorioPayrunGrossView, whose Load casts its parent to this class before
        // adding gross lines.
        public IPrirorioPayrunGrossView Gross
        {
            get
            {
                if (this._gross == null)
                {
                    this._gross = (IPrirorioPayrunGrossView)this.Shell.CreateChildView(typeof(PrirorioPayrunGrossView));
                }
                return this._gross;
            }
        }
        #endregion Gross

        #region Taxable Earnings
        // The first read creates the taxable earnings view through the shell and caches it.
        public IPrirorioPayrunTaxableEarningView TaxableEarnings
        {
            get
            {
                if (this._taxableEarnings == null)
                {
                    this._taxableEarnings = (IPrirorioPayrunTaxableEarningView)this.Shell.CreateChildView(typeof(PrirorioPayrunTaxableEarningView));
                }
                return this._taxableEarnings;
            }
        }
        #endregion Taxable Earnings

        #region PreTax Deductions
        // The first read creates the pre-tax deduction view through the shell and caches it.
        public IPrirorioPayrunPreTaxDeductionView PreTaxDeductions
        {
            get
            {
                if (this._preTaxDeductions == null)
                {
                    this._preTaxDeductions = (IPrirorioPayrunPreTaxDeductionView)this.Shell.CreateChildView(typeof(PrirorioPayrunPreTaxDeductionView));
                }
                return this._preTaxDeductions;
            }
        }
        #endregion Pre-Tax Deductions

        #region GL Transactions
        // The GL lines here are this entity's own child view, apart from the factory-wide view
        // that GLNetPay searches.
        public IPrirorioGLTransView GLTransactions
        {
            get
            {
                if (this._gLTransactions == null)
                {
                    this._gLTransactions = (IPrirorioGLTransView)this.Shell.CreateChildView(typeof(PrirorioGLTransView));
                }
                return this._gLTransactions;
            }
        }
        #endregion GLTransactions
        #endregion Child Collections
    }
}
