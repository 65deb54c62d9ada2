/*
 * Holds one employee's tax settings for one jurisdiction over a validity window, as a child entity
 * of the employee. Each property reads and writes a named column through Shell, and the nullable
 * ones turn a database null into a default on read: zero for counts and amounts, SqlDateTime.Null
 * for an open end date. FilingStatus and Jurisdiction store only integer keys and resolve them to
 * objects on read. FilingStatus is resolved through the jurisdiction that JurisdictionID names, so
 * that key must be set for a filing status to resolve. Setters are internal, so callers outside
 * the assembly can only read.
 */
using System;
using System.Data.SqlTypes;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    [Sql]
	[Entity(GenerateCreate=true, GenerateDelete=true, GenerateRetrieve=true, GenerateUpdate=true, CreatePostSaveSproc=true, EnumTypes=new object[] {typeof(PrirorioJurisdictionResidency)}, ViewType=typeof(PrirorioEmployeeJurisdictionView))]
	internal sealed class PrirorioEmployeeJurisdiction : PrirorioBaseChildEntity, IPrirorioEmployeeJurisdiction, IPrirorioDateEffectiveEntity
	{
        // Binds the entity to the child view that holds its row; Employee below reads its owner
        // through that view.
        internal PrirorioEmployeeJurisdiction(IPrirorioBaseChildView childView)
            : base(childView)
		{
		}

        internal PrirorioEmployeeJurisdiction() { }

        public int EmployeeJurisdictionID
        {
            get
            {
                // Read-only; the value comes from the ExternalChildEntityID column, not from a
                // column of its own name.
                return (int)this.Shell.GetPropertyValue("ExternalChildEntityID", typeof(int));
            }
        }

		[Field]
		public bool SUIState
		{
			get
			{
				return (bool)this.Shell.GetPropertyValue("SUIState", typeof(bool));
			}
			internal set
			{
				this.Shell.SetPropertyValue("SUIState", value);
			}
	        }

		[Field]
		public bool SDIState
		{
			get
			{
				return (bool)this.Shell.GetPropertyValue("SDIState", typeof(bool));
			}
			internal set
			{
				this.Shell.SetPropertyValue("SDIState", value);
			}
	        }

		// A stored value that is not a PrirorioJurisdictionResidency, including a null, reads as
		// enum value 0.
		[Field(IsNotNull=false)]
		public PrirorioJurisdictionResidency Residency
		{
			get
			{
				object result = this.Shell.GetPropertyValue("Residency", typeof(object));
				if (result is PrirorioJurisdictionResidency)
				{
					return (PrirorioJurisdictionResidency)result;
				}
				return PrirorioJurisdictionResidency.None;
			}
			internal set
			{
				this.Shell.SetPropertyValue("Residency", value);
			}
		}

		[Field(IsNotNull=false)]
		public int TotalAllowances
		{
			get
			{
				object result = this.Shell.GetPropertyValue("TotalAllowances", typeof(object));
				// A database null reads as zero allowances; any other stored value must be a boxed
				// int or the cast below throws.
				if (result is DBNull)
				{
					return 0;
				}

				return (int)result;
			}
			internal set
			{
				this.Shell.SetPropertyValue("TotalAllowances", value);
			}
		}

		/// <summary>
		/// Total additional amount tax is to be witheld for in a specific jurisdiction.
		/// </summary>
		[Field(DBDataType="decimal(15, 6)", IsNotNull=false)]
		public decimal AdditionalWitheldAmount
		{
			get
			{
				object result = this.Shell.GetPropertyValue("AdditionalWitheldAmount", typeof(object));
				// A database null reads as 0.0; a stored value must already be a boxed decimal for
				// the cast to succeed.
				if (result is DBNull)
				{
					return 0.0M;
				}

				return (decimal)result;
			}
			internal set
			{
				this.Shell.SetPropertyValue("AdditionalWitheldAmount", value);
			}
		}

        [Field(DBDataType = "decimal(15, 6)", IsNotNull = false)]
        public decimal PersonalExemptAmount
        {
            get
            {
                object result = this.Shell.GetPropertyValue("PersonalExemptAmount", typeof(object));
                if (result is DBNull)
                {
                    return 0.0M;
                }

                return (decimal)result;
            }
            internal set
            {
                this.Shell.SetPropertyValue("PersonalExemptAmount", value);
            }
        }

		/// <summary>
		/// Filing status per a specific jurisdiction
		/// </summary>
		[Field(IsNotNull=false)]
		public IPrirorioJurisdictionFilingStatus FilingStatus
		{
			get
			{
				object result = this.Shell.GetPropertyValue("FilingStatusID", typeof(object));
				// Only a boxed int counts as a key, so the DBNull written by the setter for a null
				// status makes this return null. The lookup uses whichever jurisdiction
				// JurisdictionID currently names.
				if (result is int)
				{
					int filingStatusID = (int)result;
					return Jurisdiction.FilingStatuses.GetJurisdictionFilingStatus(filingStatusID);
				}

				return null;
			}
			internal set
			{
				// A null status is stored as DBNull rather than a key, which the getter turns back
				// into null.
				if (value == null)
				{
					this.Shell.SetPropertyValue("FilingStatusID", DBNull.Value);
				}
				else
				{
					this.Shell.SetPropertyValue("FilingStatusID", value.PrimaryKey());
				}
			}
		}

        [Field]
		public IPrirorioJurisdiction Jurisdiction
		{
			get
			{
				// The jurisdiction object is looked up in the payroll instance's list on every
				// read rather than held on the entity.
				int jurisdictionID = (int)this.Shell.GetPropertyValue("JurisdictionID", typeof(int));
				return this.PayrollInstance.Jurisdictions.GetJurisdiction(jurisdictionID);
			}
			internal set
			{
				this.Shell.SetPropertyValue("JurisdictionID", value.PrimaryKey());
			}
		}
		

	        #region IDateEffectiveEntity Members

        public IPrirorioEmployee Employee
        {
            get
            {
                // The employee is not stored on this row; it is the owner entity of the child
                // view, cast to IPrirorioEmployee.
                return (IPrirorioEmployee)this.ChildView.OwnerEntity;
            }
        }

		[Field]
		public SqlDateTime ValidFrom
		{
			get
			{
				return (SqlDateTime)this.Shell.GetPropertyValue("ValidFrom", typeof(SqlDateTime));
			}
			internal set
			{
				this.Shell.SetPropertyValue("ValidFrom", value);
			}
        }

        [Field(IsNotNull = false)]
        public SqlDateTime ValidTo
        {
            get
            {
                object result = this.Shell.GetPropertyValue("ValidTo", typeof(object));
                // A database null means no end date, and SqlDateTime.Null keeps it apart from any
                // real date, matching the ValidTo Is Null test in Utility's date-effective
                // filters.
                if (result is DBNull)
                {
                    return SqlDateTime.Null;
                }
                return (SqlDateTime)result;
            }
            internal set
            {
                this.Shell.SetPropertyValue("ValidTo", value);
            }
        }
        #endregion
	}
}
