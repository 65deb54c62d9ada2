/*
 * Sets the common entity contract for Prirorio types on top of the library's base entity
 * interfaces. It covers a primary key, links to the small business and payroll instances, and
 * change-tracking state: new, dirty, deleted and change count.
 */
using System;
using Prirorio.Sdk;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Office.SmallBusinessAccounting
{
    [ComVisible(true)]
    [Guid("BF871336-E0DF-4e64-896C-F28482358C83")]
    public interface IPrirorioBaseEntity : IBaseEntityV2, IBaseEntity
    {
        /// <summary>
        /// PrimaryKey is declared as a method rather than a property.
        /// </summary>
        int PrimaryKey();
        ISmallBusinessInstance SmallBusinessInstance { get; }
        IPrirorioPayrollInstance PayrollInstance { get; }

        bool IsNew { get; }
        bool IsDirty { get; }
        bool HasBeenDeleted { get; }
        int ChangeCount { get; }
    }
}
