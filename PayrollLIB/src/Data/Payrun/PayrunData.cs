/*
 * Defines the XML data contract for synchronizing pay runs, read and written by XmlSerializer in
 * one fixed target namespace. Payruns is the document root, written as a PayRunData element whose
 * CompanyID, SynchronizeDate and NoOfPayRuns go out as attributes. Payruns holds PayRun entries,
 * each PayRun holds Employee entries, and each Employee holds PayRunSummary entries. A summary
 * carries its disbursements (checks and deposits), account codes, GL postings and further line
 * groups. Every class here implements IPrirorioSynchronizationData and exposes public fields that
 * XmlSerializer reads and writes directly.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Prirorio.Sdk.Data.Payrun
{
    /// <summary>
    /// One pay run: header codes, period and check dates, run-level totals and the employees paid
    /// in it. Members marked DataType "date" are written as xs:date, so any time of day in these
    /// DateTime values is not carried in the XML.
    /// </summary>
    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class PayRun:IPrirorioSynchronizationData
    {
        public string PayRunGuid;
        public string PayRunCode;
        /// <summary>
        /// XmlSerializer needs a string member for the nonNegativeInteger type, so numeric codes
        /// like this one are held as text and written as given.
        /// </summary>
        [XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string PayRunTypeCode;
        [XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string PayFrequencyCode;
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime PayPeriodStartDate;
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime PayPeriodEndDate;
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime CheckDate;
        public decimal TotalNetPay;
        public decimal TotalDeductions;
        public decimal TotalEarnings;
        public decimal TotalEmployerDeductions;
        public decimal TotalExpenses;
        public decimal TotalTax;
        [XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string TaxYear;
        [XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string Quarter;
        /// <summary>
        /// Serialized as an EmployeeList wrapper with one Employee element per entry, and the items
        /// are declared non-nillable.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Employee[] EmployeeList;
    }


    [XmlRootAttribute("PayRunData", Namespace = "http://payrollsync.example/schemas/v1/sdk", IsNullable = false)]
    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class Payruns : IPrirorioSynchronizationData
    {
        [XmlArrayItemAttribute(IsNullable = false)]
        public PayRun[] PayRunList;
        [XmlAttributeAttribute()]
        public string CompanyID;
        /// <summary>
        /// No DataType is given here, so unlike the pay run dates this attribute is written as a
        /// full xs:dateTime that includes the time.
        /// </summary>
        [XmlAttributeAttribute()]
        public System.DateTime SynchronizeDate;
        /// <summary>
        /// Held separately from PayRunList and not derived from it in this class, so whoever fills
        /// the object must keep it matching the array length.
        /// </summary>
        [XmlAttributeAttribute(DataType = "nonNegativeInteger")]
        public string NoOfPayRuns;
    }

    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class Employee :IPrirorioSynchronizationData
    {
        public string EmployeeGuid;
        public string EmployeeCode;
        [XmlArrayItemAttribute(IsNullable = false)]
        public PayRunSummary[] PayRunSummaryList;
    }

    /// <summary>
    /// Per-employee result of a pay run, with its own hours and totals plus a line-level type code,
    /// check date, tax year and quarter.
    /// </summary>
    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class PayRunSummary : IPrirorioSynchronizationData
    {
        public string PayrunEntryCode;
        public decimal Hours;
        public decimal TotalNetPay;
        public decimal TotalDeductions;
        public decimal TotalEarnings;
        public decimal TotalEmployerDeductions;
        public decimal TotalExpenses;
        public decimal TotalTax;
        [XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string LinePayRunTypeCode;
        [XmlElementAttribute(DataType = "date")]
        public DateTime LineCheckDate;
        /// <summary>
        /// Follows the XmlSerializer Specified convention: LineCheckDate is written only when this
        /// is true, and the serializer sets it to true on reading when the element is present.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool LineCheckDateSpecified;
        [XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string LineTaxYear;
        [XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string LineQuarter;
        public string VoidedPayrunEntryCode;
        public PayrunDisbursementLines PayrunDisbursementLines;
        [XmlArrayItemAttribute(IsNullable = false)]
        public SbaAccount[] SbaAccountList;
        public PayrunLines PayrunLines;
        public PayrunTaxabilityLines PayrunTaxabilityLines;
        /// <summary>
        /// Without an XmlArrayItem attribute the array uses default settings, one GLTran element
        /// per entry inside a GLList wrapper.
        /// </summary>
        public GLTran[] GLList;
    }



    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class GLTran : IPrirorioSynchronizationData
    {
       /// <summary>
       /// Holds the host account key, matching the Account column on PrirorioGLTransLine.
       /// </summary>
       public int Account;

       public decimal Credit;

       public decimal Debit;
    }


    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class PayrunDisbursementLines : IPrirorioSynchronizationData
    {
        public Check[] CheckList;
        public Deposit[] DepositList;
    }

    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class Check :IPrirorioSynchronizationData
    {
        public string PayrunCode;
        public string PayrunEntryCode;
        public int CheckNumber;
        public System.DateTime CheckClearedDate;
        /// <summary>
        /// Same Specified convention: while this is false, CheckClearedDate is left out of the XML,
        /// so no date is written unless a cleared date is supplied.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool CheckClearedDateSpecified;
        public string BankCode;
        public decimal Amount;
        public string Status;
        public System.DateTime CreatedDate;
        public int PrintCounter;
        public string StockType;
    }

    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class Deposit : IPrirorioSynchronizationData
    {
        public string PayrunCode;
        public string PayrunEntryCode;
        public int SequenceNumber;
        public string TransitNumber;
        public string AccountNumber;
        public string AccountType;
        public string BankName;
        public decimal Amount;
        public string Status;
        public System.DateTime CreatedDate;
        public int PrintCounter;
        public string StockType;
    }

    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class SbaAccount : IPrirorioSynchronizationData
    {
        public string AccountCode;
    }

    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class GrossAmount : IPrirorioSynchronizationData
    {
        public string JurisCode;
        public decimal Amount;    
    }

    [XmlTypeAttribute(Namespace = "http://payrollsync.example/schemas/v1/sdk")]
    public sealed class PreTaxDeduction : IPrirorioSynchronizationData
    {
        public string DedTaxabCode;
        public string JurisCode;
        public string TaxTypeCode;
        public decimal CalculatedResult;
        public string DedTaxableTypeCode;    
    }
}
