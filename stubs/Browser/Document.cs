// Stand-in for the Windows-only browser control's COM wrappers: the objects behind the mshtml and
// HtmlInterop interfaces, written from the project's caller, Security/PayrollServiceForm.cs. A page's
// <form>, <input> and <button> elements are read with a small parser; there is no script engine.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using AxSHDocVw;
using HtmlInterop;
using mshtml;

namespace BrowserStandIn
{
    /// <summary>
    /// Reads a loaded page's form, input and button tags into form and control objects with regular
    /// expressions, after dropping comments, script and style blocks, and runs no script, unlike
    /// mshtml: execScript accepts only "document.all.X.click()" and traces anything else as
    /// ignored. For that one script it finds the first control whose name or id is X. If that
    /// control is a submit control, it encodes the fields of the control's form, with their current
    /// values, as UTF-8 url-encoded data and hands the POST to the browser control, which starts it
    /// later.
    /// </summary>
    internal sealed class HtmlDocumentObject : IHTMLDocument2, ICustomDoc
    {
        private static readonly Regex Ignored = new Regex(@"<!--.*?-->|<(script|style)\b.*?</\1\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex FormTag = new Regex(@"<form\b((?:[^>""']|""[^""]*""|'[^']*')*)>(.*?)(?=</form\s*>|<form\b|$)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex ControlTag = new Regex(@"<(input|button)\b((?:[^>""']|""[^""]*""|'[^']*')*)>", RegexOptions.IgnoreCase);
        private static readonly Regex Attribute = new Regex(@"([^\s=/""'<>]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+)))?");
        private static readonly Regex Click = new Regex(@"^\s*document\.all\.([\w$]+)\.click\(\s*\)\s*;?\s*$");

        private readonly AxWebBrowser _browser;
        private readonly Uri _uri;
        private readonly List<FormObject> _forms = new List<FormObject>();
        private readonly HtmlWindowObject _window;

        internal HtmlDocumentObject(AxWebBrowser browser, Uri uri, string html)
        {
            _browser = browser;
            _uri = uri;
            _window = new HtmlWindowObject(this);
            foreach (Match f in FormTag.Matches(Ignored.Replace(html, "")))
            {
                FormObject form = new FormObject(Attributes(f.Groups[1].Value));
                foreach (Match c in ControlTag.Matches(f.Groups[2].Value))
                    form.Controls.Add(new InputObject(form, c.Groups[1].Value.ToLowerInvariant(), Attributes(c.Groups[2].Value)));
                _forms.Add(form);
            }
        }

        private static Dictionary<string, string> Attributes(string text)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Attribute.Matches(text))
            {
                string name = m.Groups[1].Value;
                if (result.ContainsKey(name)) continue;    // the first one counts
                string value = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
                result[name] = WebUtility.HtmlDecode(value);
            }
            return result;
        }

        public string url { get { return _uri.AbsoluteUri; } }
        public string cookie { get { return _browser.CookiesFor(_uri); } }
        public IHTMLElementCollection forms { get { return new ElementList(_forms.ConvertAll(f => (NamedObject)f)); } }
        public object Script { get { return _window; } }
        public void SetUIHandler(IDocHostUIHandler pUIHandler) { }   // kept by the real document; never called back here

        internal object Execute(string code)
        {
            Match m = Click.Match(code ?? "");
            if (!m.Success)
            {
                Trace.TraceWarning("BrowserStandIn: script not understood, ignored: {0}", code);
                return null;
            }
            InputObject target = null;
            foreach (FormObject form in _forms)
                foreach (InputObject c in form.Controls)
                    if (target == null && c.Is(m.Groups[1].Value)) target = c;
            if (target == null || !target.IsSubmit)
            {
                Trace.TraceWarning("BrowserStandIn: no submit button {0} on {1}", m.Groups[1].Value, url);
                return null;
            }
            Submit(target.Form, target);
            return null;
        }

        // Builds the form's data set now, with the values as they stand, and queues its POST.
        private void Submit(FormObject form, InputObject submitter)
        {
            StringBuilder data = new StringBuilder();
            foreach (InputObject c in form.Controls)
                if (!string.IsNullOrEmpty(c.Name) && (!c.IsSubmit || c == submitter))
                    Append(data, c.Name, c.value);
            string action = form.Attribute("action");
            Uri target = string.IsNullOrEmpty(action) ? _uri : new Uri(_uri, action);
            _browser.QueueNavigation(target, Encoding.UTF8.GetBytes(data.ToString()), url);
        }

        private static void Append(StringBuilder data, string name, string value)
        {
            if (data.Length > 0) data.Append('&');
            data.Append(WebUtility.UrlEncode(name)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
        }
    }

    internal sealed class HtmlWindowObject : IHTMLWindow2
    {
        private readonly HtmlDocumentObject _document;
        internal HtmlWindowObject(HtmlDocumentObject document) { _document = document; }
        public object execScript(string code, string language) { return _document.Execute(code); }
    }

    internal abstract class NamedObject
    {
        private readonly Dictionary<string, string> _attributes;
        protected NamedObject(Dictionary<string, string> attributes) { _attributes = attributes; }
        internal string Attribute(string name) { string v; return _attributes.TryGetValue(name, out v) ? v : null; }
        internal string Name { get { return Attribute("name"); } }
        internal bool Is(string name) { return name == Name || name == Attribute("id"); }
    }

    // Lookup of the element whose name or id is name; null when none is.
    internal sealed class ElementList : IHTMLElementCollection
    {
        private readonly List<NamedObject> _items;
        internal ElementList(List<NamedObject> items) { _items = items; }

        public object item(object name, object index) { return _items.Find(o => o.Is((string)name)); }
    }

    internal sealed class FormObject : NamedObject, IHTMLFormElement
    {
        internal readonly List<InputObject> Controls = new List<InputObject>();
        internal FormObject(Dictionary<string, string> attributes) : base(attributes) { }
        public object item(object name, object index) { return new ElementList(Controls.ConvertAll(c => (NamedObject)c)).item(name, index); }
    }

    internal sealed class InputObject : NamedObject, IHTMLInputElement
    {
        internal readonly FormObject Form;
        internal readonly bool IsSubmit;

        internal InputObject(FormObject form, string tag, Dictionary<string, string> attributes) : base(attributes)
        {
            Form = form;
            string type = (Attribute("type") ?? "").ToLowerInvariant();
            IsSubmit = type == "submit" || tag == "button" && type == "";
            value = Attribute("value");
        }

        private string _value;
        public string value { get { return _value; } set { _value = value ?? ""; } }
    }
}
