/*
 * Represents a reportable earning line owned by a payrun summary line, exposed through both the
 * reportable-earning and taxability-line interfaces. Amount, line type and reportability type are
 * plain Shell values. Jurisdiction, tax type and earnings taxability are stored as nullable
 * integer ids and resolved through PayrollInstance lookups on each read, and their setters store
 * the primary key or DBNull. CheckDate is optional on the line and falls back to the owning
 * summary line's check date when unset.
 */
using System;
using System.Data.SqlTypes;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Windows.Forms;

namespace Prirorio.Sdk
{
    /// <summary>
    /// This class represents the Payrun Reportable Earning Line data contained in SBA&lt;trade&gt;. This
    /// class will derive from the PrirorioBaseEntity class in order to give
    /// SBA&lt;trade&gt; proper information on this external entity that SBA&lt;trade&gt;
    /// will know nothing about.
    /// 
    /// The IPrirorioPayrunReportableEarningLine interface exposes the external/proprietary
    /// methods of this entity. There should be no SBA&lt;trade&gt; interfaces on this
    /// entity.
    /// </summary>
    [Sql]
    [Entity(
        GenerateCreate = true,
        GenerateUpdate = true,
        GenerateDelete = true,
        GenerateRetrieve = true,
        CreatePostSaveSproc = true,
        ViewType = typeof(PrirorioPayrunReportableEarningView),
        EnumTypes = new object[] { 10023 },
        IsDenormalized = false
        )]
    sealed class PrirorioPayrunReportableEarningLine :
        PrirorioBaseChildEntity,
        IPrirorioPayrunReportableEarningLine,
        IPrirorioPayrunTaxabilityLine
    {
        internal PrirorioPayrunReportableEarningLine(IPrirorioBaseChildView childView)
            : base(childView)
        {
        }

        internal PrirorioPayrunReportableEarningLine()
            : base()
        {
        }

        #region IPrirorioPayrunReportableEarningLine interface implementation

        public IPrirorioPayrunSummaryLine SummaryLine
        {
            get
            {
                // Direct cast of the owner. Payrun, Employee and the CheckDate fallback all depend
                // on it and throw InvalidCastException if the owner is another kind of entity.
                return (IPrirorioPayrunSummaryLine)this.ChildView.OwnerEntity;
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

        [Field(IsNotNull = false)]
        public SqlDateTime CheckDate
        {
            get
            {
                // A null stored date is not returned as null; the summary line's check date is
                // returned instead, so callers cannot tell a line's own date from an inherited
                // one.
                SqlDateTime checkDate = (SqlDateTime)this.Shell.GetPropertyValue("CheckDate", typeof(SqlDateTime));
                if (checkDate.IsNull || checkDate == SqlDateTime.Null)
                {
                    return this.SummaryLine.CheckDate;
                }
                return checkDate;
            }
            internal set
            {
                // Writing a null SqlDateTime stores DBNull, which switches the getter back to the
                // summary line's date.
                if (value.IsNull)
                {
                    this.Shell.SetPropertyValue("CheckDate", DBNull.Value);
                }
                else
                {
                    this.Shell.SetPropertyValue("CheckDate", value);
                }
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

        public int PayrunTaxabilityLineID
        {
            get
            {
                // Read from the ExternalChildEntityID property, the same one the earning line
                // exposes as PayrunLineID, and there is no setter.
                return (int)this.Shell.GetPropertyValue("ExternalChildEntityID", typeof(int));
            }
        }

        [Field(IsNotNull = false)]
        public IPrirorioJurisdiction Jurisdiction
        {
            get
            {
                // Read as object because the column may be null; only an int is resolved.
                object jurisdictionID = this.Shell.GetPropertyValue("JurisdictionID", typeof(object));
                return jurisdictionID is int ? this.PayrollInstance.Jurisdictions.GetJurisdiction((int)jurisdictionID) : null;
            }
            internal set
            {
                if (value == null)
                {
                    // Clearing the jurisdiction writes DBNull, which the getter reads back as
                    // null.
                    this.Shell.SetPropertyValue("JurisdictionID", DBNull.Value);
                }
                else
                {
                    this.Shell.SetPropertyValue("JurisdictionID", value.PrimaryKey());
                }
            }
        }

        [Field]
        public PrirorioPayrunTaxabilityLineType LineType
        {
            get
            {
                return (PrirorioPayrunTaxabilityLineType)this.Shell.GetPropertyValue("LineType", typeof(PrirorioPayrunTaxabilityLineType));
            }
            internal set
            {
                this.Shell.SetPropertyValue("LineType", value);
            }
        }

        [Field(IsNotNull = false)]
        public IPrirorioTaxType TaxType
        {
            get
            {
                object taxTypeID = this.Shell.GetPropertyValue("TaxTypeID", typeof(object));
                // Same pattern as Jurisdiction: only an int id is looked up, here through
                // PayrollInstance.TaxTypes, and anything else gives null.
                return taxTypeID is int ? this.PayrollInstance.TaxTypes.GetTaxType((int)taxTypeID) : null;
            }
            internal set
            {
                if (value == null)
                {
                    this.Shell.SetPropertyValue("TaxTypeID", DBNull.Value);
                }
                else
                {
                    this.Shell.SetPropertyValue("TaxTypeID", value.PrimaryKey());
                }
            }
        }

        [Field(IsNotNull = false)]
        public IPrirorioEarningsTaxability EarningsTaxability
        {
            get
            {
                object earningsTaxabilityID = this.Shell.GetPropertyValue("EarningsTaxabilityID", typeof(object));
                // Resolved through PayrollInstance.EarningTaxabilities each time, and a null
                // column gives null rather than an exception.
                return earningsTaxabilityID is int ? this.PayrollInstance.EarningTaxabilities.GetEarningTaxability((int)earningsTaxabilityID) : null;
            }
            internal set
            {
                if (value == null)
                {
                    this.Shell.SetPropertyValue("EarningsTaxabilityID", DBNull.Value);
                }
                else
                {
                    this.Shell.SetPropertyValue("EarningsTaxabilityID", value.PrimaryKey());
                }
            }
        }

        [Field(IsNotNull = false)]
        public PrirorioEarningsReportabilityType EarningsReportabilityType
        {
            get
            {
                // Unlike the id-backed properties, there is no null check here: the Shell value is
                // cast straight to the enum although the field is marked IsNotNull = false.
                return (PrirorioEarningsReportabilityType)this.Shell.GetPropertyValue("EarningsReportabilityType", typeof(PrirorioEarningsReportabilityType));
            }

            internal set
            {
                this.Shell.SetPropertyValue("EarningsReportabilityType", value);
            }
        }

        #endregion
    }
}
