using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data.SqlTypes;

namespace Prirorio.Sdk
{
    /// <summary>
    /// A disbursement paid by direct deposit. SequenceNumber orders the deposits when one summary
    /// line is split into several of them. TransitNumber is kept as a string so that leading zeros
    /// are not lost.
    /// </summary>
    [ComVisible(true)]
    [Guid("0010E480-87E0-45f0-9642-66A7861241CF")]
    public interface IPrirorioPayrunDepositLine
        : IPrirorioPayrunDisbursementLine
    {
        /// <summary>
        /// Sequence of this deposit
        /// </summary>
        int SequenceNumber { get;}
        /// <summary>
        /// Transit Number of bank 
        /// Note - there are discrepancies in a few of the data sources 
        /// within the SBA Databases dealing with the data type of this value and the length
        /// </summary>
        string TransitNumber { get;}
        /// <summary>
        /// Number of account
        /// </summary>
        string AccountNumber { get;}
        /// <summary>
        /// Name of the bank
        /// </summary>
        string BankName { get;}
        /// <summary>
        /// Type of the account
        /// </summary>
        PrirorioBankAccountType AccountType { get;}
    }
}
