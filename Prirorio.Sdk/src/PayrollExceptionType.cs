/*
 * Lists the kinds of payroll failure, covering connection, login and credentials, synchronization,
 * registration keys, installation state and maintenance downtime.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("1EC40C73-25AE-4b79-B090-A3A52093384E")]
    public enum PayrollExceptionType
    {
        /// <summary>
        /// Members carry no explicit values, so they number from 0 in declaration order; inserting
        /// or reordering one shifts every later value.
        /// </summary>
        NotConnected,
        MissingLoginCredentials,
        InvalidSmallBusinessInstance,
        SynchronizationError,
        SynchronizeTimedOut,
        InvalidRegistrationKey,
        LockedRegistrationKey,
        InvalidApplicationMode,
        SynchronizationAlreadyActive,
        SynchronizationTimeoutTooSmall,
        BadEnumerationCode,
        LoginError,
        BadLoginUrl,
        InvalidPayrollCredentials,
        InvalidPassportCredentials,
        InstallationNotActive,
        InstallationBlocked,
        InvalidCrk,
        UnknownCrk,
        SystemDownForMaintenance,
        LoginTimeout
    }
}
