/*
 * Wraps XPath lookups so that failures become empty results, and lets a browser refuse requests
 * whose address contains a blocked text.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public static class WebView2Helper
    {
        public static async Task<HtmlElement[]> FindElementsSafe(WebView2DevToolsContext driver, string xpath, bool logError)
        {
            try
            {
                // Any exception becomes an empty array, so callers only test the length; with
                // logError set, the message goes to the trace under "Error".
                return await driver.XPathAsync(xpath);
            }
            catch (Exception x)
            {
                if (logError) App.Debug("FindElementsSafe: " + x.Message, "Error");
                return new HtmlElement[0];
            }
        }
    }
}

namespace Obsalin.Shared
{
    public static class BrowserExtensions
    {
        // Pages whose address holds one of urls are not loaded.
        public static void InitFilterUrl(this Microsoft.Web.WebView2.WinForms.WebView2 browser, string[] urls, CoreWebView2WebResourceContext context)
        {
            // Blank entries are skipped; "b.html" becomes the filter "*b.html*", which matches any
            // address containing it.
            foreach (string url in urls.Select(u => u.Trim()).Where(u => u != ""))
                browser.CoreWebView2.AddWebResourceRequestedFilter("*" + url + "*", context);
            // Removing the handler first keeps repeated calls from attaching it twice.
            browser.CoreWebView2.WebResourceRequested -= Block;
            browser.CoreWebView2.WebResourceRequested += Block;
        }

        /// <summary>
        /// Cancels every request that reaches it, that is, every request a filter matched.
        /// </summary>
        private static void Block(object sender, CoreWebView2WebResourceRequestedEventArgs e) => e.Cancel = true;
    }
}
