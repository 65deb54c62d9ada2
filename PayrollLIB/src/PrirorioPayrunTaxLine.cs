/*
 * Represents one tax line under a payrun summary line, storing amounts, wages, flags and
 * references in named columns through Shell. Payrun, Employee, CheckDate, Quarter and TaxYear are
 * not stored here; each is read from the owning summary line. The line owns a GL transaction child
 * view, created on first access and registered with the framework through GetChildViews and
 * GetChildTypes. CompanyTax is stored as an integer key and resolved on each read through the
 * employee's company taxes, and TaxType and Jurisdiction are read from that resolved tax.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using MBS = Microsoft.BusinessSolutions;
using SBA = Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
   /// <summary>
   /// ViewType ties this entity to PrirorioPayrunTaxView, and IsDenormalized is set to false.
   /// </summary>
   [MBS.SmallBusinessAccounting.Entity(GenerateCreate=true, GenerateUpdate=true, GenerateDelete=true, GenerateRetrieve=true,
      CreatePostSaveSproc=true, 
      EnumTypes=new object[]{10021},
      IsDenormalized=false,
      ViewType=typeof(PrirorioPayrunTaxView))]
   [MBS.SmallBusinessAccounting.Sql()]
   internal sealed class PrirorioPayrunTaxLine : SBA.PrirorioBaseChildEntity, IPrirorioPayrunTaxLine
   {
      /*************************************
      /   Protected Attributes
      /*************************************/
      protected IPrirorioGLTransView _gLTransactions = null;

      internal PrirorioPayrunTaxLine(SBA.IPrirorioBaseChildView childView) : base(childView)
      {

      }

      internal PrirorioPayrunTaxLine()
      {
            
      }

      public override IList<MBS.SmallBusinessAccounting.IExternalChildViewV2> GetChildViews()
      {
         // Reading GLTransactions here creates the GL view on first use, so the framework always
         // sees it among the child views.
         IList<MBS.SmallBusinessAccounting.IExternalChildViewV2> childviews = base.GetChildViews();
         childviews.Add(GLTransactions);
         return childviews;
      }

      // Child types must list PrirorioGLTransLine to match the view returned by GetChildViews.
      public override IList<Type> GetChildTypes()
      {
         IList<Type> childTypes = base.GetChildTypes();
         childTypes.Add(typeof(PrirorioGLTransLine));
         return childTypes;
      }

      public System.Int32 PayrunLineID
      {
         get {
            // The line's ID is the ExternalChildEntityID column.
            return (System.Int32) Shell.GetPropertyValue("ExternalChildEntityID", 
               typeof(System.Int32));
         }
      }
      [MBS.SmallBusinessAccounting.Field(DBDataType = "decimal(15,6)")]
      public System.Decimal Amount
      {
         get {
            // This field is required and cast directly, so DBNull would throw; the column is
            // declared decimal(15,6).
            return (System.Decimal) Shell.GetPropertyValue("Amount", 
               typeof(System.Decimal));
         }

         internal set {
            Shell.SetPropertyValue("Amount", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(DBDataType = "decimal(15,6)", IsNotNull=false)]
      public System.Decimal YearToDateAmount
      {
         get {
            // Any non-decimal value, including DBNull, reads as 0, so an unset year-to-date amount
            // looks the same as a real zero.
            object val = Shell.GetPropertyValue("YearToDateAmount", 
               typeof(object));
            if (val is System.Decimal)
               return (Decimal) val;
            else
               return 0;
         }

         internal set {
            Shell.SetPropertyValue("YearToDateAmount", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field()]
      public PrirorioPayrunLineType LineType
      {
         get {
            // The value is cast straight to the enum, with no DBNull fallback.
            return (PrirorioPayrunLineType) Shell.GetPropertyValue("LineType", 
               typeof(PrirorioPayrunLineType));
         }

         internal set {
            Shell.SetPropertyValue("LineType", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(IsNotNull=false)]
      public System.Boolean EmployerPaid
      {
         get {
            // A DBNull or non-bool value reads as false.
            object val = Shell.GetPropertyValue("EmployerPaid", typeof(object));
            if (val is bool)
               return (bool) val;
            else
               return false;
         }

         internal set {
            Shell.SetPropertyValue("EmployerPaid", value);
         }
      }

      public IPrirorioPayrun Payrun
      {
         get {
            // Delegates through SummaryLine, so the value depends on the owning summary line and
            // is never stored on the tax line; the properties below follow the same pattern.
            return SummaryLine.Payrun;
         }
      }
      public IPrirorioEmployee Employee
      {
         get {
            return SummaryLine.Employee;
         }
      }
      public IPrirorioPayrunSummaryLine SummaryLine
      {
         get {
            // The owning entity of this line's child view must be a payrun summary line, or the
            // cast throws.
            return (IPrirorioPayrunSummaryLine) ChildView.OwnerEntity;
         }
      }
      public System.Data.SqlTypes.SqlDateTime CheckDate
      {
         get {
            return SummaryLine.CheckDate;
         }
      }
      public System.Int32 Quarter
      {
         get {
            return SummaryLine.Quarter;
         }
      }
      public System.Int32 TaxYear
      {
         get {
            return SummaryLine.TaxYear;
         }
      }
      /// <summary>
      /// get the GLTransactions View
      /// </summary>
      public IPrirorioGLTransView GLTransactions
      {
         get {
            // The view is created once per instance through Shell.CreateChildView and cached in
            // _gLTransactions for later reads.
            if (_gLTransactions == null)
            {
               _gLTransactions = (IPrirorioGLTransView) Shell.CreateChildView(typeof(PrirorioGLTransView));
            }
            return _gLTransactions;
         }
      }
      [MBS.SmallBusinessAccounting.Field(DBDataType="Decimal(15,6)", IsNotNull=false)]
      public System.Decimal SubjectToWage
      {
         get {
            // A DBNull or non-decimal value reads as 0.
            object val = Shell.GetPropertyValue("SubjectToWage", typeof(object));
            if (val is decimal)
               return (decimal) val;
            else
               return 0;
         }

         internal set {
            Shell.SetPropertyValue("SubjectToWage", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(DBDataType="Decimal(15,6)", IsNotNull=false)]
      public System.Decimal TaxableWage
      {
         get {
            // Although typeof(decimal) is requested, the result is still type-tested, so anything
            // else reads as 0.
            object val = Shell.GetPropertyValue("TaxableWage", typeof(decimal));
            if (val is decimal)
               return (decimal) val;
            else
               return 0;
         }

         internal set {
            Shell.SetPropertyValue("TaxableWage", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(IsNotNull=false)]
      public System.Boolean ThirdPartySickPay
      {
         get {
            object val = Shell.GetPropertyValue("ThirdPartySickPay", typeof(object));
            if (val is bool)
               return (bool) val;
            else
               return false;
         }

         internal set {
            Shell.SetPropertyValue("ThirdPartySickPay", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(DBDataType="Decimal(15,6)", IsNotNull=false)]
      public System.Decimal UncollectedAmount
      {
         get {
            object val = Shell.GetPropertyValue("UncollectedAmount", typeof(object));
            // Only DBNull maps to 0; any other non-decimal value makes the cast throw
            // InvalidCastException, unlike the other amount getters.
            if (val is DBNull)
               return 0;
            else
               return (decimal) val;
         }

         internal set {
            Shell.SetPropertyValue("UncollectedAmount", value);
         }
      }
      [MBS.SmallBusinessAccounting.Field(IsNotNull=false)]
      public System.Boolean RecalcRecovery
      {
         get {
            // A DBNull or non-bool value reads as false.
            object val = Shell.GetPropertyValue("RecalcRecovery", typeof(object));
            if (val is bool)
               return (bool) val;
            else
               return false;
         }

         internal set {
            Shell.SetPropertyValue("RecalcRecovery", value);
         }
      }

      [MBS.SmallBusinessAccounting.Field(IsNotNull = false)]
      public IPrirorioEmployeeJurisdiction EmployeeJurisdiction
      {
         get
         {
            object val = Shell.GetPropertyValue("EmployeeJurisdictionID",
               typeof(object));

            // The type test is against the concrete PrirorioEmployeeJurisdiction class, not the
            // interface.
            if (val is PrirorioEmployeeJurisdiction)
               return (IPrirorioEmployeeJurisdiction)val;
            else
               return null;
         }

         internal set
         {
            // A null value is stored as DBNull.Value so that the getter returns null.
            if (value == null)
               Shell.SetPropertyValue("EmployeeJurisdictionID", DBNull.Value);
            else
               Shell.SetPropertyValue("EmployeeJurisdictionID", value);
         }
      }

      [MBS.SmallBusinessAccounting.Field(IsNotNull = false)]
      public IPrirorioCompanyTax CompanyTax
      {
         get
         {
            object val = Shell.GetPropertyValue("CompanyTaxID",
               typeof(object));

            // The column holds an integer key rather than the object. For example, a stored 7
            // becomes SummaryLine.Employee.Company.Taxes.GetCompanyTax(7), so each read walks that
            // chain and does a fresh lookup.
            if (val is int)
            {
               int id = (int)val;
               return this.SummaryLine.Employee.Company.Taxes.GetCompanyTax(id);
            }
            else
               return null;
         }

         internal set
         {
            if (value == null)
               Shell.SetPropertyValue("CompanyTaxID", DBNull.Value);
            else
               Shell.SetPropertyValue("CompanyTaxID", value.PrimaryKey());
         }
      }

      public IPrirorioTaxType TaxType
      {
         get
         {
            // If no CompanyTaxID is stored, CompanyTax is null and this throws
            // NullReferenceException; the same applies to Jurisdiction.
            return CompanyTax.TaxType;
         }
      }

      public IPrirorioJurisdiction Jurisdiction
      {
         get
         {
            return CompanyTax.Jurisdiction;
         }
      }
   }
}
