/*
 * Carries the wages subject to one tax for XML serialization, keyed by EarnTaxabCode, JurisCode
 * and TaxTypeCode.
 */
namespace Prirorio.Sdk.Data.Payrun
{
    using System.Xml.Serialization;

    [XmlType(Namespace="http://totalchoicesbs.prirorio.com/schemas/v1/sdk")]
    public sealed class TaxableEarning : IPrirorioSynchronizationData
    {
        public string EarnTaxabCode;
        public string JurisCode;
        public string TaxTypeCode;
        public decimal WagesSubjectTo;
    }
}
