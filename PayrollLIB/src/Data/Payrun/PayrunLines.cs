/*
 * Groups a payrun's earning, deduction and tax lines into three arrays for XML serialization;
 * because of XmlArrayItem(IsNullable=false), null items in these arrays are not written as nil
 * elements.
 */
namespace Prirorio.Sdk.Data.Payrun
{
    using System.Xml.Serialization;

    [XmlType(Namespace="http://totalchoicesbs.prirorio.com/schemas/v1/sdk")]
    public sealed class PayrunLines : IPrirorioSynchronizationData
    {
        [XmlArrayItem(IsNullable=false)]
        public Earning[] EarningList;
        
        [XmlArrayItem(IsNullable=false)]
        public Deduction[] DeductionList;
        
        [XmlArrayItem(IsNullable=false)]
        public Tax[] TaxList;
    }
}
