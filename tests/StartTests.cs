/*
 * Tests the main window's startup and its session round trip. Kit.Start(false) keeps the session
 * file that the first form wrote, so the second form must restore the targets, ids, results, log
 * and username saved by SaveSession.
 */
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartOpensTheMainWindowWithItsTexts()
    {
        using (var form = Kit.Start())
        {
            var ct = BaseConfig<CT>.Current;
            // The texts come from the current CT config, not from literals.
            Assert.Equal(ct.Start, Kit.F<Button>(form, "BtnProses").Text);
            Assert.Equal(ct.Logs, Kit.F<TabPage>(form, "TabLogs").Text);
            Assert.Equal(FrmClassiaquiComBr.ToolCode, form.Session.Code);
        }
    }

    [Fact]
    public void TheNextStartLoadsTheSessionThatSaveSessionWrote()
    {
        using (var form = Kit.Start())
        {
            form.Session.Targets.Add(new LeadTarget("7", "Ad", "u", FrmClassiaquiComBr.ToolCode, ""));
            form.Session.ListIds.Add("7");
            form.Session.Results.Add(new Lead { Name = "Ad", Phone = "11 5" });
            form.Session.Cfg.Username = "me";
            form.AddLog("saved");
            form.SaveSession(false);
        }
        // No fresh start, so the file written above is loaded.
        using (var form = Kit.Start(false))
        {
            var session = form.Session;
            Assert.Equal(("7", "Ad", "u"), (session.Targets.Single().ExtId, session.Targets[0].Name, session.Targets[0].Url));
            Assert.Equal("7", session.ListIds.Single());
            Assert.Equal("11 5", session.Results.Single().Phone);
            Assert.Equal("saved", session.Logs.Single().Message);
            Assert.Equal("me", session.Cfg.Username);
        }
    }
}
