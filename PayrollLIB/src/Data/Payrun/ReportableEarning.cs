/*
 * Carries one reportable amount for XML serialization, keyed by EarnTaxabCode, JurisCode,
 * TaxTypeCode and ReportableTypeCode.
 */
namespace Prirorio.Sdk.Data.Payrun
{
	using System.Xml.Serialization;

    [XmlType(Namespace="http://totalchoicesbs.prirorio.com/schemas/v1/sdk")]
	public sealed class ReportableEarning : IPrirorioSynchronizationData
	{
        public string EarnTaxabCode;
        public string JurisCode;
        public string TaxTypeCode;
        public decimal ReportAmount;
        public string ReportableTypeCode;
	}
}
