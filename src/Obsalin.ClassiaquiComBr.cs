/*
 * Collects listings from the page open in the WebView2 Driver, one results page at a time, and
 * adds each new one to Session.Targets as a LeadTarget. It stops when a stop is requested, the
 * target limit is reached, or the pages run out. Each pass through the loop reads its XPath
 * settings from App.ProsesCode, falling back to built-in defaults. It then reads each row's first
 * link, skips links already collected by their last URL segment, and clicks the link to the next
 * page number. The step counter lets the catch block report which stage failed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmClassiaquiComBr : FrmWithCallBack
    {
        private async Task ScrapeListAsync()
        {
            // Set before each stage and never reset between pages, so the error log shows the last
            // stage reached in the current pass.
            int step = 0;
            // One instance is reused for every row and page, and Name and Url are assigned only
            // when a row has a link, so a row without one keeps the previous row's values.
            DataList item = new DataList();
            try
            {
                // The stop flag is checked only at the top of each page pass, so a stop request
                // lets the current page finish first.
                while (!Session.IsStopScroll)
                {
                    step = 2;
                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 197, Module1.SERT("", 2125871471), Module1.SERT("᳖᳖ᲝᲐ\u1C8FᲢᲚᲖᲗ\u1C8DᲘᲐᲗᲊ᳑ᲹᲚᲕᲘᲊᲊ᳕᳞Ა\u1C8DᲜᲔ᳔ᲕᲐᲊ\u1C8D᳞᳐Ფ", 652156153));
                        App.IsiListKode(ToolId, 197, Module1.SERT("ꞢꞀꞑꞩꞌꞖꞑꞺꞫꞄꞈꞄꞰꞗ꞉", 1622321125), Module1.SERT("", 127001275));
                        App.IsiListKode(ToolId, 197, Module1.SERT("", 332527033), Module1.SERT("", 1100135137));
                        App.IsiListKode(ToolId, 197, Module1.SERT("ĽğĎĶēĉĎĥĪěĝēĔĝĩğĖğęĎ", 1264255354), Module1.SERT("", 79158037));
                    }

                    // Settings are read again on every pass; a null or empty result selects the
                    // built-in default for that XPath.
                    string listXPath = App.ProsesCode(ToolId, Module1.SERT("⯶⯔⯅⯽⯘⯂⯅⯮⯽⯘⯂⯅⯸⯅⯔⯜", 340732849));
                    if (string.IsNullOrEmpty(listXPath))
                    {
                        listXPath = Module1.SERT("", 1697117720);
                    }

                    string linkXPath = App.ProsesCode(ToolId, Module1.SERT("ނޠޱމެ\u07B6ޱޚދޤިޤސ\u07B7ީ", 153290693));
                    if (string.IsNullOrEmpty(linkXPath))
                    {
                        linkXPath = Module1.SERT("", 636120376);
                    }

                    string pagerXPath = App.ProsesCode(ToolId, Module1.SERT("", 2074248680));
                    if (string.IsNullOrEmpty(pagerXPath))
                    {
                        pagerXPath = Module1.SERT("", 206198262);
                    }

                    string currentPageXPath = App.ProsesCode(ToolId, Module1.SERT("", 1398180297));
                    if (string.IsNullOrEmpty(currentPageXPath))
                    {
                        currentPageXPath = Module1.SERT("ﰼﰽﱾﱻﱉﱒﱱﱾﱳﱡﱡﰯﰵﱳﱱﱦﱻﱤﱷﰵﱏ", 100400146);
                    }

                    step = 3;
                    // An empty result list is the only exit that also calls StopScrape; the later
                    // exits just return.
                    HtmlElement[] rows = await WebView2Helper.FindElementsSafe(Driver, listXPath, true);
                    if (rows.Length == 0)
                    {
                        AddLog(Module1.SERT("", 1956178189), Module1.SERT("嗗嗰嗸嗱", 159864222), true);
                        StopScrape();
                        return;
                    }

                    step = 4;
                    foreach (HtmlElement row in rows)
                    {
                        // Uses continue rather than break, so the remaining rows are still
                        // iterated but none are added once the limit is reached.
                        if (Session.Targets.Count >= Session.TargetLimit)
                        {
                            continue;
                        }

                        await row.EvaluateFunctionAsync(Module1.SERT("", 419220974));
                        HtmlElement[] links = await row.XPathAsync(linkXPath);
                        if (links.Length > 0)
                        {
                            item.Name = await links[0].GetAttributeAsync(Module1.SERT("ㄒㄏㄒㄊ\u3103", 705245542));
                            item.Url = await links[0].GetAttributeAsync(Module1.SERT("崜崆崑崒", 1152146804));
                        }

                        step = 7;
                        if (!string.IsNullOrEmpty(item.Url))
                        {
                            if (string.IsNullOrEmpty(item.Name))
                            {
                                item.Name = item.Url;
                            }

                            // The id is the text after the last separator in the raw URL, taken
                            // before any prefixing; a URL ending with the separator gives an empty
                            // id.
                            string extId = item.Url.Split(Module1.SERT("檎", 855599777), StringSplitOptions.None).Last();
                            step = 8;
                            // Skips any id already collected, including ids found on earlier
                            // pages.
                            if (Session.Targets.Where(t => t.ExtId == extId).Count() == 0)
                            {
                                // URLs that start with this prefix are made absolute by putting
                                // UrlUtama in front; the stored id is unaffected.
                                if (item.Url.StartsWith(Module1.SERT("怦", 445145097)))
                                {
                                    item.Url = string.Concat(UrlUtama, item.Url);
                                }
                                Session.Targets.Add(new LeadTarget(extId, item.Name, item.Url, ToolCode, Session.SearchKeyword));
                            }
                        }
                    }

                    step = 9;
                    if (Session.IsDebug)
                    {
                        string message = string.Format(Module1.SERT("", 2117683370), Session.Page, rows.Length, Session.Targets.Count);
                        AddLog(message, Module1.SERT("", 2099787699), true);
                    }

                    step = 10;
                    // With no pager found, the limit-results message is logged and the method ends
                    // without stopping the scrape.
                    HtmlElement[] pagers = await WebView2Helper.FindElementsSafe(Driver, pagerXPath, true);
                    if (pagers.Length == 0)
                    {
                        AddLog(BaseConfig<CT>.Current.LimitResults, Module1.SERT("윞윹윱윸", 1661585239), true);
                        return;
                    }

                    step = 11;
                    // Checked after the rows are processed, so once the limit is full no further
                    // page is clicked.
                    if (Session.Targets.Count >= Session.TargetLimit)
                    {
                        return;
                    }

                    step = 12;
                    // The current-page marker is searched only inside the last pager element
                    // found.
                    HtmlElement[] currentPage = await pagers.Last().XPathAsync(currentPageXPath);
                    if (currentPage.Length == 0)
                    {
                        return;
                    }

                    step = 13;
                    string pageText = await currentPage.Last().EvaluateFunctionAsync<string>(Module1.SERT("", 57782871), new object[] { currentPage[0] });

                    step = 14;
                    // A page text that is not an integer makes int.Parse throw, which is logged
                    // with step 14; for example, "3" gives a nextPage of 4 and a pageText of "4".
                    int nextPage = int.Parse(pageText) + 1;
                    pageText = nextPage.ToString();
                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 197, Module1.SERT("ቤቆ\u1257ቯቊቐ\u1257ቼታቂቄቊቍቄቭቆቛ\u1257", 55054883), Module1.SERT("⇏⇎⇎ↀ↺↕ↄ↙↕⇉⇈⇜⇆↚↱ↀↆↄ↨\u218F↜⇆↼", 1731076577));
                    }

                    // The next-page XPath is a template whose placeholder is replaced with the new
                    // page number, whether it comes from the setting or from the default.
                    string nextPageXPath = App.ProsesCode(ToolId, Module1.SERT("͂͠ͱ͉ͬͶͱ͚͕ͤͬͫ͋͢͢͠ͽͱ", 1736835845));
                    if (string.IsNullOrEmpty(nextPageXPath))
                    {
                        nextPageXPath = Module1.SERT("", 1685166344);
                        nextPageXPath = nextPageXPath.Replace(Module1.SERT("", 1083166710), pageText);
                    }
                    else
                    {
                        nextPageXPath = nextPageXPath.Replace(Module1.SERT("", 2633361), pageText);
                    }

                    step = 15;
                    HtmlElement[] nextLinks = await pagers.Last().XPathAsync(nextPageXPath);
                    if (nextLinks.Length == 0)
                    {
                        AddLog(BaseConfig<CT>.Current.LimitResults, Module1.SERT("ⷖⷱⷹⷰ", 1551773087), true);
                        return;
                    }

                    step = 16;
                    // Two scripts run on the link, separated by a random pause of
                    // IntervalNextPageMin to IntervalNextPageMax seconds (multiplied by 1000 for
                    // milliseconds). A fixed three-second wait follows before Session.Page
                    // advances.
                    await nextLinks[0].EvaluateFunctionAsync(Module1.SERT("", 2018476895));
                    int delay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                    await Task.Delay(delay * 1000);
                    await nextLinks[0].EvaluateFunctionAsync(Module1.SERT("⎂⏇⏚⏙⏇⎂⏉⎄⎋⎎⎄⎌⏏⏎", 1522082791));
                    await Task.Delay(3000);
                    Session.Page++;
                }
            }
            catch (Exception exception)
            {
                // Any exception ends the method after being logged with the stage number; it is
                // not rethrown and StopScrape is not called.
                string message = string.Format(Module1.SERT("ᘍᘯᘾᘆᘣᘹᘾᙪᘱᙺᘷᙪᙰᙪᘱᙻᘷ", 1982338634), step, exception.Message);
                AddLog(message, Module1.SERT("愜愫愫愶愫", 1348493657), true);
            }
        }
    }
}
