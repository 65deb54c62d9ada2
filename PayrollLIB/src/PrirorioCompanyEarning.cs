/*
 * Presents one company earning record as typed properties over named columns read and written
 * through Shell, in the same pattern as the deduction entity. Class is cast directly, with no
 * fallback for DBNull. Category and EarningTaxability map DBNull or wrong-typed values to null on
 * read and null to DBNull.Value on write. Validity dates map DBNull to SqlDateTime.Null. Company
 * comes from the child view's owner entity, and the internal setters are filled by
 * PrirorioCompanyEarningView.Load during synchronization.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using MBS = Microsoft.BusinessSolutions;

using SBA = Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk.Data;
using Prirorio.Sdk.Data.Definitions;

namespace Prirorio.Sdk
{
   [MBS.SmallBusinessAccounting.Entity(GenerateCreate=true, GenerateUpdate=true, GenerateDelete=true, GenerateRetrieve=true,
      CreatePostSaveSproc=true,
      EnumTypes=new object[]{10003},
      ViewType=typeof(PrirorioCompanyEarningView))]
   [MBS.SmallBusinessAccounting.Sql()]
   internal sealed class PrirorioCompanyEarning : PrirorioBaseChildEntity, IPrirorioCompanyEarning
   {

      /********************************
      /   Constructor
      /********************************/
      internal PrirorioCompanyEarning(SBA.IPrirorioBaseChildView childView) 
         : base(childView)
      {
      }

      internal PrirorioCompanyEarning()
      {
      }

      [MBS.SmallBusinessAccounting.Field()]
      public PrirorioEarningsClass Class
      {
         get {
            // This field is required (no IsNotNull=false), and the value is cast straight to the
            // enum; a DBNull here throws instead of falling back to a default.
            return (PrirorioEarningsClass) Shell.GetPropertyValue("Class", typeof(PrirorioEarningsClass));
         }

         internal set {
            Shell.SetPropertyValue("Class", value);
         }
      }
      public System.Int32 EarningID
      {
         get {
            // The ID comes from the ExternalChildEntityID column, the child record's own key.
            return (System.Int32) Shell.GetPropertyValue("ExternalChildEntityID", 
               typeof(System.Int32));
         }
      }

      [MBS.SmallBusinessAccounting.Field(Length=10)]
      public System.String Code
      {
         get {
            return (System.String) Shell.GetPropertyValue("Code", 
               typeof(System.String));
         }

         internal set {
            Shell.SetPropertyValue("Code", value);
         }
      }

      [MBS.SmallBusinessAccounting.Field(Length=40)]
      public System.String Description
      {
         get {
            return (System.String) Shell.GetPropertyValue("Description", 
               typeof(System.String));
         }

         internal set {
            Shell.SetPropertyValue("Description", value);
         }
      }

      [MBS.SmallBusinessAccounting.Field(Length=40, IsNotNull=false)]
      public System.String Category
      {
         get {
            // Although System.String is requested, the result is still type-tested, so DBNull or
            // any non-string value reads as null.
            object val = Shell.GetPropertyValue("Category", 
               typeof(System.String));

            if (val is string)
               return (string) val;
            else
               return null;
         }

         internal set {
            // A null value is stored as DBNull.Value so that it reads back as null.
            if (value == null)
               Shell.SetPropertyValue("Category", DBNull.Value);
            else
               Shell.SetPropertyValue("Category", value);
         }
      }

      public IPrirorioCompany Company
      {
         get {
            // The cast throws InvalidCastException if the owning entity is not an
            // IPrirorioCompany.
            return (IPrirorioCompany) ChildView.OwnerEntity;
         }
      }
      [MBS.SmallBusinessAccounting.Field(IsNotNull=false)]
      public IPrirorioEarningsTaxability EarningTaxability
      {
         get {
            // Only a value that is already an IPrirorioEarningsTaxability is returned; an integer
            // key or DBNull yields null.
            object val = Shell.GetPropertyValue("EarningTaxabilityID",
               typeof(object));

            if (val is IPrirorioEarningsTaxability)
               return (IPrirorioEarningsTaxability) val;
            else
               return null;
         }

         internal set {
            // Load may pass null here when no taxability matches the code, and that null is stored
            // as DBNull.Value.
            if (value == null)
               Shell.SetPropertyValue("EarningTaxabilityID", DBNull.Value);
            else
               Shell.SetPropertyValue("EarningTaxabilityID", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(IsNotNull=false)]
      public System.Data.SqlTypes.SqlDateTime ValidFrom
      {
         get {
            // The column is read as object so that DBNull can be tested before the SqlDateTime
            // cast.
            object val = Shell.GetPropertyValue("ValidFrom", 
               typeof(object));
            if (val is DBNull)
               return SqlDateTime.Null;

            return (SqlDateTime) val;
         }

         internal set {
            Shell.SetPropertyValue("ValidFrom", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(IsNotNull=false)]
      public System.Data.SqlTypes.SqlDateTime ValidTo
      {
         get {
            // The same DBNull-to-SqlDateTime.Null mapping as ValidFrom, so an open-ended record
            // reads as SqlDateTime.Null.
            object val = Shell.GetPropertyValue("ValidTo", 
               typeof(object));
            if (val is DBNull)
               return SqlDateTime.Null;

            return (SqlDateTime) val;
         }

         internal set {
            Shell.SetPropertyValue("ValidTo", value);
         }
      }
   }
}
