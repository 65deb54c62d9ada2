/*
 * Carries one payrun earning for XML serialization: type, hours, rate, display rate, amount and
 * year-to-date amount, plus its account and GL lists.
 */
namespace Prirorio.Sdk.Data.Payrun
{
    using System.Xml.Serialization;

    [XmlType(Namespace="http://totalchoicesbs.prirorio.com/schemas/v1/sdk")]
    public sealed class Earning : IPrirorioSynchronizationData
    {
        public string Type;
        public decimal Hours;
        public decimal Rate;
        public decimal Amount;
        public decimal DisplayRate;
        public decimal YearToDateAmount;

        [XmlArrayItem(IsNullable=false)]
        public SbaAccount[] SbaAccountList;

        public GLTran[] GLList;
    }
}
