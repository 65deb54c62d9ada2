using System;

namespace Prirorio.Sdk {
	/// <summary>
	/// Delegate that is fired when the browser's DocumentComplete event
	/// is fired using the specified URL
	/// </summary>
	public delegate void BrowserDocumentComplete(Uri uri, string cookies);
  #region Browser Events Delegates
  /// <summary>
	/// Delegate that is fired when the browser's NavigateError event is fired
	/// using the specified URL and error
	/// </summary>
	public delegate void BrowserNavigateError(Uri uri, LoginError error);

	#endregion

  /// <summary>
	/// Interface that defines a thin Internet explorer browser interface
	/// that is used by Prirorio to drive the passport and payroll login processes
	/// </summary>
	public interface IPayrollBrowser  {
    /// <summary>
    /// Event that informs receivers that the document has been downloaded
    /// </summary>
		event BrowserDocumentComplete DocumentComplete;

    /// <summary>
    /// Event that informs receivers that there has been a navigation error
    /// </summary>
		event BrowserNavigateError NavigateError;

    /// <summary>
    /// Method that submits a backdoor login request with the specified
    /// username and password
    /// </summary>
    /// <param name="username">prirorio user's username</param>
    /// <param name="password">prirorio user's password</param>
		void SubmitBackDoorLogin(string username, string password);

		/// <summary>
    /// Method that submits a payroll login using the specified crk
    /// </summary>
    /// <param name="payrollPin">prirorio crk, auth token, channel</param>
		void SubmitPayrollLogin(string payrollPin);

    /// <summary>
    /// Method that submits a payroll login using the specified username and
    /// password
    /// </summary>
    /// <param name="username">prirorio user's username</param>
    /// <param name="password">prirorio user's passord</param>
		void SubmitPassportLogin(string username, string password);

		/// <summary>
    /// Method that starts the browser using the specified initial url
    /// </summary>
    /// <param name="payrollServiceUri">initial payroll url</param>
		void Start(Uri payrollServiceUri);

		/// <summary>
    /// stops the browser session
    /// </summary>
		void Stop();

		/// <summary>
    /// Method that submits a logoff request
    /// </summary>
		void SubmitLogOffRequest();
	}
}
