namespace Prirorio.Sdk {
  /// <summary>
  /// Errors that can be reported during the login process
  /// </summary>
	public enum LoginError
	{
		/// <summary>
		/// Raised through BrowserNavigateError together with the uri that failed.
		/// </summary>
		InvalidCredentials,
		InstallationNotActive,
		InstallationBlocked,
		InvalidCrk,
		UnknownCrk,
		SystemDownForMaintenance
	}
}
