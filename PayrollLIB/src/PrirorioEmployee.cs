/*
 * Represents a payroll employee whose fields are all read and written through the Shell property
 * store by string key, rather than held in fields of this class. The company is resolved from its
 * stored ID on every read. Deductions, jurisdictions and payrun summaries are child views created
 * on first use and cached. GetChildViews and GetChildTypes extend the base lists with these three.
 * GetEmployeeAccount links the employee to a small-business employee account through the employee
 * GUID.
 */
namespace Prirorio.Sdk
{
	using System;
	using System.Collections.Generic;
	using Microsoft.BusinessSolutions.SmallBusinessAccounting;
	using Prirorio.Office.SmallBusinessAccounting;

	/// <summary>
	/// Requests generated create, update, delete and retrieve operations and a post-save procedure,
	/// and names the enum types and the view type used for this entity.
	/// </summary>
	[EntityAttribute(GenerateCreate=true, GenerateUpdate=true, GenerateDelete=true, GenerateRetrieve=true, CreatePostSaveSproc=true,
		EnumTypes=new Object[] {SBAPayrollEnums.EmployeeEnum},
		PartitionedForPayroll=true,
		SmallBusinessPartition = 4096,
		AccountantPartition = 3,
		ViewType=typeof(PrirorioEmployeeView))]

	[SqlAttribute]
	internal sealed class PrirorioEmployee : PrirorioBaseMasterEntity, IPrirorioEmployee, IPrirorioBaseMasterEntity, IPrirorioBaseEntity
	{
		// Cache for the deductions child view; stays null until Deductions is first read, and the
		// other two caches work the same way.
		IPrirorioEmployeeDeductionView _deductions = null;
		IPrirorioEmployeeJurisdictionView _jurisdictions = null;
		IPrirorioPayrunSummaryView _payrunSummaries = null;
# region Constructor

		// Not reachable from outside the class; callers build instances from a view, optionally
		// with an entity ID or GUID.
		private PrirorioEmployee()
		{}

		internal PrirorioEmployee(IPrirorioBaseMasterView view)
			: base(view)
		{ }

		internal PrirorioEmployee(IPrirorioBaseMasterView baseView, int entityID)
			: base(baseView, entityID)
		{ }

		internal PrirorioEmployee(IPrirorioBaseMasterView baseView, Guid guid)
			: base(baseView, guid)
		{ }
# endregion

#region Properties
		[FieldAttribute()]
		public IPrirorioCompany Company
		{
			get
			{
				// Looked up through PayrollInstance.Companies on every read, so a changed
				// CompanyID is seen at once.
				int companyID = (int)Shell.GetPropertyValue("CompanyID", typeof(int));
				return PayrollInstance.Companies.GetCompany(companyID);
			}
			internal set
			{
				Shell.SetPropertyValue("CompanyID", value);
			}
		}

		public int EmployeeID
		{
			get
			{
				// Stored under the ExternalEntityID key, not under its own name, and carries no
				// FieldAttribute.
				return (int)this.Shell.GetPropertyValue("ExternalEntityID", typeof(int));
			}
			internal set
			{
				Shell.SetPropertyValue("ExternalEntityID", value);
			}
		}

		[FieldAttribute()]
		public Guid EmployeeGuid
		{
			get
			{
				return (Guid)this.Shell.GetPropertyValue("EmployeeGuid", typeof(Guid));
			}
			internal set
			{
				Shell.SetPropertyValue("EmployeeGuid", value);
			}
		}

		[FieldAttribute(Length=30)]
		public String LastName
		{
			get
			{
				return (String)Shell.GetPropertyValue("LastName", typeof(string));
			}
			internal set
			{
				Shell.SetPropertyValue("LastName", value);
			}
		}

