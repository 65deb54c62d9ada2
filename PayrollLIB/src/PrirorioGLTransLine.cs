/*
 * Represents one general-ledger posting produced by payroll, stored as a child entity whose
 * Account, Credit, Debit and LineType values live in the Shell property bag under those names. The
 * owning entity is either a payrun summary line or a payrun line, and Payrun walks up through
 * whichever one owns it. FinancialAccount turns the stored Account key into the host's account
 * object on each read.
 */
using System.Data.SqlTypes;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Represents a single GL Transaction line that comes out of payroll.
    /// This entity exists only for the purpose of passing information
    /// to the host. It should not be updated or spawned from a
    /// GLTransView.
    /// </summary>
    [Sql]
    [Entity(
        GenerateCreate = true,
        GenerateUpdate = true,
        GenerateDelete = true,
        GenerateRetrieve = true,
        CreatePostSaveSproc = true,
        ViewType = typeof(PrirorioGLTransView),
        EnumTypes = new object[] { 10011 }
        )]
    class PrirorioGLTransLine :
        PrirorioBaseChildEntity,
        IGLTransDeductionLine,
        IGLTransEarningLine,
        IGLTransSummaryLine,
        IGLTransTaxLine,
        IPrirorioGLTransLine,
        IPrirorioPayrunAccount
    {
        internal PrirorioGLTransLine(IPrirorioBaseChildView childView)
            : base(childView)
        {
        }

        internal PrirorioGLTransLine()
            : base()
        {
        }

        #region Public interface implementation

        // Uses as, so this returns null when the owner is not a summary line; Payrun relies on
        // that null to choose the other path.
        public IPrirorioPayrunSummaryLine PayrunSummary
        {
            get
            {
                return this.ChildView.OwnerEntity as IPrirorioPayrunSummaryLine;
            }
        }

        public IPrirorioPayrunLine PayrunLine
        {
            get
            {
                // A direct cast, so an owner that is not a payrun line throws InvalidCastException
                // instead of yielding null.
                return (IPrirorioPayrunLine)this.ChildView.OwnerEntity;
            }
        }

        public IPrirorioPayrun Payrun
        {
            get
            {
                if (this.PayrunSummary != null)
                {
                    return this.PayrunSummary.Payrun;
                }
                else
                {
                    return this.PayrunLine.Payrun;
                }
            }
        }

        [Field()]
        public int Account
        {
            get
            {
                return (int)this.Shell.GetPropertyValue("Account", typeof(int));
            }
            internal set
            {
                this.Shell.SetPropertyValue("Account", value);
            }
        }

        // Stored as decimal(15,6): six places after the point and at most nine before it.
        [Field(DBDataType = "decimal(15,6)")]
        public decimal Credit
        {
            get
            {
                return (decimal)this.Shell.GetPropertyValue("Credit", typeof(decimal));
            }
            internal set
            {
                this.Shell.SetPropertyValue("Credit", value);
            }
        }

        [Field(DBDataType = "decimal(15,6)")]
        public decimal Debit
        {
            get
            {
                return (decimal)this.Shell.GetPropertyValue("Debit", typeof(decimal));
            }
            internal set
            {
                this.Shell.SetPropertyValue("Debit", value);
            }
        }

        public PrirorioGLLineType LineType
        {
            get
            {
                return (PrirorioGLLineType)this.Shell.GetPropertyValue("LineType", typeof(PrirorioGLLineType));
            }
            internal set
            {
                this.Shell.SetPropertyValue("LineType", value);
            }
        }

        public IFinancialAccount FinancialAccount
        {
            get 
            {
                // Looked up by primary key through the host's financial accounts on every access;
                // nothing is cached, so a changed Account shows up at once.
                return (IFinancialAccount)this.SmallBusinessInstance.FinancialAccounts.GetByPrimaryKey(this.Account);
            }
        }
        #endregion
    }
}
