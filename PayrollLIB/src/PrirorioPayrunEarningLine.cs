/*
 * Represents one earning line of a pay run as a child entity owned by a payrun summary line, with
 * its values stored in the Shell property bag. It owns a nested child view of PrirorioGLTransLine
 * postings, created lazily, and it reports that view and its type through GetChildViews and
 * GetChildTypes so the base entity framework handles them with the line. Pay run, employee, check
 * date, quarter and tax year are not stored here but read through the owning summary line.
 * Nullable columns are read as object and mapped to 0 or null.
 */
using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Windows.Forms;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Earning line of a pay run; owns its general-ledger postings as a child view of
    /// PrirorioGLTransLine entities.
    /// </summary>
    [Sql]
    [Entity(
        GenerateCreate = true, 
        GenerateUpdate = true, 
        GenerateDelete = true, 
        GenerateRetrieve = true,
        CreatePostSaveSproc = true,
        ViewType = typeof(PrirorioPayrunEarningsView),
        EnumTypes = new object[] { 10022 },
        IsDenormalized = false
        )]
    sealed class PrirorioPayrunEarningLine :
        PrirorioBaseChildEntity,
        IPrirorioPayrunEarningLine,
        IPrirorioPayrunLine
    {
        // Null until GLTransactions is first read; after that it holds the single child view for
        // this line's postings.
        protected IPrirorioGLTransView _gLTransactions;

        #region Constructors and initialization
        internal PrirorioPayrunEarningLine(IPrirorioBaseChildView childView) : base(childView)
        {
        }

        internal PrirorioPayrunEarningLine() : base()
        {
        }

        /// <summary>
        /// Returns a collection of external child views
        /// </summary>
        public override IList<IExternalChildViewV2> GetChildViews()
        {
            IList<IExternalChildViewV2> childViews;
            childViews = base.GetChildViews();
            // Reading GLTransactions here creates the child view if needed, so the returned list
            // always includes it.
            childViews.Add(this.GLTransactions);
            return childViews;
        }

        ///<summary> 
        ///Returns a collection of child types.
        ///</summary> 
        public override IList<System.Type> GetChildTypes()
        {
             IList<Type> childTypes;
             childTypes = base.GetChildTypes();
             // Must stay in step with GetChildViews, which adds the view holding these
             // PrirorioGLTransLine entities.
             childTypes.Add(typeof(PrirorioGLTransLine));
             return childTypes;
        }
        #endregion

        #region IPrirorioPayrunEarningLine members
        
        ///<summary> 
        ///Gets the pay run line id for this pay run line
        ///</summary> 
        public int PayrunLineID
        {
            get
            {
                // Read from the ExternalChildEntityID property, and there is no setter.
                return (int)this.Shell.GetPropertyValue("ExternalChildEntityID", typeof(int));
            }
        }

        [Field(DBDataType = "decimal(15,6)")]
        public decimal Amount
        {
            get
            {
                return (decimal)this.Shell.GetPropertyValue("Amount", typeof(decimal));
            }
            internal set
            {
                this.Shell.SetPropertyValue("Amount", value);
            }
        }

        [Field(DBDataType = "decimal(15,6)", IsNotNull = false)]
        public decimal YearToDateAmount
        {
            get
            {
                // Any value that is not a decimal, such as DBNull from a null column, reads as 0,
                // so an unset amount and a stored zero look alike.
                Object o = this.Shell.GetPropertyValue("YearToDateAmount", typeof(Object));
                if (o is decimal)
                {
                    return (decimal)o;
                }
                else
                {
                    return 0;
                }
            }
            internal set
            {
                this.Shell.SetPropertyValue("YearToDateAmount", value);
            }
        }

        [Field]
        public PrirorioPayrunLineType LineType
        {
            get
            {
                return (PrirorioPayrunLineType)this.Shell.GetPropertyValue("LineType", typeof(PrirorioPayrunLineType));
            }
            internal set
            {
                this.Shell.SetPropertyValue("LineType", value);
            }
        }

        [Field]
        public decimal LineHours
        {
            get
            {
                return (decimal)this.Shell.GetPropertyValue("LineHours", typeof(decimal));
            }
            internal set
            {
                this.Shell.SetPropertyValue("LineHours", value);
            }
        }

        ///<summary> 
        ///hours worked
        ///</summary> 
        public decimal Hours
        {
            get
            {
               return this.LineHours;
            }
            set
            {
               this.LineHours = value;
            }
        }
       

        public IPrirorioPayrun Payrun
        {
            get
            {
                return this.SummaryLine.Payrun;
            }
        }

        public IPrirorioEmployee Employee
        {
            get
            {
                return this.SummaryLine.Employee;
            }
        }

        public IPrirorioPayrunSummaryLine SummaryLine
        {
            get
            {
                // Every delegating property below goes through this cast, which throws
                // InvalidCastException if the owner is not a summary line.
                return (IPrirorioPayrunSummaryLine)this.ChildView.OwnerEntity;
            }
        }

        public SqlDateTime CheckDate
        {
            get
            {
                return this.SummaryLine.CheckDate;
            }
        }

        public int Quarter
        {
            get
            {
                return this.SummaryLine.Quarter;
            }
        }

        public int TaxYear
        {
            get
            {
                return this.SummaryLine.TaxYear;
            }
        }

        public IPrirorioGLTransView GLTransactions
        {
            get
            {
                if (this._gLTransactions == null)
                {
                    // Created through the Shell only once and then reused, so all callers share
                    // one view of the postings.
                    this._gLTransactions = (IPrirorioGLTransView)this.Shell.CreateChildView(typeof(PrirorioGLTransView));
                }
                return this._gLTransactions;
            }
        }

        [Field(IsNotNull = false, DBDataType = "Decimal(15,6)")]
        public decimal DisplayRate
        {
            get
            {
                Object o = this.Shell.GetPropertyValue("DisplayRate", typeof(Object));
                // Only DBNull maps to 0; every other value is cast straight to decimal.
                if (o is DBNull)
                {
                    return 0;
                }
                else
                {
                    return (decimal)o;
                }
            }
            internal set
            {
                this.Shell.SetPropertyValue("DisplayRate", value);
            }
        }

        [Field(IsNotNull=false)]
        public IPrirorioCompanyEarning CompanyEarning
        {
            get
            {
                // The stored id is resolved through the employee's company earnings on each read,
                // and a null column gives null.
                Object o = this.Shell.GetPropertyValue("CompanyEarningID", typeof(Object));
                if (o is int)
                {
                    return this.SummaryLine.Employee.Company.Earnings.GetCompanyEarning((int)o);
                }
                else
                {
                    return null;
                }
            }

            internal set
            {
                if (value == null)
                {
                    this.Shell.SetPropertyValue("CompanyEarningID", DBNull.Value);
                }
                else
                {
                    // Stores only the earning's primary key, and a null value writes DBNull so the
                    // getter returns null.
                    this.Shell.SetPropertyValue("CompanyEarningID", value.PrimaryKey());
                }
            }
        }

        string IPrirorioPayrunEarningLine.Category
        {
            get
            {
                // Requires CompanyEarningID to be set: when it is null, CompanyEarning returns
                // null and this read throws NullReferenceException.
                return this.CompanyEarning.Category;
            }
        }
        #endregion
    }
}
