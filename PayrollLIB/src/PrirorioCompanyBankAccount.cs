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
		CreatePostSaveSproc=true
		)]
	internal sealed class PrirorioCompanyBankAccount
		: PrirorioBaseChildEntity, IPrirorioCompanyBankAccount, IPrirorioDateEffectiveEntity
	{
		#region Private member fields

		private IPrirorioCompany _company;

		#endregion Private member fields

		#region Internal properties

		public int CompanyBankAccountID
		{
			// The child key is read from the shell's generic ExternalChildEntityID column rather
			// than from a field of its own.
			get { return (int)base.Shell.GetPropertyValue("ExternalChildEntityID",typeof(int)); }
		}

		/// <summary>
		/// The Field lengths set the column widths; values longer than these are not trimmed here.
		/// </summary>
		[Field(Length=10)]
		public string BankCode
		{
			get { return (string)base.Shell.GetPropertyValue("BankCode",typeof(string)); }
			internal set { base.Shell.SetPropertyValue("BankCode",value); }
		}
		
		[Field(Length=17)]
		public string BankAccountNo
		{
			get { return (string)base.Shell.GetPropertyValue("BankAccountNo",typeof(string)); }
			internal set { base.Shell.SetPropertyValue("BankAccountNo",value); }
		}
		
		[Field(Length=40)]
		public string BankName
		{
			get { return (string)base.Shell.GetPropertyValue("BankName",typeof(string)); }
			internal set { base.Shell.SetPropertyValue("BankName",value); }
		}

		[Field(Length=9)]
		public string BankTransitNo
		{
			get { return (string)base.Shell.GetPropertyValue("BankTransitNo",typeof(string)); }
			internal set { base.Shell.SetPropertyValue("BankTransitNo",value); }
		}

		public IPrirorioCompany Company
		{
			// The owning company comes from the child view, so an account is always read through
			// the company that holds it.
			get { return (IPrirorioCompany)this.ChildView.OwnerEntity; }
		}

		[Field]
		public SqlDateTime ValidFrom
		{
			// ValidFrom has no such check, since its Field attribute does not allow nulls.
			get { return (SqlDateTime)base.Shell.GetPropertyValue("ValidFrom",typeof(SqlDateTime)); }
			internal set { base.Shell.SetPropertyValue("ValidFrom",value); }
		}

		[Field(IsNotNull=false)]
		public SqlDateTime ValidTo
		{
			get 
			{ 
				// ValidTo is the only nullable column here; a DBNull from the shell is mapped to
				// SqlDateTime.Null, because a straight cast of DBNull to SqlDateTime would throw.
				Object obj = base.Shell.GetPropertyValue("ValidTo",typeof(SqlDateTime));
				if(obj is DBNull)
					return SqlDateTime.Null;
				else
					return (SqlDateTime)obj; 
			}
			internal set { base.Shell.SetPropertyValue("ValidTo",value); }
		}

		#endregion //Internal properties

		#region Constructor(s)
		internal PrirorioCompanyBankAccount(IPrirorioBaseChildView childView)
			: base(childView)
		{ 
			// Empty on purpose.
		}

		/// <summary>
		/// Protect the default constructor.
		/// </summary>
		internal PrirorioCompanyBankAccount()
			: base()
		{
			// Empty on purpose.
		}

		#endregion Constructor(s)
	} // End PrirorioCompanyBankAccount
}
