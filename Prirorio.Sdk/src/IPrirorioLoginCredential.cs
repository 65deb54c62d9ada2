/*
 * Holds the login strings that IPrirorioPayrollInstance.LoginCredential gets or sets; COM clients
 * can write all three.
 */
using System;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
    [ComVisible(true)]
    [Guid("5A7E4660-CAAC-41aa-9A17-C61A996650D7")]
    public interface IPrirorioLoginCredential
    {
        string Password { get; set;}
        string PayrollPin { get; set;}
        string UserName { get; set;}

    }
}
