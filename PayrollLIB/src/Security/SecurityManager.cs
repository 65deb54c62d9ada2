/*
 * Logs a user onto the payroll site by driving a browser form on its own STA thread while the
 * caller blocks until the login ends. LogOn stores the URI, credentials and timeout, resets the
 * wait event and starts the thread. Each finished page raises DocumentComplete, which refreshes
 * the cookies and, based on the current state and login method, submits the next form. Reaching
 * the payroll home page or a rejected credential sets the event through EndLoginProcess, and the
 * caller then returns or throws. The browser callbacks write the state fields, and the caller
 * reads them after the wait. LogOff tears everything down.
 */
using System;
using System.Net;
using System.Threading;
using System.Web;

using Prirorio.Sdk;
using Prirorio.Sdk.Diagnostics;

namespace Prirorio.Sdk.Security
{
	/// <summary>
	/// The security manager is responsible for logging onto the PRIRORIO site and creating a cookie collection used throughout the lifetime of the PRIRORIO SMC.
	/// </summary>
	internal class SecurityManager : IPayrollLoginService
	{
		const string _coreSessionCookie = "CSCID";
		const string _aspNetSessionCookie = "ASP.Net_SessionID";

		#region Class Variables

		#region Constants

		private static readonly string _messageLoginReachedMainFrame = "LoginReachedMainFrame";
		private static readonly string _messageLoginMethodSet = "LoginMethodSet";
		private static readonly string _messageDeterminingLoginMethod = "DeterminingLoginMethod";
		private static readonly string _messageLoggingIn = "LoggingIn";
		private static readonly string _messageLoginTimeout = "LoginTimeout";
		private static readonly string _messageLoggedIn = "LoggedIn";
		private static readonly string _messageDocumentComplete = "DocumentComplete";
		private static readonly string _messageInvalidLoginState = "InvalidLoginState";
		private static readonly string _messageLoginError = "LoginError";

		#endregion

		/// <summary>
		/// Replaced, not merged, on every loaded page, so it holds only the latest page's cookies;
		/// null after LogOff.
		/// </summary>
		private CookieCollection _cookieJar;

		private Uri _loginUri;
		private Uri _payrollServiceUri;
		private TimeSpan _timeout;
		private IPrirorioLoginCredential _credentials;
		private IAsyncResult _result;
		private LoginMethod _method;
		private LoginState _state;
		private IPayrollBrowser _browser;
		private Uri _currentUri;
		private PayrollExceptionType _error;
		/// <summary>
		/// Manual-reset: once an EndLoginProcess overload sets it, it stays set until the next
		/// LogOn resets it, and setting it is what releases WaitForLogOnToComplete.
		/// </summary>
		private ManualResetEvent _event;
		private Thread _thread;

		#endregion

		#region Constructors

