/*
 * Models one employee deduction as a child entity whose properties read and write named values in
 * the Shell property bag, while the class and field attributes describe the generated persistence.
 * The owning employee comes from the child view's owner entity. Only an ID is stored for the
 * company deduction, which is resolved through that employee's company. The nullable decimal
 * columns read as 0 when the stored value is DBNull, and ValidTo reads as SqlDateTime.Null.
 */
using System;
using System.Data.SqlTypes;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	// Entity
	[SqlAttribute]
	[EntityAttribute(GenerateCreate=true , GenerateUpdate=true , GenerateDelete=true,
		GenerateRetrieve=true, CreatePostSaveSproc=true, EnumTypes=new object[]{10008}, ViewType= typeof(PrirorioEmployeeDeductionView))]
	internal sealed class PrirorioEmployeeDeduction : PrirorioBaseChildEntity, IPrirorioEmployeeDeduction, IPrirorioDateEffectiveEntity
	{
		internal PrirorioEmployeeDeduction(IPrirorioBaseChildView childView) : base(childView)
		{
		}

		internal PrirorioEmployeeDeduction() : base()
		{
		}

		#region Fields

		public IPrirorioEmployee Employee
		{
			// The owner entity is cast directly, so a view owned by anything other than an
			// IPrirorioEmployee throws InvalidCastException here.
			get { return (IPrirorioEmployee)this.ChildView.OwnerEntity; }
		}

		[FieldAttribute]
		public IPrirorioCompanyDeduction CompanyDeduction
		{
			get 
			{
				// Only the integer key is stored; the getter resolves it through
				// Employee.Company.Deductions on every read, so it depends on Employee being
				// resolvable.
				int companyDeductionId = (int) this.Shell.GetPropertyValue("CompanyDeductionID", typeof(int));
				return this.Employee.Company.Deductions.GetCompanyDeduction(companyDeductionId);
			}
			// Stores value.PrimaryKey() under "CompanyDeductionID", the same key the getter reads
			// back.
			internal set { this.Shell.SetPropertyValue("CompanyDeductionID", value.PrimaryKey()); }
		}

		public int EmployeeDeductionID
		{
			// The deduction's own ID is kept under the shared "ExternalChildEntityID" key.
			get { return (int) this.Shell.GetPropertyValue("ExternalChildEntityID", typeof(int)); }
			internal set { this.Shell.SetPropertyValue("ExternalChildEntityID", value); }
		}

		[FieldAttribute(DBDataType="decimal(15,6)", IsNotNull=false)]
		public decimal Employer401kMatch
		{
			get 
			{ 
				// Read as object so a DBNull from a nullable decimal(15,6) column can be detected
				// before casting; a missing value becomes 0, so callers cannot tell unset from
				// zero.
				object Employer401kMatch = this.Shell.GetPropertyValue("Employer401kMatch", typeof(object));
				if (Employer401kMatch is System.DBNull) {
					return 0;
				}

				return (decimal) Employer401kMatch;
			}
			internal set { this.Shell.SetPropertyValue("Employer401kMatch", value); }
		}

		[FieldAttribute(DBDataType="decimal(15,6)", IsNotNull=false)]
		public decimal Employee401kMatch
		{
			get 
			{ 
				object Employee401kMatch = this.Shell.GetPropertyValue("Employee401kMatch", typeof(object));
				if (Employee401kMatch is System.DBNull) {
					return 0;
				}

				return (decimal) Employee401kMatch;
			}
			internal set { this.Shell.SetPropertyValue("Employee401kMatch", value); }
		}

		[FieldAttribute(DBDataType="decimal(15,6)", IsNotNull=false)]
		public decimal DeductionLimit
		{
			get 
			{ 
				object DeductionLimit = this.Shell.GetPropertyValue("DeductionLimit", typeof(object));
				if (DeductionLimit is System.DBNull) {
					return 0;
				}

				return (decimal) DeductionLimit;
			}
			internal set { this.Shell.SetPropertyValue("DeductionLimit", value); }
		}

		[FieldAttribute(DBDataType="decimal(15,6)", IsNotNull=false)]
		public decimal Amount
		{
			get 
			{ 
				object Amount = this.Shell.GetPropertyValue("Amount", typeof(object));
				if (Amount is
System.DBNull) {
					return 0;
				}

				return (decimal) Amount;
			}
			internal set { this.Shell.SetPropertyValue("Amount", value); }
		}

		[FieldAttribute(DBDataType="decimal(15,6)", IsNotNull=false)]
		public decimal GoalAmount
		{
			get 
			{ 
				object GoalAmount = this.Shell.GetPropertyValue("GoalAmount", typeof(object));
				if (GoalAmount is
System.DBNull) {
					return 0;
				}

				return (decimal) GoalAmount;
			}
			internal set { this.Shell.SetPropertyValue("GoalAmount", value); }
		}

		[FieldAttribute]
		public bool GoalResetsAnnually
		{
			// Unlike the decimal fields there is no DBNull check, so a stored DBNull makes this
			// cast throw.
			get { return (bool) this.Shell.GetPropertyValue("GoalResetsAnnually", typeof(bool)); }
			internal set { this.Shell.SetPropertyValue("GoalResetsAnnually", value); }
		}

		[FieldAttribute]
		public System.Data.SqlTypes.SqlDateTime ValidFrom
		{
			// ValidFrom is cast directly with no DBNull handling, consistent with its field having
			// no IsNotNull=false.
			get { return (System.Data.SqlTypes.SqlDateTime) this.Shell.GetPropertyValue("ValidFrom", typeof(SqlDateTime)); }
			internal set { this.Shell.SetPropertyValue("ValidFrom", value); }
		}

		[FieldAttribute(IsNotNull=false)]
		public System.Data.SqlTypes.SqlDateTime ValidTo
		{
			get
			{
				// ValidTo is nullable; DBNull is turned into SqlDateTime.Null so callers test
				// IsNull instead of handling DBNull.
				object validTo = this.Shell.GetPropertyValue("ValidTo", typeof(SqlDateTime));
				
				if (validTo is System.DBNull)
				{
					return System.Data.SqlTypes.SqlDateTime.Null;
				}                
				return (System.Data.SqlTypes.SqlDateTime) validTo;
			}
			internal set { this.Shell.SetPropertyValue("ValidTo", value); }
		}
		#endregion
	}
}
