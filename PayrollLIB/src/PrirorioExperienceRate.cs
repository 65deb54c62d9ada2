/*
 * Holds one dated experience rate owned by a company tax, stored through the base entity's Shell
 * by column name. ValidFrom and ValidTo bound the period the rate applies to. The Entity attribute
 * asks for generated create, update, delete and retrieve support plus a post-save procedure.
 */
using System;

using Prirorio.Office.SmallBusinessAccounting;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	[Entity( GenerateCreate = true, GenerateUpdate = true, GenerateDelete = true, GenerateRetrieve = true, CreatePostSaveSproc = true )]
	[Sql]
	public sealed class PrirorioExperienceRate : PrirorioBaseChildEntity, IPrirorioExperienceRate, IPrirorioDateEffectiveEntity
	{
		#region Constructor
		internal PrirorioExperienceRate( IPrirorioBaseChildView childView ) : base( childView ){ }
		/// <summary>
		/// Used by PrirorioBaseChildView.CreateChildEntity.
		/// </summary>
		internal PrirorioExperienceRate() : base(){}
		#endregion
		#region Public properties
		//--------------------------------------------------------------------------
		public int ExperienceRateID
		{
			// The ID is kept in the shared ExternalChildEntityID column rather than a column of
			// its own name.
			get{ return (int)this.Shell.GetPropertyValue( "ExternalChildEntityID", typeof( int )); }
			internal set{ this.Shell.SetPropertyValue( "ExternalChildEntityID", value ); }
		}
		/// <summary>
		/// decimal(15,9) leaves six digits before the point and nine after, so a rate such as
		/// 0.034500000 keeps full precision.
		/// </summary>
		[Field(DBDataType="decimal(15,9)")]
		public decimal Rate
		{
			get{ return (decimal)this.Shell.GetPropertyValue( "ExperienceRate", typeof( decimal )); }
			internal set{ this.Shell.SetPropertyValue( "ExperienceRate", value ); }
		}
		public IPrirorioCompanyTax CompanyTax { get { return (IPrirorioCompanyTax)this.ChildView.OwnerEntity; } }
		/// <summary>
		/// Gets the valid from date for the experience rate.
		/// </summary>
		[Field]
		public System.Data.SqlTypes.SqlDateTime ValidFrom
		{
			get{ return (System.Data.SqlTypes.SqlDateTime)this.Shell.GetPropertyValue( "ValidFrom", typeof( System.Data.SqlTypes.SqlDateTime )); }
			internal set{ this.Shell.SetPropertyValue( "ValidFrom", value ); }
		}
		/// <summary>
		/// Gets the valid to date for the experience rate.  SqlDateTime.Null type is returned if this property is null.
		/// </summary>
		[Field( IsNotNull = false )]
		public System.Data.SqlTypes.SqlDateTime ValidTo
		{
			get 
			{ 
				object val = this.Shell.GetPropertyValue( "ValidTo", typeof( object ));
				// An empty ValidTo column comes back as DBNull, which can't be cast to
				// SqlDateTime, so it is mapped to SqlDateTime.Null first.
				if( val is DBNull ) return System.Data.SqlTypes.SqlDateTime.Null;
				return ( System.Data.SqlTypes.SqlDateTime )val;
			}
			internal set 
			{ 
				this.Shell.SetPropertyValue( "ValidTo", value );
			}
		}

		//--------------------------------------------------------------------------
		#endregion
	}
}
