/*
 * Holds two types. The first is a view that builds a payrun summary line's taxable earning lines
 * from synchronization data, and the second is the pre-tax deduction line entity. In Load, each
 * TaxableEarning becomes a line whose earnings taxability, jurisdiction and tax type are looked up
 * by code in the payroll instance's reference views. The pre-tax deduction line stores its values
 * in the Shell property bag. It takes its payrun, employee and fallback check date from the owning
 * summary line. Its optional references are stored as DBNull when null and read back as null or
 * None.
 */
using System;
using System.Data;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk.Data.Payrun;
using Prirorio.Sdk.Data;

namespace Prirorio.Sdk
{
	// View
	[SqlAttribute]
	internal sealed class PrirorioPayrunTaxableEarningView : PrirorioBaseChildView, IPrirorioPayrunTaxableEarningView
	{
		internal PrirorioPayrunTaxableEarningView() : base()
		{
		}

		/// <summary>
		/// With only an owner given, new children default to PrirorioPayrunTaxableEarningLine.
		/// </summary>
		internal PrirorioPayrunTaxableEarningView(IPrirorioBaseEntity ownerEntity) : base(ownerEntity, typeof(PrirorioPayrunTaxableEarningLine))
		{
		}

		internal PrirorioPayrunTaxableEarningView(IPrirorioBaseEntity ownerEntity, Type childEntityType) : base(ownerEntity, childEntityType)
		{
		}

		public IPrirorioPayrunTaxableEarningLine GetPayrunTaxableEarningLine(System.Data.DataRow row)
		{
			// The "as" cast yields null when the row maps to some other entity type.
			return GetByDataRow(row) as IPrirorioPayrunTaxableEarningLine;
		}

		public IPrirorioPayrunTaxableEarningLine GetPayrunTaxableEarningLine(int primaryKey)
		{
			// Unlike the row overload, this is a direct cast: a non-matching entity throws
			// InvalidCastException, while a null result passes through as null.
			return (IPrirorioPayrunTaxableEarningLine)GetByPrimaryKey(primaryKey);
		}

		public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory,  IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent) {
			// The casts throw InvalidCastException if the synchronization data or payroll instance
			// has the wrong runtime type; null data still reaches the early return.
			Load((PayrunTaxabilityLines)data,factory,(PayrollInstanceInternal)payrollInstance,parent);
		}

