/*
 * Defines a payrun deduction line entity whose values are kept in a property shell, and the child
 * view that loads GL transaction lines under payrun lines. The deduction line reads its payrun,
 * employee, check date and tax period from its owning summary line. It creates its own GL
 * transaction view on first use and lists that view among its child views and types. The GL view's
 * Load copies one GLTran's amounts into a new line and tags it by the runtime type of the parent
 * entity.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk.Data;
using Prirorio.Sdk.Data.Payrun;

using Prirorio.Sdk.Synchronization;


namespace Prirorio.Sdk
{
	#region PayrunDeductionLine

	[Entity(GenerateCreate = true, GenerateUpdate = true, GenerateDelete = true, GenerateRetrieve = true, CreatePostSaveSproc = true, EnumTypes = new object[] { 10020 }, ViewType = typeof(PrirorioPayrunDeductionView), IsDenormalized = false)]
	[Sql]
	sealed class PrirorioPayrunDeductionLine : PrirorioBaseChildEntity, IPrirorioPayrunDeductionLine
	{
		// Cached GL transaction view; null until GLTransactions is first read, then reused.
		protected IPrirorioGLTransView _gLTransactions;


		internal PrirorioPayrunDeductionLine(IPrirorioBaseChildView childView) : base(childView)
		{
		}
		
		internal PrirorioPayrunDeductionLine()
		{
		}

		
		// Adds this line's GL transaction view to the base list; reading GLTransactions here
		// creates that view if it does not exist yet.
		public override IList<IExternalChildViewV2> GetChildViews()
		{
			IList<IExternalChildViewV2> childViews = base.GetChildViews();
			
			childViews.Add(this.GLTransactions);
	
			return childViews;
		}

		// Declares PrirorioGLTransLine as a child type alongside whatever the base class lists.
		public override IList<Type> GetChildTypes()
		{
			IList<Type> childTypes = base.GetChildTypes();
			
			childTypes.Add(typeof(PrirorioGLTransLine));
			
			return childTypes;
		}


		public Int32 PayrunLineID
		{
			// Read-only, taken from the shell's ExternalChildEntityID property.
			get { return (Int32)this.Shell.GetPropertyValue("ExternalChildEntityID", typeof(Int32)); }
		}

		[Field(DBDataType="decimal(15,6)")]
		public Decimal Amount
		{
			get { return (Decimal)this.Shell.GetPropertyValue("Amount", typeof(Decimal)); }
			internal set { this.Shell.SetPropertyValue("Amount", value); }
		}

		[Field(DBDataType="decimal(15,6)", IsNotNull=false)]
		public Decimal YearToDateAmount
		{
			get 
			{
				// Any stored value that is not a boxed Decimal reads as 0 instead of failing the
				// cast.
				object val = this.Shell.GetPropertyValue("YearToDateAmount", typeof(Object));

				if (val is Decimal)
				{
					return (Decimal)val;
				}
				else
				{
					return 0;
				}
			}
			internal set { this.Shell.SetPropertyValue("YearToDateAmount", value); }
		}


		[Field]
		public PrirorioPayrunLineType LineType
		{
			get { return (PrirorioPayrunLineType)this.Shell.GetPropertyValue("LineType", typeof(PrirorioPayrunLineType)); }
			internal set { this.Shell.SetPropertyValue("LineType", value); }
		}

		
		[Field(IsNotNull=false)]
		public Boolean EmployerPaid
		{
			get 
			{
				// Any stored value that is not a boxed Boolean reads as false.
				object val = this.Shell.GetPropertyValue("EmployerPaid", typeof(Object));

				if (val is Boolean)
				{
					return ((Boolean)val);
				}
				else
				{
					return false;
				}
			}
			internal set { this.Shell.SetPropertyValue("EmployerPaid", value); }
		}
		
		
		public IPrirorioPayrun Payrun
		{
			get { return this.SummaryLine.Payrun; }
		}

		public IPrirorioEmployee Employee
		{
			get { return this.SummaryLine.Employee; }
		}

		public IPrirorioPayrunSummaryLine SummaryLine
		{
			// The child view's owner is cast to a summary line, so this line must belong to a
			// summary line's view; Payrun, Employee, CheckDate, Quarter and TaxYear all read
			// through it.
			get { return (IPrirorioPayrunSummaryLine)this.ChildView.OwnerEntity; }
		}

		public SqlDateTime CheckDate
		{
			get { return this.SummaryLine.CheckDate; } 
		}

		public Int32 Quarter
		{
			get { return this.SummaryLine.Quarter; } 
		}

		public Int32 TaxYear
		{
			get { return this.SummaryLine.TaxYear; } 
		}

		public IPrirorioGLTransView GLTransactions
		{
			get
			{
				// Created through the shell on first access only; every later call returns the
				// same view instance.
				if (this._gLTransactions == null) 
				{
					this._gLTransactions = (IPrirorioGLTransView)this.Shell.CreateChildView(typeof(PrirorioGLTransView));
				}
				
				return this._gLTransactions;	
			}
		}


		[Field(IsNotNull=false)]
		public IPrirorioEmployeeDeduction EmployeeDeduction
		{
			get 
			{
				object val = this.Shell.GetPropertyValue("EmployeeDeductionID", typeof(Object));

				// Only an Int32 key is looked up, among the deductions of the summary line's
				// employee; any other stored value gives null, and the as-cast also gives null if
				// the lookup returns another type.
				if (val is Int32) 
				{
					return this.SummaryLine.Employee.Deductions.GetByPrimaryKey((Int32)val) as IPrirorioEmployeeDeduction;
				}
				else 
				{
					return null;
				}
			}
			internal set 
			{
				// Null is stored as DBNull.Value to clear the nullable key; otherwise the
				// deduction's primary key is stored.
				if (value == null)
				{
					this.Shell.SetPropertyValue("EmployeeDeductionID", DBNull.Value);
				}
				else
				{
					this.Shell.SetPropertyValue("EmployeeDeductionID", value.PrimaryKey());
				}
			} 
		}


		string IPrirorioPayrunDeductionLine.Category
		{
			// Dereferences EmployeeDeduction and its CompanyDeduction directly, so both must be
			// set.
			get { return this.EmployeeDeduction.CompanyDeduction.Category; }
		}
	}

	#endregion

	#region GLTransView

	[Sql]
	internal class PrirorioGLTransView : PrirorioBaseChildView, IPrirorioGLTransView
	{
		#region Constructors

		internal PrirorioGLTransView()
		{
		}

		internal PrirorioGLTransView(IPrirorioBaseEntity ownerEntity) 
			: base(ownerEntity, typeof(PrirorioGLTransLine))
		{
		}

		internal PrirorioGLTransView(IPrirorioBaseEntity ownerEntity, Type childEntityType) 
			: base(ownerEntity, childEntityType)
		{
		}

		#endregion

		public IPrirorioGLTransLine GetGLTransLine(DataRow row)
		{
			return this.GetByDataRow(row) as IPrirorioGLTransLine;
		}

		public IPrirorioGLTransLine GetGLTransLine(Int32 primaryKey)
		{
			return this.GetByPrimaryKey(primaryKey) as IPrirorioGLTransLine;
		}


		public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent)
		{
			// Casts the data to GLTran and the instance to PayrollInstanceInternal; arguments of
			// other types fail the cast.
			this.Load((GLTran)data, factory, (PayrollInstanceInternal)payrollInstance, parent);
		}

		private void Load(GLTran data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent)
		{
			// Each call creates exactly one GL line in this view.
			PrirorioGLTransLine glTransLine = (PrirorioGLTransLine)this.CreateChildEntity();

			glTransLine.Credit = data.Credit;
			glTransLine.Debit = data.Debit;
			glTransLine.Account = data.Account;

			// The line type follows the parent's runtime type; a summary-line parent also receives
			// this entry as its GLNetPay, and a parent of any other type leaves LineType unset.
			if (parent is PrirorioPayrunSummaryLine)
			{
				glTransLine.LineType = PrirorioGLLineType.NetPay;
				((PrirorioPayrunSummaryLine)parent).GLNetPay = glTransLine;
			}
			else if (parent is PrirorioPayrunDeductionLine)
			{
				glTransLine.LineType = PrirorioGLLineType.Deduction;
			}
			else if (parent is PrirorioPayrunEarningLine)
			{
				glTransLine.LineType = PrirorioGLLineType.Earning;
			}
			else if (parent is PrirorioPayrunTaxLine)
			{
				glTransLine.LineType = PrirorioGLLineType.Tax;
			}
		}
	}

	#endregion
}
