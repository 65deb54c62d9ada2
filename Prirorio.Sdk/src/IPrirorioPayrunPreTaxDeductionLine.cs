using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;


namespace Prirorio.Sdk
{
    /// <summary>
    /// A pre-tax deduction line, tying a deduction's taxability to one TaxType.
    /// </summary>
    [ComVisible(true)]
    [Guid("4AAF83DF-F517-47e0-BE12-FA1F3454418D")]
    public interface IPrirorioPayrunPreTaxDeductionLine
        : IPrirorioPayrunTaxabilityLine
    {
        /// <summary>
        /// The taxability rule that applies to this deduction.
        /// </summary>
        IPrirorioDeductionTaxability DeductionTaxability { get;}
        IPrirorioTaxType TaxType { get;}
        /// <summary>
        /// The kind of deduction taxability that applies on this line.
        /// </summary>
        PrirorioDeductionTaxabilityType DeductionTaxabilityType { get;}
    }

    /// <summary>
    /// The view for the payrun pretax line dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("25BB133E-385A-4292-96FB-93B2A7647FD4")]
    public interface IPrirorioPayrunPreTaxDeductionView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Gets the payrun pretax line from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a payrun Pretax line object</returns>
        IPrirorioPayrunPreTaxDeductionLine GetPayrunPreTaxDeductionLine(DataRow row);
        /// <summary>
        /// Using the primary key, return a payrun pretax line object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">PayrunPretax ID</param>
        /// <returns>The object</returns>
        IPrirorioPayrunPreTaxDeductionLine GetPayrunPreTaxDeductionLine(int primaryKey);
    }
}
