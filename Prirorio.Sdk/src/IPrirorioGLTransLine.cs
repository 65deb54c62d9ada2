using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;

namespace Prirorio.Sdk
{
    /// <summary>
    /// One ledger line of a payrun line, reached through GLTransactions. Account is an integer ID
    /// rather than an account object. Credit and Debit are separate amounts, not one signed value.
    /// </summary>
    public interface IPrirorioGLTransLine : IPrirorioBaseChildEntity
    {
        /// <summary>
        /// The ID of the account
        /// </summary>
        int Account { get;}
        /// <summary>
        ///   The credit amount to this account
        /// </summary>
        decimal Credit { get;}
        /// <summary>
        ///   The debit amount to this account
        /// </summary>
        decimal Debit { get;}
    }
    /// <summary>
    /// The view for the GLTrans dataset
    /// </summary>
	[ComVisible(true)]
	[Guid("67247adc-c622-4b0a-9107-4ad7ec382bc8")]
	public interface IPrirorioGLTransView : IPrirorioBaseChildView
	{
		/// <summary>
		/// Gets the GLTrans line from a data row
		/// </summary>
		/// <param name="row">The row</param>
		/// <returns>The instance as a GLTrans line object</returns>
		IPrirorioGLTransLine GetGLTransLine(DataRow row);
		/// <summary>
		/// Using the primary key, return a GLTrans line object mapped to 
		/// the corresponding record
		/// </summary>
		/// <param name="primaryKey">GLTrans ID</param>
		/// <returns>The object</returns>
		IPrirorioGLTransLine GetGLTransLine(int primaryKey);
	}
}
