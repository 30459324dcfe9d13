/*
 * Runs the full Start, Stop and Continue flow against HTML pages written to disk, with the XPaths
 * for list rows, links, detail name and phone placed in the App code store once for all tests.
 * Each test builds a form through Kit, points UrlUtama at a generated list page, clicks buttons
 * and waits until processing ends. It then checks the session's targets, results and logs, and the
 * state of the buttons.
 */
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;

// Start, Stop and Continue on pages written to disk, with the list XPaths in the code store.
public class CollectTests
{
    /// <summary>
    /// A relative link ending in 9; the first test expects it joined to UrlUtama and its ExtId read
    /// as "9".
    /// </summary>
    private static readonly string Relative = Module1.SERT("怦", 445145097) + "x" + Module1.SERT("檎", 855599777) + "9";

    static CollectTests()
    {
        // Stored under tool 1, the id the form reads with; the first two entries give the row and
        // link XPaths for list pages.
        App.IsiListKode(FrmClassiaquiComBr.ToolId, 197, Module1.SERT("⯶⯔⯅⯽⯘⯂⯅⯮⯽⯘⯂⯅⯸⯅⯔⯜", 340732849), "//li");
        App.IsiListKode(FrmClassiaquiComBr.ToolId, 197, Module1.SERT("ނޠޱމެ\u07B6ޱޚދޤިޤސ\u07B7ީ", 153290693), ".//a");
        // Detail pages written by Ad hold the name in h1 and the phone in b.
        App.IsiListKode(FrmClassiaquiComBr.ToolId, 197, "DetailName", "//h1");
        App.IsiListKode(FrmClassiaquiComBr.ToolId, 197, "DetailPhone", "//b");
    }

    /// <summary>
    /// Each URL becomes one list row holding a link to it.
    /// </summary>
    private static string List(params string[] urls) => Kit.Page("list.html", "<ul>" + string.Concat(urls.Select(u =>
        $"<li><a {Module1.SERT("ㄒㄏㄒㄊ\u3103", 705245542)}='Ad' {Module1.SERT("崜崆崑崒", 1152146804)}='{u}'>Ad</a></li>")) + "</ul>");

    private static string Ad(string name, string phone) => Kit.Page(name + ".html", $"<h1>{name}</h1><b>{phone}</b>");

    /// <summary>
    /// True once processing is over and Start is usable again, which holds both after a pass ends
    /// and after a stop winds down.
    /// </summary>
    private static bool Idle(FrmClassiaquiComBr form) => !form.Session.IsProcessing && Kit.F<Button>(form, "BtnProses").Enabled;

    private static void Run(FrmClassiaquiComBr form, string list, int limit = 10)
    {
        // The category is appended to this path to give the first page's address.
        form.UrlUtama = list;
        Kit.F<NumericUpDown>(form, "LimitResults").Value = limit;
        Kit.Click(form, "BtnProses");
        Kit.Until(() => Idle(form));
    }

    [Fact]
    public void StartCollectsEachAdOnceUpToTheLimitAndListsItsDetails()
    {
        using (var form = Kit.Start())
        {
            string a = Ad("a", "11 5");
            // With limit 2, the repeated a is collected once and b is never reached.
            Run(form, List(a, a, Relative, Ad("b", "21 5")), 2);
            Assert.Equal(new[] { a, form.UrlUtama + Relative }, form.Session.Targets.Select(t => t.Url));
            Assert.Equal("9", form.Session.Targets[1].ExtId);
            // The relative link's page cannot be loaded, so its lead keeps the list name "Ad" and
            // an empty phone.
            Assert.Equal(new[] { "a 11 5", "Ad " }, form.Session.Results.Select(l => l.Name + " " + l.Phone));
            Assert.Equal(BaseConfig<CT>.Current.Start, Kit.F<Button>(form, "BtnProses").Text);
            Assert.True(Kit.F<Control>(form, "Category").Enabled && Kit.F<Control>(form, "BtnExportToExcel").Visible);
        }
    }

    [Fact]
    public void APageWithNoRowsIsLoggedAndStops()
    {
        using (var form = Kit.Start())
        {
            Run(form, Kit.Page("list.html", "<p>none</p>"));
            Assert.Contains(form.Session.Logs, l => l.Category == Module1.SERT("嗗嗰嗸嗱", 159864222));
            Assert.Empty(form.Session.Targets);
            // With nothing collected, no resumable state is left behind.
            Assert.Equal("", form.Session.LastProcess);
        }
    }

    [Fact]
    public void ABlockedUrlIsNotLoaded()
    {
        using (var form = Kit.Start())
        {
            form.Session.Cfg.FilterUrls = "b.html";
            // b's page is blocked, so its lead is still kept but has no phone.
            Run(form, List(Ad("a", "11 5"), Ad("b", "21 5")));
            Assert.Equal(new[] { "11 5", "" }, form.Session.Results.Select(l => l.Phone));
        }
    }

    [Fact]
    public void OnlyAdsThatThePhoneRulesAllowAreKept()
    {
        string list = List(Ad("a", "11 5"), Ad("b", "21 5"), Ad("c", ""));
        using (var form = Kit.Start())
        {
            // Drops c, whose phone is empty.
            form.Session.Cfg.IsSaveOnlyHasPhone = true;
            Run(form, list);
            Assert.Equal(new[] { "a", "b" }, form.Session.Results.Select(l => l.Name));
        }
        using (var form = Kit.Start())
        {
            // Keeps only a, whose digits "115" begin with 11, while b gives "215".
            form.Session.Cfg.FilterPhoneInitial = "11";
            Run(form, list);
            Assert.Equal("a", form.Session.Results.Single().Name);
        }
    }

    [Fact]
    public void StopPartWayThenContinueFinishesTheRest()
    {
        using (var form = Kit.Start())
        {
            // A one-second wait after each detail page leaves time to stop after the first one.
            form.Session.Cfg.IntervalDetailMin = form.Session.Cfg.IntervalDetailMax = 1;
            form.UrlUtama = List(Ad("a", "1"), Ad("b", "2"), Ad("c", "3"));
            Kit.Click(form, "BtnProses");
            Kit.Until(() => form.Session.ListIds.Count == 1);
            // A second click on the same button stops the pass.
            Kit.Click(form, "BtnProses");
            Kit.Until(() => Idle(form));
            Assert.Single(form.Session.Results);
            Kit.Click(form, "BtnContinue");
            Kit.Until(() => Idle(form));
            Assert.Equal(new[] { "a", "b", "c" }, form.Session.Results.Select(l => l.Name));
            // Continue hides once every target has been visited.
            Assert.False(Kit.F<Control>(form, "BtnContinue").Visible);
        }
    }

    [Fact]
    public void ASessionSavedWhileProcessingResumesOnTheNextStart()
    {
        using (var form = Kit.Start())
        {
            // An unvisited target saved together with the resumable marker, as Continue would
            // leave them if saved mid-run.
            form.Session.Targets.Add(new LeadTarget("1", "Ad", Ad("a", "1"), FrmClassiaquiComBr.ToolCode, ""));
            form.Session.LastProcess = Module1.SERT("迦逮道迍殪迋连歅殆歃歄歎歔殴殮歄", 657021024);
            form.SaveSession(false);
        }
        using (var form = Kit.Start(false))
        {
            // The new form resumes the saved detail pass without any click.
            Kit.Until(() => Idle(form));
            Assert.Equal("a", form.Session.Results.Single().Name);
        }
    }
}
