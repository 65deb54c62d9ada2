namespace Prirorio.Sdk
{
	using System;
	using System.Data.SqlTypes;
	using Microsoft.BusinessSolutions.SmallBusinessAccounting;
	using Prirorio.Office.SmallBusinessAccounting;

	/// <remarks>
	/// SBA uses two value types to represent dates: DateTime and SqlDateTime.
	/// While SqlDateTime is never used internally by SBA, it is required that
	/// the SBAPI have the SqlDateTime type when all Null values are also taken
	/// into consideration with dates (i.e. there is not DateTime.Null member).
	///
	/// Note that these type conversions do not have to happen for the datetime db fields.
	/// </remarks>
	[Sql]
	[Entity(
		GenerateCreate=true,
		GenerateUpdate=true,
		GenerateDelete=true,
		GenerateRetrieve=true,
		CreatePostSaveSproc=true,
		EnumTypes=new Object[]{typeof(PrirorioPayrunTaxabilityLineType)},
		ViewType=typeof(PrirorioPayrunGrossView),
		IsDenormalized=false
	)]
	internal sealed class PrirorioPayrunGrossLine
		: PrirorioBaseChildEntity, IPrirorioPayrunTaxabilityLine, IPrirorioPayrunGrossLine
	{
		//Constructor(s)
		internal PrirorioPayrunGrossLine(IPrirorioBaseChildView childView)
			: base(childView)
		{ 
			// Empty on purpose.
		}

		/// <summary>
		/// Protect the default constructor.
		/// </summary>
		internal PrirorioPayrunGrossLine()
			: base()
		{
			// Empty on purpose.
		}

		#region Public properties

		/// <summary>
		/// Returns the parent of this line.
		/// </summary>
		public IPrirorioPayrunSummaryLine SummaryLine
		{
			get
			{
				return (IPrirorioPayrunSummaryLine)this.ChildView.OwnerEntity;
			}
		}

		#endregion Public properties

		#region Internal properties

		// Stored with six decimal places, so amounts with more precision lose the extra digits
		// when saved.
		[Field(DBDataType="decimal(15,6)")]
		public decimal Amount
		{
			get { return (decimal)base.Shell.GetPropertyValue("Amount",typeof(decimal)); }
			internal set { base.Shell.SetPropertyValue("Amount",value); }
		}

		[Field(IsNotNull=false)]
		public SqlDateTime CheckDate
		{
			get 
			{
				// A null line date falls back to the owning summary line's check date, so callers
				// always see a date when the summary has one.
				SqlDateTime value = (SqlDateTime)base.Shell.GetPropertyValue("CheckDate", typeof(SqlDateTime));
				if (value.IsNull || value == SqlDateTime.Null)
				{
					return this.SummaryLine.CheckDate;
				}
				else
				{
					return value;
				}
			}
			internal set 
			{				
				// The setter writes the CheckDate column that the getter reads; a null date is
				// written as DBNull.
				if (value.IsNull)
				{
					base.Shell.SetPropertyValue("CheckDate", System.DBNull.Value);
				}
				else
				{
					base.Shell.SetPropertyValue("CheckDate", value);
				}
				
			}
		}

		/// <summary>
		/// Returns the Payrun.
		/// </summary>
		public IPrirorioPayrun Payrun
		{
			get
			{
				return this.SummaryLine.Payrun;
			}
		}

		/// <summary>
		/// Returns the employee.
		/// </summary>
		public IPrirorioEmployee Employee
		{
			get
			{
				return this.SummaryLine.Employee;
			}
		}


		#endregion Internal properties

		#region	IPrirorioPayrunTaxabilityLine Members

		/// <summary>
		/// Returns the ID of the payrun taxability line entity.
		/// </summary>
		public int PayrunTaxabilityLineID
		{
			get { return (int) base.Shell.GetPropertyValue("ExternalChildEntityID", typeof(int));}			
		}

		/// <summary>
		/// Returns the jurisdiction.
		/// </summary>
		[Field(IsNotNull=false)]
		public IPrirorioJurisdiction Jurisdiction
		{
			get 
			{ 
				// The shell value is read as an object and returned only when it is a
				// PrirorioJurisdiction; DBNull or any other value reads back as null.
				Object obj = base.Shell.GetPropertyValue("JurisdictionID",typeof(Object));
				if(obj is PrirorioJurisdiction)
					return (PrirorioJurisdiction) obj;
				else
					return null;
			}
			internal set 
			{
				// A null jurisdiction is stored as DBNull so the nullable column is written as
				// empty.
				if(value == null)
					base.Shell.SetPropertyValue("JurisdictionID",System.DBNull.Value);
				else
					base.Shell.SetPropertyValue("JurisdictionID",value);
			}
		}

		/// <summary>
		/// Returns the type of gross line.
		/// </summary>
		[Field]
		public PrirorioPayrunTaxabilityLineType LineType
		{
			get { return (PrirorioPayrunTaxabilityLineType) base.Shell.GetPropertyValue("LineType",typeof(PrirorioPayrunTaxabilityLineType));}
			internal set { base.Shell.SetPropertyValue("LineType",value);}
		}

		#endregion IPrirorioPayrunTaxabilityLine Members
	}
}