		private void Load(PayrunTaxabilityLines data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent)
		{
			// Returning here on null data skips the parent cast below, so a wrong parent goes
			// unnoticed when there is no data.
			if (data == null)
				return;	

			// The cast throws InvalidCastException if the parent is not a
			// PrirorioPayrunSummaryLine, even when the list is empty.
			PrirorioPayrunSummaryLine summaryLine = (PrirorioPayrunSummaryLine) parent;

			if (data.TaxableEarningsList != null)
			{
				foreach (TaxableEarning item in data.TaxableEarningsList)
				{
					PrirorioPayrunTaxableEarningLine taxableEarningLine =
							(PrirorioPayrunTaxableEarningLine) this.CreateChildEntity();

					// The line's amount is the wages subject to tax, not the earning total.
					taxableEarningLine.Amount = item.WagesSubjectTo;
					// Each code is resolved through the matching reference view, cast to its
					// concrete type, so every view must be of the expected class.
					taxableEarningLine.EarningsTaxability =
							((PrirorioEarningsTaxabilityView) payrollInstance.EarningTaxabilities).GetEarningTaxability(item.EarnTaxabCode);
					taxableEarningLine.Jurisdiction =
							((PrirorioJurisdictionView) payrollInstance.Jurisdictions).GetJurisdiction(item.JurisCode);

					// Every line built from this list is fixed as TaxableEarning, whatever the
					// source item holds.
					taxableEarningLine.LineType = PrirorioPayrunTaxabilityLineType.TaxableEarning;

					taxableEarningLine.TaxType = ((PrirorioTaxTypeView) payrollInstance.TaxTypes).GetTaxType(item.TaxTypeCode);
				}
			}
		}
	}

    /// <summary>
    /// A pre-tax deduction line is a child of a payrun summary line, with generated create,
    /// retrieve, update and delete, a post-save procedure, and PrirorioPayrunPreTaxDeductionView as
    /// its view.
    /// </summary>
    [SqlAttribute]
    [EntityAttribute(GenerateCreate=true, GenerateUpdate=true, GenerateDelete=true,
        GenerateRetrieve=true, ViewType = typeof(PrirorioPayrunPreTaxDeductionView),
        IsDenormalized=false, CreatePostSaveSproc=true, EnumTypes=new object[]{10026})]
    internal sealed class PrirorioPayrunPreTaxDeductionLine : PrirorioBaseChildEntity, IPrirorioPayrunPreTaxDeductionLine
    {
        internal PrirorioPayrunPreTaxDeductionLine(IPrirorioBaseChildView childView) : base(childView)
        {
        }

        internal PrirorioPayrunPreTaxDeductionLine() : base()
        {
        }

        #region Fields

        public IPrirorioPayrunSummaryLine SummaryLine
        {
            // The owner entity is cast to IPrirorioPayrunSummaryLine, which Payrun, Employee and
            // the CheckDate fallback all rely on.
            get { return (IPrirorioPayrunSummaryLine) this.ChildView.OwnerEntity; }
        }

        [FieldAttribute(DBDataType="decimal(15,6)")]
        public decimal Amount
        {
            // Amount is a not-null column, so it is cast directly with no DBNull check.
            get { return (decimal) this.Shell.GetPropertyValue("Amount", typeof(decimal)); }
            internal set { this.Shell.SetPropertyValue("Amount", value); }
        }

        // This can be null, in that case return the value of the summary line.
        [FieldAttribute(IsNotNull = false)]
        public System.Data.SqlTypes.SqlDateTime CheckDate
        {
            get
            {
                System.Data.SqlTypes.SqlDateTime lineCheckDate = (System.Data.SqlTypes.SqlDateTime)
                    this.Shell.GetPropertyValue("CheckDate", typeof(System.Data.SqlTypes.SqlDateTime));

                if (lineCheckDate.IsNull || (lineCheckDate == System.Data.SqlTypes.SqlDateTime.Null))
                {
                    // When the line has no date of its own, the summary line's date is returned
                    // instead, so the line reports the payrun's date.
                    return this.SummaryLine.CheckDate;
                }

                return lineCheckDate;
            }
            internal set
            {
                // A null SqlDateTime is stored as DBNull.Value, the form the getter reads back as
                // a null date.
                if ((value.IsNull))
                {
                    this.Shell.SetPropertyValue("CheckDate", System.DBNull.Value);
                }
                else
                {
                    this.Shell.SetPropertyValue("CheckDate", value);
                }
            }
        }

        public IPrirorioPayrun Payrun
        {
            // Payrun and Employee are not stored on the line; each read goes through SummaryLine.
            get { return this.SummaryLine.Payrun; }
        }

        public IPrirorioEmployee Employee
        {
            get { return this.SummaryLine.Employee; }
        }

        public int PayrunTaxabilityLineID
        {
            // Read-only: the line's ID sits under the shared "ExternalChildEntityID" key and has
            // no setter here.
            get { return (int) this.Shell.GetPropertyValue("ExternalChildEntityID", typeof(int)); }
        }

        // Jurisdiction is optional, might be null.
        [FieldAttribute(IsNotNull = false)]
        public IPrirorioJurisdiction Jurisdiction
        {
            get
            {
                object jurisdiction = this.Shell.GetPropertyValue("JurisdictionID", typeof(object));

                // Anything other than a resolved PrirorioJurisdiction, including DBNull, reads as
                // null.
                if (jurisdiction is PrirorioJurisdiction)
                {
                    return (PrirorioJurisdiction) jurisdiction;
                }
                return null;
            }
            internal set
            {
                // Clearing the jurisdiction stores DBNull.Value, which the getter's type test then
                // reads back as null.
                if (value == null)
                {
                    this.Shell.SetPropertyValue("JurisdictionID", System.DBNull.Value);
                }
                else
                { 
                    this.Shell.SetPropertyValue("JurisdictionID", value);
                }
            }
        }

        [FieldAttribute]
        public PrirorioPayrunTaxabilityLineType LineType
        {
            get { return 
                      (PrirorioPayrunTaxabilityLineType) this.Shell.GetPropertyValue("LineType", typeof(PrirorioPayrunTaxabilityLineType)); }
            internal set { this.Shell.SetPropertyValue("LineType", value); }
        }

        // DeductionTaxability is optional, might be null.
        [FieldAttribute(IsNotNull = false)]
        public IPrirorioDeductionTaxability DeductionTaxability
        {
            get
            {
                object deductionTaxability =
                    this.Shell.GetPropertyValue("DeductionTaxabilityID", typeof(object));

                // Anything that is not a resolved PrirorioDeductionTaxability, including DBNull,
                // reads as null.
                if (deductionTaxability is PrirorioDeductionTaxability)
                {
                    return (PrirorioDeductionTaxability) deductionTaxability;
                }

                return null;
            }
            internal set
            {
                // Null is stored as DBNull.Value, matching the nullable column and the getter's
                // type test.
                if (value== null)
                {
                    this.Shell.SetPropertyValue("DeductionTaxabilityID", System.DBNull.Value);
                }
                else
                {
                    this.Shell.SetPropertyValue("DeductionTaxabilityID", value);
                }
            }
        }

        // Tax type is optional, needn't be set.
        [FieldAttribute(IsNotNull = false)]
        public IPrirorioTaxType TaxType
        {
            get
            {
                object taxType =
                    this.Shell.GetPropertyValue("TaxTypeID", typeof(object));

                // Anything that is not a resolved PrirorioTaxType, including DBNull, reads as
                // null.
                if (taxType is PrirorioTaxType)
                {
                    return (PrirorioTaxType) taxType;
                }

                return null;
            }
            internal set
            {
                // As with the other optional references, null becomes DBNull.Value so the getter
                // returns null afterwards.
                if (value == null)
                {
                    this.Shell.SetPropertyValue("TaxTypeID", System.DBNull.Value);
                }
                else
                { 
                    this.Shell.SetPropertyValue("TaxTypeID", value);
                }
            }
        }

        // DeductionTaxabilityType is optional, needn't be set.
        [FieldAttribute(IsNotNull = false)]
        public PrirorioDeductionTaxabilityType DeductionTaxabilityType
        {
            get
            {
                object deductionTaxabilityType =
                    this.Shell.GetPropertyValue("DeductionTaxabilityTypeID", typeof(object));

                // An empty or unrecognised stored value reads as None, never as null.
                if (deductionTaxabilityType is PrirorioDeductionTaxabilityType)
                {
                    return (PrirorioDeductionTaxabilityType) deductionTaxabilityType;
                }

                return PrirorioDeductionTaxabilityType.None;
            }
            internal set 
            { 
                // Unlike the reference fields, this setter has no null mapping and stores the enum
                // value as given, so None is written as a value rather than DBNull.
                this.Shell.SetPropertyValue("DeductionTaxabilityTypeID", value); 
            }
        }

        #endregion
    }
}
