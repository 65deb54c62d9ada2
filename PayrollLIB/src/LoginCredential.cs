/*
 * Carries a user name, password and payroll PIN for IPrirorioLoginCredential as plain read-write
 * properties, and nothing is checked or changed on the way in or out.
 */
using System;
using System.IO.IsolatedStorage;
using System.Web;
using System.Web.Services;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Simple Data Transfer Object for the LoginCredential.
    /// </summary>
    sealed class LoginCredential : IPrirorioLoginCredential
    {
        /// <summary>
        /// All three fields stay null until assigned, because the constructor sets nothing.
        /// </summary>
        private string _userName;
        private string _password;
        private string _payrollPin;

        public LoginCredential()
        {
        }

        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                this._userName = value;
            }
        }

        public string Password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
            }
        }

        public string PayrollPin
        {
            get
            {
                return this._payrollPin;
            }
            set
            {
                this._payrollPin = value;
            }
        }
    }
}
