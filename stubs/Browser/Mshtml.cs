// Stand-in for the Windows-only browser control's COM wrappers (namespace mshtml), written from the
// project's caller, Security/PayrollServiceForm.cs. Only the members that caller uses; the objects behind
// them are in Document.cs.
namespace mshtml
{
    public interface IHTMLDocument2
    {
        /// <summary>Absolute address of the page, after redirects.</summary>
        string url { get; }
        /// <summary>The script-visible cookies for url, as "n1=v1; n2=v2" (HttpOnly ones left out).</summary>
        string cookie { get; }
        IHTMLElementCollection forms { get; }
        /// <summary>The page's window, an IHTMLWindow2.</summary>
        object Script { get; }
    }

    public interface IHTMLElementCollection
    {
        /// <summary>The element whose name or id is name; null when none is.</summary>
        object item(object name, object index);
    }

    public interface IHTMLFormElement
    {
        /// <summary>The form's control whose name or id is name; null when none is.</summary>
        object item(object name, object index);
    }

    public interface IHTMLInputElement
    {
        string value { get; set; }
    }

    public interface IHTMLWindow2
    {
        /// <summary>Understands only "document.all.X.click()": it queues the submission of X's form and
        /// returns at once.</summary>
        object execScript(string code, string language);
    }
}
