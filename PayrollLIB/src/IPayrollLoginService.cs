using System;
using System.Net;

namespace Prirorio.Sdk {

  /// <summary>
  /// Interface that defines the login service that is used to
  /// login and logout of the Prirorio payroll service
  /// </summary>
	public interface IPayrollLoginService  {

    /// <summary>
    /// Method that logs on to the specified Prirorio login uri using
    /// the specified credentials.  The login process will end after
    /// the specified timeout if it has not completed
    /// </summary>
    /// <param name="loginUri">prirorio login uri</param>
    /// <param name="credentials">prirorio user credentials</param>
    /// <param name="timeout">login timeout in seconds</param>
    void LogOn(Uri loginUri, IPrirorioLoginCredential credentials, long timeout);

    /// <summary>
    /// Method that logs on to the specified Prirorio login uri using
    /// the specified credentials.  The login process will end after
    /// the specified timeout has elapsed if it has not completed
    /// </summary>
    /// <param name="loginUri">prirorio login uri</param>
    /// <param name="credentials">prirorio user credentials</param>
    /// <param name="timeout">login timespan</param>
    void LogOn(Uri loginUri, IPrirorioLoginCredential credentials, TimeSpan timeout);

    /// <summary>
    /// Method that logs off the current login session if it is logged on
    /// </summary>
		void LogOff();

		/// <summary>
    /// Property that controls the thin internet explorer browser
    /// that is used for the login and logoff process
    /// </summary>
		IPayrollBrowser Browser {
			// Settable so a caller can supply the browser that drives the login pages.
			get;
			set;
		}

		/// <summary>
    /// Cookies associated with the login session
    /// </summary>
		CookieCollection Cookies {
			// Read-only; cookies come from the login session rather than being set by callers.
			get;
		}

		/// <summary>
    /// Url of the Prirorio service using the specified logged on
    /// session
    /// </summary>
		Uri PayrollServiceUri {
			// The uri is tied to the logged-on session, so it should be read after LogOn has
			// finished.
			get;
		}
	}
}
