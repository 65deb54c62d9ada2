/*
 * Extends the taxability line for taxable earnings, adding the earnings-taxability record and the
 * tax type the amount is counted under.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    [ComVisible(true), Guid("A2DD664F-6959-4873-9AF0-4BA303792CC4")]
    public interface IPrirorioPayrunTaxableEarningLine : 
        IPrirorioPayrunTaxabilityLine,
        IPrirorioBaseChildEntity,
        IExternalChildEntityV2
    {        
        IPrirorioEarningsTaxability EarningsTaxability { get; }
        IPrirorioTaxType TaxType { get; }
    }
}
