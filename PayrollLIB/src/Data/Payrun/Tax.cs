/*
 * Carries one payrun tax line for XML serialization: jurisdiction and tax type codes, wage and tax
 * amounts, flags, the year-to-date amount, and account and GL lists.
 */
namespace Prirorio.Sdk.Data.Payrun
{
    using System.Xml.Serialization;

    [XmlType(Namespace="http://totalchoicesbs.prirorio.com/schemas/v1/sdk")]
    public sealed class Tax : IPrirorioSynchronizationData
    {
        public string JurisCode;
        public string TaxTypeCode;
        public bool EmployerPaid;

        public decimal TaxableWage;

        /// <summary>
        /// XmlSerializer writes TaxableWage only when this is true and sets it to true when that
        /// element is read; SubjectToWage and UncollectedAmount follow the same pattern.
        /// </summary>
        [XmlIgnore]
        public bool TaxableWageSpecified;

        public decimal SubjectToWage;
        
        [XmlIgnore]
        public bool SubjectToWageSpecified;
        
        public decimal Amount;
        
        public decimal UncollectedAmount;
        
        [XmlIgnore]
        public bool UncollectedAmountSpecified;
        public bool TPSP;
        public bool RecalcRecovery;
        public decimal YearToDateAmount;

        [XmlArrayItem(IsNullable=false)]
        public SbaAccount[] SbaAccountList;

        public GLTran[] GLList;
    }
}
