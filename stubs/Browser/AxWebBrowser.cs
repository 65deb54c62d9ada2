// Stand-in for the Windows-only browser control's COM wrappers (namespace AxSHDocVw), written from the
// project's caller, Security/PayrollServiceForm.cs. A plain control that loads pages over HTTP with a cookie
// jar kept across navigations and raises DocumentComplete / NavigateError on the control's thread, one page
// at a time, each after the handler of the previous one has returned. It draws nothing and runs no script.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrowserStandIn;

namespace AxSHDocVw
{
    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);
    public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object sender, DWebBrowserEvents2_NavigateErrorEvent e);

    public class DWebBrowserEvents2_DocumentCompleteEvent { }

    public class DWebBrowserEvents2_NavigateErrorEvent
    {
        /// <summary>The absolute address that failed, as a string.</summary>
        public object uRL;
        public DWebBrowserEvents2_NavigateErrorEvent(object uRL) { this.uRL = uRL; }
    }

    public class AxWebBrowser : Control, ISupportInitialize
    {
        private const int MaxRedirects = 20;
        private readonly CookieContainer _cookies = new CookieContainer();
        private HtmlDocumentObject _document;
        // Counts navigations; a result whose number is no longer the latest is dropped.
        private int _navigation;
        private bool _raising;
        private readonly Queue<MethodInvoker> _pending = new Queue<MethodInvoker>();

        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
        public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;

        public AxHost.State OcxState { get; set; }

        /// <summary>The current page (an mshtml.IHTMLDocument2 and HtmlInterop.ICustomDoc); null before the
        /// first page has loaded.</summary>
        public object Document { get { return _document; } }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Starts loading URL (a string or Uri) and returns at once; the other arguments are ignored.</summary>
        public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            if (URL == null) throw new ArgumentNullException("URL");
            Start(new Uri(URL.ToString(), UriKind.Absolute), "GET", null, null);
        }

        /// <summary>Queues a form's POST from a page's script (see HtmlWindowObject): the navigation
        /// starts after the running event handler has returned.</summary>
        internal void QueueNavigation(Uri uri, byte[] body, string referer)
        {
            Post(delegate { Start(uri, "POST", body, referer); });
        }

        private void Start(Uri uri, string method, byte[] body, string referer)
        {
            EnsureHandle();
            int id = Interlocked.Increment(ref _navigation);
            ThreadPool.QueueUserWorkItem(delegate { Fetch(id, uri, method, body, referer); });
        }

        private void EnsureHandle()
        {
            if (!IsHandleCreated && !IsDisposed && !InvokeRequired)
            {
                IntPtr unused = Handle;
            }
        }

        // Runs on a pool thread; hands the result to the control's thread.
        private void Fetch(int id, Uri uri, string method, byte[] body, string referer)
        {
            Uri current = uri;
            try
            {
                for (int hop = 0; ; hop++)
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(current);
                    request.Method = method;
                    request.AllowAutoRedirect = false;     // followed below, so that every hop's cookies land in the jar
                    request.CookieContainer = _cookies;
                    request.Proxy = null;                  // the pages are served on this machine
                    request.UserAgent = "Mozilla/4.0 (compatible; BrowserStandIn)";
                    request.Accept = "*/*";
                    request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                    request.Timeout = 30000;
                    if (referer != null) request.Referer = referer;
                    if (body != null)
                    {
                        request.ContentType = "application/x-www-form-urlencoded";
                        request.ContentLength = body.Length;
                        using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
                    }

                    HttpWebResponse response;
                    try
                    {
                        response = (HttpWebResponse)request.GetResponse();
                    }
                    catch (WebException ex)
                    {
                        response = ex.Response as HttpWebResponse;
                        if (response == null) throw;
                    }

                    using (response)
                    {
                        int status = (int)response.StatusCode;
                        string location = response.Headers["Location"];
                        if (status >= 300 && status < 400 && !string.IsNullOrEmpty(location))
                        {
                            if (hop >= MaxRedirects) throw new WebException("Too many redirects.");
                            referer = null;
                            current = new Uri(current, location);
                            if (status != 307 && status != 308)
                            {
                                method = "GET";
                                body = null;
                            }
                            continue;
                        }
                        if (status >= 400)
                        {
                            Deliver(id, null, current);
                            return;
                        }
                        Deliver(id, new HtmlDocumentObject(this, current, ReadText(response)), current);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("BrowserStandIn: loading {0} failed: {1}", current, ex.Message);
                Deliver(id, null, current);
            }
        }

        private static string ReadText(HttpWebResponse response)
        {
            Encoding encoding = Encoding.UTF8;
            try
            {
                if (!string.IsNullOrEmpty(response.CharacterSet)) encoding = Encoding.GetEncoding(response.CharacterSet);
            }
            catch (ArgumentException) { }
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding, true))
                return reader.ReadToEnd();
        }

        // A page (document != null) or a failure, raised on the control's thread.
        private void Deliver(int id, HtmlDocumentObject document, Uri uri)
        {
            MethodInvoker raise = delegate
            {
                if (id != _navigation) return;             // a newer navigation replaced this one
                if (document != null)
                {
                    _document = document;
                    var e = new DWebBrowserEvents2_DocumentCompleteEvent();
                    Raise(DocumentComplete, "DocumentComplete", h => ((DWebBrowserEvents2_DocumentCompleteEventHandler)h)(this, e));
                }
                else
                {
                    var e = new DWebBrowserEvents2_NavigateErrorEvent(uri.AbsoluteUri);
                    Raise(NavigateError, "NavigateError", h => ((DWebBrowserEvents2_NavigateErrorEventHandler)h)(this, e));
                }
            };
            Post(delegate { Dispatch(raise); });
        }

        // One event at a time: a page that arrives while a handler is still running (say, pumping
        // messages) waits until that handler has returned.
        private void Dispatch(MethodInvoker raise)
        {
            if (_raising)
            {
                _pending.Enqueue(raise);
                return;
            }
            _raising = true;
            try { raise(); }
            finally { _raising = false; }
            if (_pending.Count > 0)
            {
                MethodInvoker next = _pending.Dequeue();
                Post(delegate { Dispatch(next); });
            }
        }

        private void Post(MethodInvoker action)
        {
            try
            {
                if (IsDisposed || !IsHandleCreated) return;
                BeginInvoke(action);
            }
            catch (InvalidOperationException) { }         // the window closed meanwhile
        }

        // Calls each subscriber in turn; what one throws is written to the trace, as the control's event
        // sinks swallowed it, so that the message loop goes on.
        private void Raise(Delegate handlers, string name, Action<Delegate> call)
        {
            if (handlers == null) return;
            foreach (Delegate handler in handlers.GetInvocationList())
            {
                try
                {
                    call(handler);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("BrowserStandIn: a {0} handler threw: {1}", name, ex);
                }
            }
        }

        /// <summary>The script-visible cookies for uri, as "n1=v1; n2=v2".</summary>
        internal string CookiesFor(Uri uri)
        {
            StringBuilder text = new StringBuilder();
            foreach (Cookie c in _cookies.GetCookies(uri))
            {
                if (c.HttpOnly || c.Expired) continue;
                if (text.Length > 0) text.Append("; ");
                text.Append(c.Name).Append('=').Append(c.Value);
            }
            return text.ToString();
        }
    }
}
