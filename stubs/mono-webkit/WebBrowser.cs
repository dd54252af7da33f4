// A stand-in for the browser engine of Mono's WebBrowser control (MONO_BROWSER_ENGINE=webkit loads
// it): it renders nothing. It keeps the page's HTML as text, shows that text without its tags, and
// raises the load events that the control turns into DocumentCompleted and Navigating. Members
// that no caller uses are empty or return defaults.
using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser
    {
        Control m_Control;
        TextBox m_txtPage;
        readonly Document m_Document;
        readonly Navigation m_Navigation;

        public WebBrowser()
        {
            m_Document = new Document(this);
            m_Navigation = new Navigation(this);
        }

        public bool Load(IntPtr handle, int width, int height)
        {
            // The handle is the WebBrowser control's: the page's text is shown inside it.
            m_Control = Control.FromHandle(handle);
            m_txtPage = new TextBox();
            m_txtPage.Multiline = true;
            m_txtPage.ReadOnly = true;
            m_txtPage.ScrollBars = ScrollBars.Vertical;
            m_txtPage.Dock = DockStyle.Fill;
            m_Control.Controls.Add(m_txtPage);
            return true;
        }

        internal void ShowPage(string strHtml)
        {
            // A line for each closed div, as the result list puts each entry and sentence in one.
            string strText = Regex.Replace(strHtml, "</div>", "\r\n", RegexOptions.IgnoreCase);
            // Character entities such as &amp; stay as written in the shown text, where a browser
            // would show the character they stand for.
            m_txtPage.Text = Regex.Replace(strText, "<head.*?</head>|<[^>]*>", "",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        // Posted, so that like a browser's load it finishes after the call that started it.
        internal void FinishLoad()
        {
            m_Control.BeginInvoke(new MethodInvoker(delegate
            {
                if (LoadFinished != null)
                    LoadFinished(this, new LoadFinishedEventArgs("about:blank"));
            }));
        }

        internal void StartLoad(string url)
        {
            if (LoadStarted != null)
                LoadStarted(this, new LoadStartedEventArgs(url, ""));
        }

        public bool Initialized
        {
            get { return m_txtPage != null; }
        }

        public IDocument Document
        {
            get { return m_Document; }
        }

        public INavigation Navigation
        {
            get { return m_Navigation; }
        }

        public IWindow Window { get; set; }
        public bool Offline { get; set; }

        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void ExecuteScript(string script) { }

        public event LoadStartedEventHandler LoadStarted;
        public event LoadFinishedEventHandler LoadFinished;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick,
            MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
    }

    public class Navigation : INavigation
    {
        readonly WebBrowser m_Browser;

        public Navigation(WebBrowser browser)
        {
            m_Browser = browser;
        }

        // Only announces the navigation: a link of the result list names no page to load.
        public void Go(string url)
        {
            m_Browser.StartLoad(url);
        }

        public void Go(string url, LoadFlags flags)
        {
            Go(url);
        }

        public bool CanGoBack { get; set; }
        public bool CanGoForward { get; set; }
        public int HistoryCount { get; set; }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Reload() { }
        public void Reload(ReloadOption option) { }
        public void Stop() { }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
    }

    public class Document : Node, IDocument
    {
        readonly WebBrowser m_Browser;
        readonly Element m_Element;
        string m_strHtml = "";
        bool m_bLoaded;

        public Document(WebBrowser browser)
        {
            m_Browser = browser;
            m_Element = new Element(this);
        }

        internal string Html
        {
            get { return m_strHtml; }
            set
            {
                m_strHtml = value;
                m_Browser.ShowPage(value);
            }
        }

        internal void Load(string strHtml)
        {
            Html = strHtml;
            m_bLoaded = true;
            m_Browser.FinishLoad();
        }

        // As document.write on a loaded page, the first write replaces it and later ones append.
        public void Write(string text)
        {
            Html = (m_bLoaded ? text : m_strHtml + text);
            m_bLoaded = false;
        }

        // One element stands for both the page (OuterHTML) and its body (InnerHTML).
        public IElement DocumentElement
        {
            get { return m_Element; }
        }

        public IElement Body
        {
            get { return m_Element; }
        }

        public IAttribute CreateAttribute(string name) { return null; }
        public IElement CreateElement(string tagName) { return null; }
        public IElement GetElementById(string id) { return null; }
        public IElement GetElement(int x, int y) { return null; }
        public IElementCollection GetElementsByTagName(string name) { return null; }
        public string InvokeScript(string script) { return null; }
        public IElement Active { get; set; }
        public string ActiveLinkColor { get; set; }
        public IElementCollection Anchors { get; set; }
        public IElementCollection Applets { get; set; }
        public string Background { get; set; }
        public string BackColor { get; set; }
        public string Charset { get; set; }
        public string Cookie { get; set; }
        public IDocumentType DocType { get; set; }
        public string Domain { get; set; }
        public string ForeColor { get; set; }
        public IElementCollection Forms { get; set; }
        public IElementCollection Images { get; set; }
        public IDOMImplementation Implementation { get; set; }
        public string LinkColor { get; set; }
        public IElementCollection Links { get; set; }
        public IStylesheetList Stylesheets { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string VisitedLinkColor { get; set; }
        public IWindow Window { get; set; }
        public event EventHandler LoadStopped;
    }

    public class Element : Node, IElement
    {
        readonly Document m_Document;

        public Element(Document document)
        {
            m_Document = document;
        }

        public string OuterHTML
        {
            get { return m_Document.Html; }
            set { m_Document.Load(value); }
        }

        public string InnerHTML
        {
            // With no body tag in the HTML the match fails and its group is empty at index 0, so
            // InnerHTML reads as empty and a set inserts its value at the very start of the page,
            // where a browser would still have built a body element to hold it.
            get { return BodyContent().Value; }
            set
            {
                Group content = BodyContent();
                m_Document.Html = m_Document.Html.Substring(0, content.Index) + value +
                    m_Document.Html.Substring(content.Index + content.Length);
            }
        }

        Group BodyContent()
        {
            return Regex.Match(m_Document.Html, "<body[^>]*>(.*)</body>",
                RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1];
        }

        public IElement AppendChild(IElement child) { return null; }
        public void Blur() { }
        public void Focus() { }
        public bool HasAttribute(string name) { return false; }
        public string GetAttribute(string name) { return null; }
        public IElementCollection GetElementsByTagName(string name) { return null; }
        public void ScrollIntoView(bool alignWithTop) { }
        public void SetAttribute(string name, string value) { }
        public IElementCollection All { get; set; }
        public IElementCollection Children { get; set; }
        public int ClientWidth { get; set; }
        public int ClientHeight { get; set; }
        public int ScrollHeight { get; set; }
        public int ScrollWidth { get; set; }
        public int ScrollLeft { get; set; }
        public int ScrollTop { get; set; }
        public int OffsetHeight { get; set; }
        public int OffsetWidth { get; set; }
        public int OffsetLeft { get; set; }
        public int OffsetTop { get; set; }
        public IElement OffsetParent { get; set; }
        public string InnerText { get; set; }
        public string OuterText { get; set; }
        public string Style { get; set; }
        public int TabIndex { get; set; }
        public string TagName { get; set; }
        public bool Disabled { get; set; }
        public Stream ContentStream { get; set; }
    }

    public abstract class Node : INode
    {
        public INode InsertBefore(INode newChild, INode refChild) { return null; }
        public INode ReplaceChild(INode newChild, INode oldChild) { return null; }
        public INode RemoveChild(INode child) { return null; }
        public INode AppendChild(INode child) { return null; }
        public void FireEvent(string eventName) { }
        public void AttachEventHandler(string eventName, EventHandler handler) { }
        public void DetachEventHandler(string eventName, EventHandler handler) { }
        public void AttachEventHandler(string eventName, Delegate handler) { }
        public void DetachEventHandler(string eventName, Delegate handler) { }
        public IAttributeCollection Attributes { get; set; }
        public INodeList ChildNodes { get; set; }
        public INode FirstChild { get; set; }
        public INode LastChild { get; set; }
        public string LocalName { get; set; }
        public INode Next { get; set; }
        public IDocument Owner { get; set; }
        public INode Parent { get; set; }
        public INode Previous { get; set; }
        public NodeType Type { get; set; }
        public string Value { get; set; }
        public IntPtr AccessibleObject { get; set; }
        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown,
            MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;
    }
}
