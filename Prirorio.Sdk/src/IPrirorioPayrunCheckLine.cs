using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data.SqlTypes;

namespace Prirorio.Sdk
{
    /// <summary>
    /// A disbursement paid by paper check. ClearedDate is a SqlDateTime, so it can be SQL null
    /// while the check has not cleared.
    /// </summary>
    [ComVisible(true)]
    [Guid("7D659383-19C0-422a-9D6F-F96604A82BF1")]
    public interface IPrirorioPayrunCheckLine
        : IPrirorioPayrunDisbursementLine
    {
        /// <summary>
        ///  The check number
        /// </summary>
        int CheckNumber { get;}
        /// <summary>
        ///   The cleared date of this check
        /// </summary>
        SqlDateTime ClearedDate { get;}
        /// <summary>
        ///    The PrirorioCompanyBankAccount object.
        /// </summary>
        IPrirorioCompanyBankAccount Bank { get;}
    }
}
