/*
 * Carries one payrun deduction for XML serialization: its type, amount, year-to-date amount,
 * whether the employer pays it, and its account and GL lists.
 */
namespace Prirorio.Sdk.Data.Payrun
{
    using System.Xml.Serialization;

    [XmlType(Namespace="http://totalchoicesbs.prirorio.com/schemas/v1/sdk")]
    public sealed class Deduction : IPrirorioSynchronizationData
    {
        public string Type;
        public decimal Amount;
        public bool EmployerPaid;
        public decimal YearToDateAmount;
        
        [XmlArrayItem(IsNullable=false)]
        public SbaAccount[] SbaAccountList;

        public GLTran[] GLList;
    }
}