		public SecurityManager()
		{
			_state = LoginState.LoggedOff;
			_method = LoginMethod.Unknown;
			_event = new ManualResetEvent(false);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Splits text such as "A=1; B" on ';' and the first '=' into cookie A with value 1 and
		/// cookie B with no value. A value may itself contain '=', as in "C=ab==".
		/// </summary>
		private void BuildCookieContainer(string cookieText, Uri uri)
		{
			if (cookieText == null)
			{
				throw new ArgumentNullException("cookieText");
			}

			if (cookieText == string.Empty)
			{
				throw new ArgumentException("cookieText cannot be an empty string!", "cookieText");
			}

			_cookieJar = new CookieCollection();
			string[] cookies = cookieText.Split(';');
			foreach (string cookie in cookies)
			{
				string[] pair = cookie.Split(new char[] { '=' }, 2);
				Cookie temp = new Cookie();
				temp.Name = pair[0].Trim();
					
				if (pair.Length == 2)
				{
					temp.Value = pair[1].Trim();
				}

				temp.Secure = false;
				_cookieJar.Add(temp);
			}
		}

		/// <summary>
		/// Advances the login one step per loaded page. From LoggedOff it either finishes at once
		/// on the home page or picks a method and submits the first form. After a Passport
		/// submission it submits the payroll PIN, and after a payroll or back-door submission it
		/// waits for the home page. Any other page leaves the state as it is, so the login waits
		/// for the next page.
		/// </summary>
		private void DocumentComplete(Uri uri, string cookies)
		{
			Prirorio.Sdk.Diagnostics.Logger.Verbose(_messageDocumentComplete, uri.ToString(), _state.ToString(), _method.ToString(), "[hidden]");

			BuildCookieContainer(cookies, uri);

			_error = PayrollExceptionType.LoginError;

			switch (_state)
			{
				case LoginState.LoggedOff:
					if (IsPayrollHomePage(uri))
					{
						EndLoginProcess(LoginState.LoginComplete, uri);
					}
					else
					{
						// If the page matches neither login pattern, _method keeps its value
						// (Unknown on a fresh login), no form is sent and the state stays
						// LoggedOff until another page loads.
						DetermineLoginMethod(uri);

						switch (_method)
						{
							case LoginMethod.Passport:
								_state = LoginState.PassportLoginSubmitted;
								Browser.SubmitPassportLogin(_credentials.UserName, _credentials.Password);
								break;

							case LoginMethod.BackDoor:
								// The back-door form takes user name and password together, so it
								// skips the PIN step and goes straight to waiting for the home
								// page.
								_state = LoginState.PayrollLoginSubmitted;
								Browser.SubmitBackDoorLogin(_credentials.UserName, _credentials.Password);
								break;

							default:
								break;
						}
					}
					break;

				case LoginState.PassportLoginSubmitted:
					switch (_method)
					{
						case LoginMethod.Passport:
							// Landing back on a Passport login page after submitting means the
							// user name or password was rejected, which ends the login.
							if (IsPassportLoginPage(uri))
							{
								EndLoginProcess(PayrollExceptionType.InvalidPassportCredentials);
							}
							else
							{
								// Any other page after the Passport submission is taken as the PIN
								// form.
								_state = LoginState.PayrollLoginSubmitted;
								Browser.SubmitPayrollLogin(_credentials.PayrollPin);
							}
							break;

						default:
							throw new PayrollException(PayrollExceptionType.LoginTimeout, _messageInvalidLoginState, uri.ToString(), _state.ToString(), _method.ToString());
					}
					break;

				case LoginState.PayrollLoginSubmitted:
					if (IsPayrollHomePage(uri))
					{
						EndLoginProcess(LoginState.LoginComplete, uri);
					}
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Ends a failed login: _state is left where it was, so it is not LoginComplete, and the
		/// stored error chooses the exception the caller throws.
		/// </summary>
		private void EndLoginProcess(PayrollExceptionType error)
		{
			_error = error;
			_event.Set();
		}

		/// <summary>
		/// Ends a successful login; the URI of the page where the home page was seen becomes
		/// PayrollServiceUri.
		/// </summary>
		private void EndLoginProcess(LoginState finalState, Uri payrollServiceUri)
		{
			_state = finalState;
			_payrollServiceUri = payrollServiceUri;

			_event.Set();
		}

		/// <summary>
		/// Both checks run, so a path matching both patterns ends as BackDoor.
		/// </summary>
		private void DetermineLoginMethod(Uri uri)
		{
			if (IsPassportLoginPage(uri))
			{
				_method = LoginMethod.Passport;
				Prirorio.Sdk.Diagnostics.Logger.Verbose(_messageLoginMethodSet, _method.ToString());
			}

			if (IsPayrollBackDoorLoginPage(uri))
			{
				_method = LoginMethod.BackDoor;
				Prirorio.Sdk.Diagnostics.Logger.Verbose(_messageLoginMethodSet, _method.ToString());
			}
		}

		/// <summary>
		/// Ends the login only for InvalidCredentials, and the current state names which step was
		/// rejected. Other errors, or this error in other states, are ignored, so the wait goes on
		/// until a page ends it or the timeout expires.
		/// </summary>
		private void NavigateError(Uri uri, LoginError error)
		{
			_currentUri = uri;

			switch (error)
			{
				case LoginError.InvalidCredentials:
					switch (_state)
					{
						case LoginState.PassportLoginSubmitted:
							EndLoginProcess(PayrollExceptionType.InvalidPassportCredentials);
							break;
						case LoginState.PayrollLoginSubmitted:
							EndLoginProcess(PayrollExceptionType.InvalidPayrollCredentials);
							break;
						default:
							break;
					}
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Matches lowercased substrings of the path only, ignoring host and query, so
		/// "/ppsecure/UiLogin.SRF" matches the first check. AbsolutePath always begins with '/', so
		/// a match can't sit at index 0.
		/// </summary>
		private bool IsPassportLoginPage(Uri uri)
		{
			if (uri.AbsolutePath.ToLower().IndexOf("uilogin.srf") > 0)
			{
				return true;
			}

			if (uri.AbsolutePath.ToLower().IndexOf("uisecure.srf") > 0)
			{
				return true;
			}

			if (uri.AbsolutePath.ToLower().IndexOf("secure.srf") > 0)
			{
				return true;
			}

			return false;
		}

		private bool IsPayrollLoginPage(Uri uri)
		{
			if (uri.AbsolutePath.ToLower().IndexOf("payrollpassword.aspx") > 0)
			{
				return true;
			}

			return false;
		}

		private bool IsPayrollBackDoorLoginPage(Uri uri)
		{
			if (uri.AbsolutePath.ToLower().IndexOf("login.aspx") > 0)
			{
				return true;
			}

			return false;
		}

		private bool IsPayrollHomePage(Uri uri)
		{
			if (uri.AbsolutePath.ToLower().IndexOf("cmnmainframe.aspx") > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// A timeout throws from WaitForLogOnToComplete before the state is checked. Otherwise a
		/// state other than LoginComplete becomes a PayrollException whose argument depends on the
		/// error: the error name for a timeout, the login URI for LoginError, and none for rejected
		/// credentials.
		/// </summary>
		private void LaunchBrowserAndNavigateToLoginUri(Uri loginUri)
		{
			Prirorio.Sdk.Diagnostics.Logger.Info(_messageLoggingIn);

			ParameterizedThreadStart threadStart = new ParameterizedThreadStart(RunBrowser);
			_thread = new Thread(threadStart);
			_thread.TrySetApartmentState(ApartmentState.STA);
			_thread.Start(loginUri);

			WaitForLogOnToComplete();

			if (_state != LoginState.LoginComplete)
			{
				switch(_error)
				{
					case PayrollExceptionType.LoginTimeout:
						throw new PayrollException(_error, Messages.GetMessage(_error.ToString()), _error.ToString());

					case PayrollExceptionType.LoginError:
						throw new PayrollException(_error, Messages.GetMessage(_error.ToString()), _loginUri.ToString());

					case PayrollExceptionType.InvalidPassportCredentials:
					case PayrollExceptionType.InvalidPayrollCredentials:
						throw new PayrollException(_error, Messages.GetMessage(_error.ToString()));

					default:
						break;
				}
			}

			Prirorio.Sdk.Diagnostics.Logger.Info(_messageLoggedIn);
		}

		private void RunBrowser(object loginUri)
		{
			if (_browser == null)
			{
				// Creating the form through the setter hooks its events to this object before
				// Start. A browser assigned earlier is reused instead.
				Browser = new PayrollServiceForm();
			}

			_browser.Start((Uri)loginUri);
		}

		private void WaitForLogOnToComplete()
		{
			// WaitOne returns false when the timeout passes with the event still unset; the
			// message gives the timeout in seconds.
			if (!_event.WaitOne(_timeout, false))
			{
				throw new PayrollException(PayrollExceptionType.LoginTimeout, _messageLoginTimeout, _timeout.TotalSeconds.ToString());
			}
		}

		#endregion

		#region IPayrollLoginService Members

		/// <summary>
		/// TimeSpan(long) counts 100-nanosecond ticks, so 300,000,000 means 30 seconds.
		/// </summary>
		public void LogOn(Uri loginUri, IPrirorioLoginCredential credentials, long timeout)
		{
			if (timeout <= 0)
			{
				throw new ArgumentException("The timeout parameter must be greater than zero!", "timeout");
			}

			LogOn(loginUri, credentials, new TimeSpan(timeout));
		}

		/// <summary>
		/// Per-login state is reset before the thread starts because its callbacks write these
		/// fields; _error starts as LoginTimeout.
		/// </summary>
		public void LogOn(Uri loginUri, IPrirorioLoginCredential credentials, TimeSpan timeout)
		{
			if (loginUri == null)
			{
				throw new ArgumentNullException("loginUri");
			}

			if (credentials == null)
			{
				throw new ArgumentNullException("credentials");
			}

			_loginUri = loginUri;
			_timeout = timeout;
			_credentials = credentials;
			_cookieJar = new CookieCollection();
			_error = PayrollExceptionType.LoginTimeout;
			// A signal left from an earlier login must not end this one.
			_event.Reset();

			LaunchBrowserAndNavigateToLoginUri(loginUri);
		}

		/// <summary>
		/// Each step checks for null, so calling this with no browser or thread only resets the
		/// fields. The log-off request is sent before the browser stops and the thread is aborted.
		/// </summary>
		public void LogOff()
		{
			if (_browser != null)
			{
				_browser.SubmitLogOffRequest();
				_browser.Stop();
				_browser = null;
			}

			if (_thread != null)
			{
				_thread.Abort();
			}
			_thread = null;
			_cookieJar = null;
			_currentUri = null;
			_state = LoginState.LoggedOff;
			_method = LoginMethod.Unknown;
		}

		public IPayrollBrowser Browser
		{
			get
			{
				return _browser;
			}
			// Every assignment adds this object's handlers to the new browser, so assigning the
			// same browser twice makes each page drive the login twice.
			set
			{
				_browser = value;
				_browser.DocumentComplete += new BrowserDocumentComplete(this.DocumentComplete);
				_browser.NavigateError += new BrowserNavigateError(this.NavigateError);
			}
		}

		public System.Net.CookieCollection Cookies
		{
			get
			{
				return _cookieJar;
			}
		}

		public Uri PayrollServiceUri
		{
			get
			{
				return _payrollServiceUri;
			}
		}

		#endregion
	}
}
