/*
 * Hosts a hidden WebBrowser ActiveX control on a minimized, taskbar-less form and drives web login
 * pages by filling named form fields and clicking buttons through injected script. Start stores
 * the target address and runs the form's message loop. The Load handler then navigates there, and
 * each finished page raises DocumentComplete with its address and cookie so a listener can decide
 * which Submit method to call next. The Submit methods work on the document cached by the last
 * DocumentComplete, so they must be called after the matching page has loaded. The form also
 * installs itself as each document's UI handler and script-visible external object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using HtmlInterop;
using AxSHDocVw;
using mshtml;

using Prirorio.Sdk.Diagnostics;

#region Namespace
namespace Prirorio.Sdk.Security
{
    /// <summary>
    /// Hidden browser form that drives the payroll service login pages.
    /// </summary>
    [
        ComVisible( true )
    ]
    internal class PayrollServiceForm : System.Windows.Forms.Form, HtmlInterop.IDocHostUIHandler, IWinFormManager, IPayrollBrowser
    {
        #region Member Variables
        #region Strings
        private static readonly string _messageSendingLoginDetails          = "SendingLoginDetails";
        /// <summary>
        /// Message keys handed to Logger.Verbose together with the user name; the password is not
        /// passed to the logger.
        /// </summary>
        private static readonly string _messageSendingBackDoorDetails       = "SendingBackDoorDetails";
        private static readonly string _messageSendingPassportDetails       = "SendingPassportDetails";
        private const string _cscCookieToken    = "cscid=";
        #endregion

        /// <summary>
        /// Stays null until Start sets it, and the Load handler reads it, so Start must run before
        /// the form loads.
        /// </summary>
        private System.Uri _loginUri = null;
        private AxSHDocVw.AxWebBrowser browser;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Replaced on every DocumentComplete; the Submit methods read form elements from whichever
        /// page this holds.
        /// </summary>
        private mshtml.IHTMLDocument2 _currentDocument = null;

        #region ExternalEventHandlers
        #region DocHostUI Interface Implementation
        #region EnableModeless
        void HtmlInterop.IDocHostUIHandler.EnableModeless(int fEnable)
        {
        }
        #endregion

        #region FilterDataObject
        /// <summary>
        /// Returning null means no substitute data object, so the browser keeps the original one
        /// for clipboard and drag operations.
        /// </summary>
        void HtmlInterop.IDocHostUIHandler.FilterDataObject(HtmlInterop.IDataObject pDO, out HtmlInterop.IDataObject ppDORet)
        {
            ppDORet = null;
        }
        #endregion

        #region GetDropTarget
        /// <summary>
        /// A null out value leaves the browser's own drop target in place.
        /// </summary>
        void HtmlInterop.IDocHostUIHandler.GetDropTarget( HtmlInterop.IDropTarget pDropTarget,
                                        out HtmlInterop.IDropTarget ppDropTarget)
        {
            ppDropTarget = null;
        }
        #endregion

        #region GetExternal
        /// <summary>
        /// Hands this form to the page as window.external; the ComVisible attribute on the class is
        /// what lets page script call its public members.
        /// </summary>
        void HtmlInterop.IDocHostUIHandler.GetExternal(out object ppDispatch)
        {
            ppDispatch= this;
        }
        #endregion

        #region GetHostInfo
        void HtmlInterop.IDocHostUIHandler.GetHostInfo(ref HtmlInterop._DOCHOSTUIINFO pInfo)
        {
        }
        #endregion

        #region GetOptionKeyPath
        /// <summary>
        /// Null tells the browser to use its default option settings instead of a host-specific
        /// key.
        /// </summary>
        void HtmlInterop.IDocHostUIHandler.GetOptionKeyPath(out string pchKey,
                                          uint dw)
        {
            pchKey = null;
        }
        #endregion

        #region HideUI
        void HtmlInterop.IDocHostUIHandler.HideUI()
        {
        }
        #endregion

        #region OnDocWindowActivate
        void HtmlInterop.IDocHostUIHandler.OnDocWindowActivate(int fActivate)
        {
        }
        #endregion

        #region OnFrameWindowActivate
        void HtmlInterop.IDocHostUIHandler.OnFrameWindowActivate(int fActivate)
        {
        }
        #endregion

        #region ResizeBorder
        void HtmlInterop.IDocHostUIHandler.ResizeBorder(ref HtmlInterop.tagRECT prcBorder,
                                      HtmlInterop.IOleInPlaceUIWindow pUIWindow,
                                      int fRameWindow)
        {
        }
        #endregion

        #region ShowContextMenu
        void HtmlInterop.IDocHostUIHandler.ShowContextMenu( uint dwID,
                                          ref HtmlInterop.tagPOINT ppt,
                                          object pcmdtReserved,
                                          object pdispReserved)
        {
            // The COMException carries HRESULT 1 (S_FALSE), which tells MSHTML the host did not
            // handle the menu, so the browser falls back to its default behaviour.
            throw new COMException("", 1);
        }
        #endregion

        #region ShowUI
        void HtmlInterop.IDocHostUIHandler.ShowUI(uint dwID,
                                HtmlInterop.IOleInPlaceActiveObject pActiveObject,
                                HtmlInterop.IOleCommandTarget pCommandTarget,
                                HtmlInterop.IOleInPlaceFrame pFrame,
                                HtmlInterop.IOleInPlaceUIWindow pDoc)
        {
        }
        #endregion

        #region TranslateAccelerator
        void HtmlInterop.IDocHostUIHandler.TranslateAccelerator(ref HtmlInterop.tagMSG lpmsg,
                                              ref Guid pguidCmdGroup,
                                              uint nCmdID)
        {
            // Also reports S_FALSE, so the keystroke is not consumed here and the browser
            // processes it normally.
            throw new COMException("", 1);
        }
        #endregion

        #region TranslateUrl
        /// <summary>
        /// Leaves ppchURLOut untouched, so URLs are not translated.
        /// </summary>
        void HtmlInterop.IDocHostUIHandler.TranslateUrl(uint dwTranslate,
                                      ref ushort pchURLIn,
                                      IntPtr ppchURLOut)
        {
        }
        #endregion

        #region UpdateUI
        void HtmlInterop.IDocHostUIHandler.UpdateUI()
        {
        }
        #endregion

        #endregion
        #region IWinFormManager Interface Implementation
        #region CloseWinForm
        public void CloseWinForm()
        {
        }
        #endregion

        #region CanClose
        public void CanClose(int flag)
        {
        }
        #endregion
        #region LogInCompleted
        public void LogInCompleted()
        {
        }
        #endregion
        #endregion
        
        #region AxWebBrowser
        private void browser_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            // Read again on each load because the previous document object no longer matches the
            // new page.
            this._currentDocument = (mshtml.IHTMLDocument2)this.browser.Document;
            ( ( HtmlInterop.ICustomDoc )this.browser.Document ).SetUIHandler( this );
            System.Uri currentUri = new Uri(this._currentDocument.url);
            // Subscribers get the final page address and the raw cookie string of that document.
            _documentComplete(currentUri, this._currentDocument.cookie);
        }
        #endregion
        #endregion
        private event BrowserDocumentComplete _documentComplete;
        public event BrowserDocumentComplete DocumentComplete
        {
            // Synchronized locks on the instance, so subscribers can add or remove handlers from
            // other threads while the form runs its own message loop.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _documentComplete += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _documentComplete -= value;
            }
        }
        private event BrowserNavigateError _navigateError;
        public event BrowserNavigateError NavigateError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _navigateError += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _navigateError -= value;
            }
        }
        #endregion

        #region Constructors
        public PayrollServiceForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Initial value taken straight after the control is created; it is replaced once the
            // first real page raises DocumentComplete.
            this._currentDocument = (mshtml.IHTMLDocument2)this.browser.Document;
        }
        #endregion

        #region IPayrollBrowser Interface
        #region Submit Methods
        #region SubmitBackDoorLogin
        /// <summary>
        /// Expects a page with a form named Form1 holding UserName and Password inputs and a
        /// LoginButton element; the values are written into the DOM and the button is clicked by
        /// script so the page's own submit logic runs.
        /// </summary>
        public void SubmitBackDoorLogin( string username, string password )
        {
            object missing = null;
            Logger.Verbose( _messageSendingBackDoorDetails, username );

            IHTMLElementCollection forms = this._currentDocument.forms;
            IHTMLFormElement theForm = forms.item( "Form1", missing ) as IHTMLFormElement;
            IHTMLInputElement iUserName = theForm.item( "UserName", missing ) as IHTMLInputElement;
            IHTMLInputElement iPassword = theForm.item( "Password", missing ) as IHTMLInputElement;
            iUserName.value = username;
            iPassword.value = password;
            this.ExecuteScript("document.all.LoginButton.click()", "JScript");
        }
        #endregion
        #region SubmitPayrollLogin
        /// <summary>
        /// Same pattern as the other Submit methods: fills PayrollPassword on Form1 and clicks the
        /// element with id Next.
        /// </summary>
        public void SubmitPayrollLogin( string payrollPin )
        {
            object missing = null;
            IHTMLElementCollection forms = this._currentDocument.forms;
            IHTMLFormElement theForm = forms.item( "Form1", missing ) as IHTMLFormElement;
            IHTMLInputElement iPayrollPin = theForm.item( "PayrollPassword", missing ) as IHTMLInputElement;
            iPayrollPin.value = payrollPin;
            this.ExecuteScript("document.all.Next.click()", "JScript");
        }
        #endregion
        #region SubmitPassportLogin
        /// <summary>
        /// Targets a form named f1 with login and passwd inputs and clicks the SI element; the form
        /// is fetched with a direct cast rather than as.
        /// </summary>
        public void SubmitPassportLogin( string username, string password )
        {
            object missing = null;
            Logger.Verbose( _messageSendingPassportDetails, username );
            IHTMLElementCollection forms = this._currentDocument.forms;
            IHTMLFormElement theForm = (IHTMLFormElement)forms.item("f1", missing);
            IHTMLInputElement iUserName = theForm.item( "login", missing ) as IHTMLInputElement;
            IHTMLInputElement iPassword = theForm.item( "passwd", missing ) as IHTMLInputElement;
            iUserName.value = username;
            iPassword.value = password;
            this.ExecuteScript("document.all.SI.click()", "JScript");
        }
        #endregion
        public void SubmitLogOffRequest()
        {

        }
        #endregion

        #region Start
        public void Start( Uri payrollServiceUri )
        {
            // Must be stored before Application.Run, because Run fires the Load handler, which
            // navigates to this address.
            _loginUri = payrollServiceUri;
            // Blocks the calling thread in this form's message loop until the form closes, so that
            // thread becomes the form's UI thread.
            System.Windows.Forms.Application.Run(this);
        }
        #endregion

        public void Stop()
        {
        
            // Close has to run on the thread that owns the form; wrapping it in a delegate lets
            // Stop be called from another thread.
            VoidMethod closeForm = new VoidMethod(delegate
            {
                this.Close();
            });

            // Invoke waits until the UI thread has run the delegate, so Stop returns only after
            // Close has been processed.
            this.Invoke(closeForm);
        } // End Stop.
        #endregion

        #region Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =  new System.ComponentModel.ComponentResourceManager( typeof( PayrollServiceForm ) );
            browser = new AxSHDocVw.AxWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(browser)).BeginInit();
            SuspendLayout();

            this.browser.Enabled = true;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("browser.OcxState")));
            this.browser.Size = new System.Drawing.Size(1000, 640);
            this.browser.NavigateError += new AxSHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(browser_NavigateError);
            this.browser.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.browser_DocumentComplete);

            ClientSize = new System.Drawing.Size(904, 541);
            ControlBox = false;
            Controls.Add(this.browser);
            Name = "PayrollServiceForm";
            Text = "LoginForm";
            WindowState = System.Windows.Forms.FormWindowState.Minimized;
            Load += new System.EventHandler(PayrollServiceForm_Load);
            Resize += new EventHandler(PayrollServiceForm_Resize);
            Closing += new System.ComponentModel.CancelEventHandler(this.PayrollServiceForm_Closing);

            ((System.ComponentModel.ISupportInitialize)(browser)).EndInit();
            ResumeLayout(false);

            // Now bring it down
            Visible = false;
            ShowInTaskbar = false;
        }
        #endregion

        #region ExternalEventHandlers
        #region Form Level
        private void PayrollServiceForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        #endregion
        #region AxWebBrowser
        private void PayrollServiceForm_Resize(object sender, System.EventArgs e)
        {
            // Keeps the browser filling the form whenever the form's size changes.
            this.browser.Width = Width;
            this.browser.Height = Height;
        }

        private void ExecuteScript(string code, string language)
        {
            // The script runs in the live document of the control rather than in the cached
            // _currentDocument, and each missing object silently skips execution.
            if(this.browser != null)
            {
                object doc = this.browser.Document;
                if(doc != null)
                {
                    mshtml.IHTMLDocument2 html = (mshtml.IHTMLDocument2)doc;
                    if(html != null)
                    {
                        // The document's Script property is its window object, whose execScript
                        // runs the code in the page's context with the given language.
                        mshtml.IHTMLWindow2 win = (mshtml.IHTMLWindow2)html.Script;
                        win.execScript(code, language);
                    }
                }
            }
        }

        private void PayrollServiceForm_Load(object sender, System.EventArgs e)
        {
            // Navigate2 takes its arguments by ref as object, so the address is boxed as a string
            // and the optional flags, target frame, post data and headers are passed as null.
            object theURI = this._loginUri.ToString();
            object missing = null;
            this.browser.Navigate2(ref theURI,
                ref missing,
                ref missing,
                ref missing,
                ref missing);
        }

        private void browser_NavigateError(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateErrorEvent e)
        {
            System.Uri errorURI = new Uri(e.uRL.ToString());
        }
        #endregion
        #endregion
        #endregion
    }
}
#endregion
