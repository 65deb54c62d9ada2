/*
 * Event arguments carrying a settable cookie container, null until assigned.
 */
using System.Net;

namespace Prirorio.Sdk {
	internal sealed class SdkEventArgs : IPrirorioSdkEventArgs {
		private CookieContainer _cookies;

		public SdkEventArgs() {
		}

		public CookieContainer Cookies {
			get { return _cookies; }
			set { _cookies = value; }
		}
	}
}
