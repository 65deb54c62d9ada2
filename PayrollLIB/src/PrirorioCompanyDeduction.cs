/*
 * Presents one company deduction record as typed properties, each reading or writing a named
 * column through Shell.GetPropertyValue and Shell.SetPropertyValue. Nullable columns are mapped on
 * read: DBNull dates become SqlDateTime.Null, and a Category or taxability value of the wrong type
 * becomes null. Setters are internal, so only code in this assembly writes the fields. A null
 * Category or DeductionTaxability is written as DBNull.Value. The owning company is not stored on
 * the record but taken from the child view's OwnerEntity.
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
   /// <summary>
   /// ViewType ties this entity to PrirorioCompanyDeductionView, the view that holds these records.
   /// </summary>
   [MBS.SmallBusinessAccounting.Entity(GenerateCreate=true, GenerateUpdate=true, GenerateDelete=true, GenerateRetrieve=true,
      CreatePostSaveSproc=true,
      EnumTypes=new object[]{10002},
      ViewType=typeof(PrirorioCompanyDeductionView))]
   [MBS.SmallBusinessAccounting.Sql()]
   internal sealed class PrirorioCompanyDeduction : PrirorioBaseChildEntity, IPrirorioCompanyDeduction
   {
      /********************************
      /   Constructor
      /********************************/
      internal PrirorioCompanyDeduction(SBA.IPrirorioBaseChildView childView) 
         : base(childView)
      {
      }

      // Unlike the other constructor, this passes no child view to the base, so the view-based
      // members depend on what the base sets up.
      internal PrirorioCompanyDeduction()
      {
      }

      /********************************
      /   Public Attributes
      /********************************/


      [MBS.SmallBusinessAccounting.Field(IsNotNull=false)]
      public System.Data.SqlTypes.SqlDateTime ValidFrom
      {
         get {
            // The column is read as object so that DBNull can be caught before the cast; any other
            // non-SqlDateTime value makes the cast throw InvalidCastException.
            object val = Shell.GetPropertyValue("ValidFrom", 
               typeof(object));
            if (val is DBNull)
               return SqlDateTime.Null;

            return (SqlDateTime) val;
         }

         internal set {
            // The value is stored as given, so SqlDateTime.Null is passed through rather than
            // turned into DBNull.
            Shell.SetPropertyValue("ValidFrom", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(IsNotNull=false)]
      public System.Data.SqlTypes.SqlDateTime ValidTo
      {
         get {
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
      public System.Int32 CompanyDeductionID
      {
         get {
            // The ID comes from the ExternalChildEntityID column, so it is the child record's key
            // under a deduction-specific name.
            return (System.Int32) Shell.GetPropertyValue("ExternalChildEntityID", 
               typeof(System.Int32));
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
      public PrirorioDeductionClass Class
      {
         get {
            object val = Shell.GetPropertyValue("Class", typeof(PrirorioDeductionClass));
            // A missing or non-enum stored value reads as None, so callers cannot tell
            // unset from Other.
            if (val is PrirorioDeductionClass)
               return (PrirorioDeductionClass) val;
            else
               //default
               return PrirorioDeductionClass.None;
         }

         internal set {
            Shell.SetPropertyValue("Class", value);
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
            // The value is read as object, so DBNull or any non-string value comes back as null.
            object val = Shell.GetPropertyValue("Category", 
               typeof(object));

            if (val is string)
               return (string) val;
            else
               return null;
         }

         internal set {
            // A null value is written as DBNull.Value so the column holds SQL NULL, which the
            // getter turns back into null.
            if (value == null)
               Shell.SetPropertyValue("Category", DBNull.Value);
            else
               Shell.SetPropertyValue("Category", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(IsNotNull=false)]
      public IPrirorioDeductionTaxability DeductionTaxability
      {
         get {
            // The column is named DeductionTaxabilityID, but only a value that is already an
            // IPrirorioDeductionTaxability is returned; an integer key or DBNull yields null.
            object val = Shell.GetPropertyValue("DeductionTaxabilityID",
               typeof(object));

            if (val is IPrirorioDeductionTaxability)
               return (IPrirorioDeductionTaxability) val;
            else
               return null;
         }

         internal set {
            if (value == null)
               Shell.SetPropertyValue("DeductionTaxabilityID", DBNull.Value);
            else
               Shell.SetPropertyValue("DeductionTaxabilityID", value);
         }
      }
   }
}
