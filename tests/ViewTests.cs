/*
 * Tests the main window's log, export and cache actions on a fresh session. Log lines are checked
 * both in Session.Logs and in the Trace output that Kit.Debugged collects. The export is checked
 * line by line as quoted comma-separated text. Clearing the cache is checked both on disk and in
 * memory.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;

public class ViewTests
{
    [Fact]
    public void AddLogKeepsTheLineAndSendsItToDebugWhenAsked()
    {
        using (var form = Kit.Start())
        {
            form.AddLog("hello", "Info");
            // The third argument false keeps the line in Session.Logs but out of the Trace output.
            form.AddLog("quiet", "Info", false);
            Assert.Equal(new[] { "hello", "quiet" }, form.Session.Logs.Select(l => l.Message));
            Assert.Contains("Info: hello", Kit.Debugged.ToString());
            Assert.DoesNotContain("quiet", Kit.Debugged.ToString());
        }
    }

    [Fact]
    public void ExportWritesAHeaderAndARowPerResult()
    {
        using (var form = Kit.Start())
        {
            form.Session.Results.Add(new Lead { Name = "A \"1\"", Phone = "11" });
            form.Session.Results.Add(new Lead { Name = "B" });
            string file = Path.GetTempFileName();
            form.ExportToExcel(file);
            var ct = BaseConfig<CT>.Current;
            // Every field is quoted, inner quotes are doubled (A "1" becomes "A ""1"""), and
            // missing values are written as empty quotes.
            Assert.Equal(new[] { $"\"{ct.Name}\",\"{ct.Phone}\",\"{ct.Address}\",\"{ct.Url}\"", "\"A \"\"1\"\"\",\"11\",\"\",\"\"", "\"B\",\"\",\"\",\"\"" },
                File.ReadAllLines(file));
        }
    }

    [Fact]
    public void ClearCacheEmptiesTargetsIdsAndResults()
    {
        using (var form = Kit.Start())
        {
            form.Session.Targets.Add(new LeadTarget("1", "Ad", "u", FrmClassiaquiComBr.ToolCode, ""));
            form.Session.ListIds.Add("1");
            form.Session.Results.Add(new Lead { Name = "Ad" });
            Kit.F<ToolStripMenuItem>(form, "MnClearCache").PerformClick();
            var saved = Program.LoadSession();
            // Both the reloaded session and the live results must be empty.
            Assert.Empty(saved.Targets.Concat<object>(saved.ListIds).Concat(saved.Results).Concat(form.Session.Results));
        }
    }
}
