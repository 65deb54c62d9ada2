/*
 * Stores one payrun disbursement as a child of a payrun summary line; the class implements both
 * the check-line and deposit-line interfaces, and LineType tells the two apart. Every value goes
 * through the base entity's Shell by column name. Payrun and Employee are not stored here but read
 * from the owning summary line. Optional columns fall back on read: DBNull dates give
 * SqlDateTime.Null, non-int numbers give 0, non-string text gives null and enums give None. The
 * date, string and bank setters write DBNull for null, so those reads round-trip.
 */
using System;
using System.Data.SqlTypes;

using Prirorio.Office.SmallBusinessAccounting;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	/// <summary>
	/// ViewType names PrirorioPayrunDisbursementView as this entity's view, and the generated
	/// create, update, delete and retrieve support follows the flags set here.
	/// </summary>
	[Entity( GenerateCreate = true, GenerateUpdate = true, GenerateDelete = true, GenerateRetrieve = true,
		CreatePostSaveSproc = true, EnumTypes = new object[] { 10015 }, ViewType = typeof( PrirorioPayrunDisbursementView ))]
	[Sql]
	internal class PrirorioPayrunDisbursementLine : PrirorioBaseChildEntity, IPrirorioPayrunCheckLine, IPrirorioPayrunDepositLine
	{
		#region Constructor
		//--------------------------------------------------------------------------
		internal PrirorioPayrunDisbursementLine( IPrirorioBaseChildView childView ) : base( childView ){}
		internal PrirorioPayrunDisbursementLine() : base(){}
		//--------------------------------------------------------------------------
		#endregion

		#region Public properties
		//--------------------------------------------------------------------------
		public int PayrunDisbursementLineID { get { return ( int )this.Shell.GetPropertyValue( "ExternalChildEntityID", typeof( int )); } }
		public IPrirorioPayrun Payrun { get { return this.SummaryLine.Payrun; } } 
		public IPrirorioEmployee Employee { get { return this.SummaryLine.Employee; } }
		// Payrun and Employee above depend on this cast, so an owner that isn't an
		// IPrirorioPayrunSummaryLine makes all three throw InvalidCastException.
		public IPrirorioPayrunSummaryLine SummaryLine { get { return ( IPrirorioPayrunSummaryLine )this.ChildView.OwnerEntity; } }
		[Field]
		public PrirorioPayrunDisbursementLineType LineType
		{
			get { return ( PrirorioPayrunDisbursementLineType )this.Shell.GetPropertyValue("LineType", typeof(PrirorioPayrunDisbursementLineType)); }
			internal set { this.Shell.SetPropertyValue( "LineType", value ); }
		}
		// decimal(15,6) allows nine digits before the point and six after, e.g. 123456789.123456.
		[Field( DBDataType="decimal(15,6)" )]
		public decimal Amount
		{
			get { return ( decimal )this.Shell.GetPropertyValue( "Amount", typeof( decimal )); }
			internal set { this.Shell.SetPropertyValue( "Amount", value ); }
		}
		[Field]
		public PrirorioPayrunDisbursementStatus Status
		{
			get { return ( PrirorioPayrunDisbursementStatus )this.Shell.GetPropertyValue( "Status", typeof( PrirorioPayrunDisbursementStatus )); }
			internal set { this.Shell.SetPropertyValue( "Status", value ); }
		}
		[Field( IsNotNull = false )]
		public SqlDateTime CreatedDate
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "CreatedDate", typeof( SqlDateTime ));
				if( val is System.DBNull ) return SqlDateTime.Null;
				return ( SqlDateTime )val;
			}
			internal set 
			{ 
				// A SqlDateTime.Null date is written as DBNull.Value, which the getter's DBNull
				// test turns back into SqlDateTime.Null.
				if( value.IsNull )
					this.Shell.SetPropertyValue( "CreatedDate", DBNull.Value );
					else this.Shell.SetPropertyValue( "CreatedDate", value );
			}
		}
		[Field( IsNotNull = false )]
		public int PrintCount
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "PrintCount", typeof( int ));
				// Any stored value that isn't an int, such as DBNull, reads as 0.
				if( val is int ) return (int)val;
				return 0;
			}
			internal set { this.Shell.SetPropertyValue( "PrintCount", value ); }
		}
		/// <summary>
		/// Denotes the check stock the check was printed on.
		/// </summary>
		[Field( IsNotNull = false )]
		public PrirorioPayrunDisbursementStock StockType
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "StockType", typeof( object ));
				// An empty or unknown stored value reads as PrirorioPayrunDisbursementStock.None.
				if( val is PrirorioPayrunDisbursementStock ) return (PrirorioPayrunDisbursementStock)val;
				return PrirorioPayrunDisbursementStock.None;
			}
			internal set { this.Shell.SetPropertyValue( "StockType", value ); }
		}
		[Field( IsNotNull = false )]
		public SqlDateTime VoidedDate
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "VoidedDate", typeof( object ));
				// An empty VoidedDate column gives DBNull and reads as SqlDateTime.Null; the
				// setter stores SqlDateTime.Null back as DBNull.
				if( val is System.DBNull ) return SqlDateTime.Null;
				return ( SqlDateTime )val;
			}
			internal set
			{
				if( value.IsNull )
					this.Shell.SetPropertyValue( "VoidedDate", DBNull.Value );
					else this.Shell.SetPropertyValue( "VoidedDate", value );
			}
		}
		[Field( IsNotNull = false )]
		public int CheckNumber
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "CheckNumber", typeof( object ));
				// As with PrintCount, an empty column reads as 0, so 0 can't be told apart from a
				// stored check number of 0.
				if( val is int ) return (int)val;
				return 0;
			}
			internal set { this.Shell.SetPropertyValue( "CheckNumber", value ); }
		}
		[Field( IsNotNull = false )]
		public SqlDateTime ClearedDate
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "ClearedDate", typeof( object ));
				if( val is System.DBNull ) return SqlDateTime.Null;
				return ( SqlDateTime )val;
			}
			internal set
			{
				if( value.IsNull )
					this.Shell.SetPropertyValue( "ClearedDate", DBNull.Value );
					else this.Shell.SetPropertyValue( "ClearedDate", value );
			}
		}
		[Field( IsNotNull = false )]
		public IPrirorioCompanyBankAccount Bank
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "BankID", typeof( object ));
				// Returns null unless the stored value is a PrirorioCompanyBankAccount.
				if( val is PrirorioCompanyBankAccount ) return ( IPrirorioCompanyBankAccount )val;
				return null;
			}
			// A null bank is stored as DBNull; the getter returns null for DBNull or any value
			// that isn't a PrirorioCompanyBankAccount.
			internal set { if( value == null ) this.Shell.SetPropertyValue( "BankID", DBNull.Value ); 
						   else this.Shell.SetPropertyValue( "BankID", value ); }
		}
		[Field( IsNotNull = false )]
		public int SequenceNumber
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "SequenceNumber", typeof( object ));
				// SequenceNumber follows the same rule: an empty column reads as 0.
				if( val is int ) return (int)val;
				return 0;
			}
			internal set { this.Shell.SetPropertyValue( "SequenceNumber", value ); }
		}
		// Length 9 sets the column width; the getter gives null for an empty column, matching the
		// setter that stores null as DBNull.
		[Field( Length = 9, IsNotNull = false )]
		public string TransitNumber
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "TransitNumber", typeof( object ));
				if( val is string ) return (string)val;
				return null;
			}
			internal set { if( value == null ) this.Shell.SetPropertyValue( "TransitNumber", DBNull.Value ); 
							else this.Shell.SetPropertyValue( "TransitNumber", value ); }
		}
		// Same null handling as TransitNumber, with room for 17 characters.
		[Field( Length = 17, IsNotNull = false )]
		public string AccountNumber
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "AccountNumber", typeof( object ));
				if( val is string ) return (string)val;
				return null;
			}
			internal set { if( value == null ) this.Shell.SetPropertyValue( "AccountNumber", DBNull.Value ); 
						   else this.Shell.SetPropertyValue( "AccountNumber", value ); }
		}
		// Same null handling again, limited to 40 characters.
		[Field( Length = 40, IsNotNull = false )]
		public string BankName
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "BankName", typeof( object ));
				if( val is string ) return (string)val;
				return null;
			}
			internal set { if( value == null ) this.Shell.SetPropertyValue( "BankName", DBNull.Value ); 
						   else this.Shell.SetPropertyValue( "BankName", value ); }
		}
		[Field( IsNotNull = false )]
		public PrirorioBankAccountType AccountType
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "AccountType", typeof( object ));
				// An empty column reads as PrirorioBankAccountType.None.
				if( val is PrirorioBankAccountType ) return (PrirorioBankAccountType)val;
				return PrirorioBankAccountType.None;
			}
			// Unlike the string setters, the enum value is written as given, and an empty column
			// reads back as PrirorioBankAccountType.None.
			internal set { this.Shell.SetPropertyValue( "AccountType", value ); }
		}
		#endregion
	}
}
