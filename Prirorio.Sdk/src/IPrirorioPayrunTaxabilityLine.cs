/*
 * Base contract for per-employee taxability amounts in a pay run, tying each amount to its check
 * date, pay run, summary line and jurisdiction.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Data.SqlTypes;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    [ComVisible(true), Guid("A998CC1E-E5D9-43ba-A4A2-5EED780111AA")]
    public interface IPrirorioPayrunTaxabilityLine : 
        IPrirorioBaseChildEntity,
        IExternalChildEntityV2
    {        
        decimal Amount { get; }
        SqlDateTime CheckDate { get; }
        
        IPrirorioEmployee Employee { get; }
        IPrirorioPayrun Payrun { get; }
        IPrirorioPayrunSummaryLine SummaryLine { get; }
        int PayrunTaxabilityLineID { get; }
        IPrirorioJurisdiction Jurisdiction { get; }
        /// <summary>
        /// LineType tells which kind of taxability line this is; the taxable earning line extends
        /// this interface with its own members.
        /// </summary>
        PrirorioPayrunTaxabilityLineType LineType { get; }

    }
}
