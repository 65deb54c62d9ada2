using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Master-level view over employees. A record can be looked up three ways: from a DataRow
    /// already in hand, by the integer primary key, or by Guid. The Guid lookup lets callers find a
    /// record without knowing the local integer key. The Guid and the overload order are part of
    /// the COM contract.
    /// </summary>
    [ComVisible(true)]
    [Guid("4AB9704F-8AD4-4baa-814A-3D09F2646BA4")]
    public interface IPrirorioEmployeeView : IPrirorioBaseMasterView
    {
        /// <summary>
        /// Gets the employee from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a employee object</returns>
        IPrirorioEmployee GetEmployee(DataRow row);

        /// <summary>
        /// Using the primary key, return a employee object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">Employee ID</param>
        /// <returns>The object</returns>
        IPrirorioEmployee GetEmployee(int primaryKey);

        /// <summary>
        /// Using the guid, return a employee object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="guid">Employee GUID</param>
        /// <returns>The object</returns>
        IPrirorioEmployee GetEmployee(Guid guid);
    }
}