		[FieldAttribute(Length=30, IsNotNull=false)]
		public String MiddleName
		{
			get
			{
				// The column may be null, so the value is fetched as object and anything that is
				// not a string comes back as null.
				object val = Shell.GetPropertyValue("MiddleName", typeof(object));
				if (val is String)
					return (string)val;

				return null;
			}
			internal set
			{
				Shell.SetPropertyValue("MiddleName", value);
			}
		}

		[FieldAttribute(Length=30)]
		public String FirstName
		{
			get
			{
				return (String)Shell.GetPropertyValue("FirstName", typeof(string));
			}
			internal set
			{
				Shell.SetPropertyValue("FirstName", value);
			}
		}

		[FieldAttribute(Length=12)]
		public String SocialSecurityNumber
		{
			get
			{
				return (String)Shell.GetPropertyValue("SocialSecurityNumber", typeof(string));
			}
			internal set
			{
				Shell.SetPropertyValue("SocialSecurityNumber", value);
			}
		}

		[FieldAttribute()]
		public Boolean IsStatutory
		{
			get
			{
				return (Boolean)Shell.GetPropertyValue("IsStatutory", typeof(bool));
			}
			internal set
			{
				Shell.SetPropertyValue("IsStatutory", value);
			}
		}

		[FieldAttribute()]
		public Boolean CompanyPaidPension
		{
			get
			{
				return (Boolean)Shell.GetPropertyValue("CompanyPaidPension", typeof(bool));
			}
			internal set
			{
				Shell.SetPropertyValue("CompanyPaidPension", value);
			}
		}
#endregion

		public override IList<IExternalChildViewV2> GetChildViews()
		{
			// Reading the accessors here creates any child view not yet created, so every call
			// returns all three views after the base ones.
			IList<IExternalChildViewV2> childViews = base.GetChildViews();
			childViews.Add(Deductions);
			childViews.Add(Jurisdictions);
			childViews.Add(PayrunSummarys);
			return childViews;
		}

		public override IList<Type> GetChildTypes()
		{
			IList<Type> childTypes = base.GetChildTypes();
			// Lists the entity types in the same order as GetChildViews adds their views; the
			// payrun summary view pairs with the summary line type.
			childTypes.Add(typeof(PrirorioEmployeeDeduction));
			childTypes.Add(typeof(PrirorioEmployeeJurisdiction));
			childTypes.Add(typeof(PrirorioPayrunSummaryLine));

			return childTypes;
		}

		public String FullName
		{
			get
			{
				// LastName "Doe" and FirstName "Jane" give "Doe, Jane"; the middle name is left
				// out, and a null part becomes empty text.
				return string.Format("{0}, {1}", LastName, FirstName);
			}
		}

		public IEmployeeAccount GetEmployeeAccount()
		{
			// The "B" format writes the GUID in braces with hyphens, and that text is the payroll
			// ID used for the lookup.
			return SmallBusinessInstance.EmployeeAccounts.GetByPayrollID(EmployeeGuid.ToString("B"));
		}


	#region Child View Accessors

		public IPrirorioEmployeeDeductionView Deductions
		{
			get
			{
				// Created through Shell once per employee instance and then reused on later reads.
				if (_deductions == null)
					_deductions = (IPrirorioEmployeeDeductionView)Shell.CreateChildView(typeof(PrirorioEmployeeDeductionView));
				return _deductions;
			}
		}

		public IPrirorioEmployeeJurisdictionView Jurisdictions
		{
			get
			{
				if (_jurisdictions == null)
					_jurisdictions = (IPrirorioEmployeeJurisdictionView)Shell.CreateChildView(typeof(PrirorioEmployeeJurisdictionView));
				return _jurisdictions;
			}
		}		

		public IPrirorioPayrunSummaryView PayrunSummarys
		{
			get
			{
				if (_payrunSummaries == null)
					_payrunSummaries = (IPrirorioPayrunSummaryView)Shell.CreateChildView(typeof(PrirorioPayrunSummaryView));
				return _payrunSummaries;
			}
		}

		#endregion

	}
}
