/*
 * Declares a company bank account as a date-effective child of a company with read-only bank
 * identifiers, and a view that resolves such accounts either from a DataRow or by integer primary
 * key.
 */
using System;
using System.Data;
using Prirorio.Office.SmallBusinessAccounting;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	#region IPrirorioCompanyBankAccount Interface
	[ComVisible(true)]
    [Guid("805795B3-B410-4443-B4DD-2ED0AEB77D6F")]
    public interface IPrirorioCompanyBankAccount : IPrirorioBaseChildEntity, IPrirorioDateEffectiveEntity
	{
		#region Native Data Members
        int CompanyBankAccountID { get; }

        /// <summary>
        /// Back-reference to the owning company, whose BankAccounts property returns the view
        /// declared below.
        /// </summary>
        IPrirorioCompany Company { get; }

        string BankCode { get; }

        string BankAccountNo { get; }

        string BankName { get; }

        string BankTransitNo { get; }
        #endregion

    }



	[ComVisible(true)]
    [Guid("715AA0AB-F756-452a-A73A-3AC65868F0D2")]
    public interface IPrirorioCompanyBankAccountView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Two lookup paths: one wraps an already-loaded DataRow, the other takes an integer
        /// primary key.
        /// </summary>
        IPrirorioCompanyBankAccount GetCompanyBankAccount(DataRow row);
        IPrirorioCompanyBankAccount GetCompanyBankAccount(int primaryKey);
    }
    #endregion
}
