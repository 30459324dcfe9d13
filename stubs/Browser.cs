// Stand-in for the WebView2 browser (Microsoft.Web.WebView2) and WebView2.DevTools.Dom: the Edge WebView2
// runtime is a Windows-only renderer that no machine here has. This one loads a file: or http: page as text,
// answers XPath through HtmlAgilityPack and runs no script.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public string Uri { get; set; }
        public bool Cancel { get; set; }
    }

    public class CoreWebView2
    {
        private readonly List<Regex> filters = new List<Regex>();
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;
        public HtmlDocument Document { get; private set; } = new HtmlDocument();

        // uri: a pattern in which * stands for any text; matching requests raise WebResourceRequested.
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context)
        {
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase));
        }

        public void Navigate(string uri)
        {
            var args = new CoreWebView2WebResourceRequestedEventArgs { Uri = uri };
            if (filters.Any(f => f.IsMatch(uri))) WebResourceRequested?.Invoke(this, args);
            Document = new HtmlDocument();
            if (args.Cancel) return;
            try
            {
                var address = new Uri(uri);
                Document.LoadHtml(address.IsFile ? File.ReadAllText(address.LocalPath) : new WebClient().DownloadString(address));
            }
            catch (Exception) { } // a page that cannot be had stays empty, as a browser's error page holds no ad
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : System.Windows.Forms.Control
    {
        public CoreWebView2 CoreWebView2 { get; } = new CoreWebView2();
    }
}

namespace WebView2.DevTools.Dom
{
    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 core;
        public WebView2DevToolsContext(CoreWebView2 core) { this.core = core; }
        public Task<HtmlElement[]> XPathAsync(string xpath) => HtmlElement.Select(core.Document.DocumentNode, xpath);
    }

    public class HtmlElement
    {
        private readonly HtmlNode node;
        private HtmlElement(HtmlNode node) { this.node = node; }

        internal static Task<HtmlElement[]> Select(HtmlNode node, string xpath) =>
            Task.FromResult((node.SelectNodes(xpath) ?? Enumerable.Empty<HtmlNode>()).Select(n => new HtmlElement(n)).ToArray());

        public Task<HtmlElement[]> XPathAsync(string xpath) => Select(node, xpath);
        public Task<string> GetAttributeAsync(string name) => Task.FromResult(node.GetAttributeValue(name, null));
        public Task<string> GetInnerTextAsync() => Task.FromResult(HtmlEntity.DeEntitize(node.InnerText));
        public Task EvaluateFunctionAsync(string script, params object[] args) => Task.CompletedTask;
        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args) => Task.FromResult(default(T));
    }
}
