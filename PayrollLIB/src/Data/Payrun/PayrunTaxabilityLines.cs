/*
 * Groups a payrun's taxability data into four arrays: reportable earnings, taxable earnings,
 * pre-tax deductions and gross amounts. Null items in each array are left out of the XML instead
 * of being written as nil elements.
 */
namespace Prirorio.Sdk.Data.Payrun
{
    using System.Xml.Serialization;

    [XmlType(Namespace="http://totalchoicesbs.prirorio.com/schemas/v1/sdk")]
    public sealed class PayrunTaxabilityLines : IPrirorioSynchronizationData
    {
        [XmlArrayItem(IsNullable = false)]
        public ReportableEarning[] ReportableEarningsList;
        
        [XmlArrayItem(IsNullable = false)]
        public TaxableEarning[] TaxableEarningsList;
        
        [XmlArrayItem(IsNullable = false)]
        public PreTaxDeduction[] PreTaxDeductionsList;
        
        [XmlArrayItem(IsNullable = false)]
        public GrossAmount[] GrossAmountsList;
    }
}
