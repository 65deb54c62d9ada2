using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;

namespace Prirorio.Sdk
{
    /// <summary>
    /// A deduction on a payrun. EmployerPaid marks deductions the employer pays instead of the
    /// employee. GLTransactions lists the ledger lines posted for this deduction.
    /// </summary>
    [ComVisible(true)]
    [Guid("6E10939B-20D4-44ee-8385-5092F3133858")]
    public interface IPrirorioPayrunDeductionLine
        : IPrirorioPayrunLine
    {
        /// <summary>
        /// Indicates wheter this payment was employer paid or not
        /// </summary>
        bool EmployerPaid { get;}
        /// <summary>
        /// The category of the payrun
        /// </summary>
        string Category { get;}
        /// <summary>
        /// The Employee Deducation object.  
        /// </summary>
        IPrirorioEmployeeDeduction EmployeeDeduction { get;}
        /// <summary>
        /// The GLTransaction collection
        /// </summary>
        IPrirorioGLTransView GLTransactions { get;}
    }
    /// <summary>
    /// The view for the payrun deduction line dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("6C2F8D86-C572-473f-8C7D-18FFFE7F0EC0")]
    public interface IPrirorioPayrunDeductionView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Gets the payrun Deduction line from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a payrun Deduction line object</returns>
        IPrirorioPayrunDeductionLine GetPayrunDeductionLine(DataRow row);
        /// <summary>
        /// Using the primary key, return a payrun Deduction line object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">PayrunDeduction ID</param>
        /// <returns>The object</returns>
        IPrirorioPayrunDeductionLine GetPayrunDeductionLine(int primaryKey);
    }
}
