using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;

using Prirorio.Office.SmallBusinessAccounting;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	/// <summary>
	/// Holds a taxable earning line.  This is a subtotal line that is displayed on the Payrun Review page.  We 
	/// group off the lines to put them into types that are required by the jurisdictions.
	/// </summary>
	[Entity(GenerateCreate = true, GenerateUpdate = true, GenerateDelete = true, GenerateRetrieve = true,
		CreatePostSaveSproc = true, EnumTypes = new object[] { 10024 }, ViewType = typeof(PrirorioPayrunTaxableEarningView), 
		IsDenormalized = false)]
	[Sql]
	internal sealed class PrirorioPayrunTaxableEarningLine : PrirorioBaseChildEntity, IPrirorioPayrunTaxableEarningLine
	{
		#region Constructor
		//--------------------------------------------------------------------------
		internal PrirorioPayrunTaxableEarningLine( IPrirorioBaseChildView childView ) : base( childView ){}
		
		/// <summary>
		/// Used by PrirorioBaseChildView.CreateChildEntity.
		/// </summary>
		internal PrirorioPayrunTaxableEarningLine():base(){}
		//--------------------------------------------------------------------------
		#endregion

		#region Public Properties
		//--------------------------------------------------------------------------
		public IPrirorioPayrunSummaryLine SummaryLine { get { return ( IPrirorioPayrunSummaryLine )this.ChildView.OwnerEntity; } }

		// Stored as decimal(15,6), so the amount keeps six places; rounding to cents is left to
		// whoever displays or posts it.
		[Field( DBDataType="decimal(15,6)" )]
		public decimal	Amount
		{
			get{ return ( decimal )this.Shell.GetPropertyValue( "Amount", typeof( decimal )); }
			internal set { this.Shell.SetPropertyValue( "Amount", value ); }
		}

		[Field( IsNotNull = false )]
		public SqlDateTime CheckDate
		{
			get
			{
				// A line with no date of its own falls back to the summary line's check date, so
				// callers always get a date when the summary has one.
				SqlDateTime checkDate = ( SqlDateTime )this.Shell.GetPropertyValue( "CheckDate", typeof( SqlDateTime ));

				if( checkDate.IsNull || checkDate == SqlDateTime.Null )
					return this.SummaryLine.CheckDate;
				else
					return checkDate;
			}
			internal set
			{
				// The setter writes the "CheckDate" column that the getter reads; a null date is
				// written as DBNull.
				if( value.IsNull )
					this.Shell.SetPropertyValue( "CheckDate", DBNull.Value );
				else
					this.Shell.SetPropertyValue( "CheckDate", value );
			}
		}

		public IPrirorioPayrun Payrun { get { return this.SummaryLine.Payrun; } } 

		public IPrirorioEmployee Employee { get { return this.SummaryLine.Employee; } }

		// The line's ID is the shell's ExternalChildEntityID, not a column declared on this class.
		public int PayrunTaxabilityLineID { get { return ( int )this.Shell.GetPropertyValue( "ExternalChildEntityID", typeof( int )); } }

		[Field(IsNotNull = false)]
		public IPrirorioJurisdiction Jurisdiction
		{
			get 
			{ 
				// A stored value that isn't a PrirorioJurisdiction, such as DBNull, comes back as
				// null.
				object val = this.Shell.GetPropertyValue( "JurisdictionID", typeof( object ));
				if( val is PrirorioJurisdiction ) return ( IPrirorioJurisdiction )val;
				return null;
			}
			// Null is written as DBNull.Value so the nullable column is cleared rather than handed
			// a null reference.
			internal set { if( value == null ) this.Shell.SetPropertyValue( "JurisdictionID", DBNull.Value ); 
						   else this.Shell.SetPropertyValue( "JurisdictionID", value ); }
		}

		[Field]
		public PrirorioPayrunTaxabilityLineType LineType
		{
			get{ return ( PrirorioPayrunTaxabilityLineType )this.Shell.GetPropertyValue( "LineType", typeof( PrirorioPayrunTaxabilityLineType )); }
			internal set { this.Shell.SetPropertyValue( "LineType", value ); }
		}

		[Field(IsNotNull = false)]
		public IPrirorioTaxType TaxType
		{
			get 
			{ 
				// Same rule as Jurisdiction: only a PrirorioTaxType is returned, anything else
				// gives null.
				object val = this.Shell.GetPropertyValue( "TaxTypeID", typeof( object ));
				if( val is PrirorioTaxType ) return ( IPrirorioTaxType )val;
				return null;
			}
			internal set { if( value == null ) this.Shell.SetPropertyValue( "TaxTypeID", DBNull.Value ); 
						   else this.Shell.SetPropertyValue( "TaxTypeID", value ); }
		}

		[Field(IsNotNull = false)]
		public IPrirorioEarningsTaxability EarningsTaxability
		{
			get 
			{ 
				// Only a PrirorioEarningsTaxability is returned; an empty column gives null.
				object val = this.Shell.GetPropertyValue( "EarningsTaxabilityID", typeof( object ));
				if( val is PrirorioEarningsTaxability ) return ( IPrirorioEarningsTaxability )val;
				return null;
			}
			internal set { if( value == null ) this.Shell.SetPropertyValue( "EarningsTaxabilityID", DBNull.Value ); 
						   else this.Shell.SetPropertyValue( "EarningsTaxabilityID", value ); }
		}
		#endregion
	}
}
