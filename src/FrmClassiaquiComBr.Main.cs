/*
 * Drives one scraping tool through a persisted session. Start copies the side-panel fields into
 * AppSession, loads the list page and collects targets. The detail pass then visits each unvisited
 * target, reads name, phone and address through XPaths held in the App code store, filters them
 * and appends leads to the result grid. The grids share their lists with the session, so
 * SaveSession writes what they show. Stop clears IsProcessing, which the detail loop checks before
 * each page. Targets whose ExtId is in ListIds count as visited, which lets a later Continue pick
 * up the rest.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmClassiaquiComBr : FrmWithCallBack
    {
        public const int ToolId = 1;
        public const string ToolCode = "ClassiaquiComBr";
        /// <summary>
        /// A per-user file under the application data folder, such as
        /// ...\Obsalin\ClassiaquiComBr.json; Program.LoadSession reads the same path.
        /// </summary>
        public static string SessionFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obsalin", ToolCode + ".json");

        public AppSession Session;
        public string ToolName => Session.Name;
        /// <summary>
        /// Comes from the app settings; the category id is appended to it to form the first page
        /// address.
        /// </summary>
        public string UrlUtama = ConfigurationManager.AppSettings["UrlUtama"] ?? "";
        private readonly bool IsDevelopment = false;
        private readonly WebView2DevToolsContext Driver;
        private int waitLeft;

        public FrmClassiaquiComBr(AppSession session)
        {
            InitializeComponent();
            Session = session;
            Text = ToolName;
            // Must come after InitializeComponent, which creates Browser, because the driver reads
            // its CoreWebView2.
            Driver = new WebView2DevToolsContext(Browser.CoreWebView2);
        }

        private void FrmClassiaquiComBr_Load(object sender, EventArgs e)
        {
            Category.Text = Session.Category;
            LimitResults.Value = Session.TargetLimit;
            IsDebug.Checked = Session.IsDebug;
            IsLoadImages.Checked = Session.IsLoadImage;
            // These assign the session's own lists, so rows added to the grids also land in
            // Session and are saved with it.
            Result.Datas = Session.Results;
            Log.Datas = Session.Logs;
            Result.Reload();
            Log.Reload();
            TranslateForm();
            // Export is offered only when earlier results exist.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            CreateBrowserAnCoreWebView2Obj();
            FieldsToVariable();
        }

        // Start: collects the list, then the details; while processing it is Stop.
        private async void BtnProses_Click(object sender, EventArgs e)
        {
            // The same button stops a running job, so a second click never starts another.
            if (Session.IsProcessing)
            {
                StopScrape();
                return;
            }
            Session.Category = Category.Text;
            Session.TargetLimit = (int)LimitResults.Value;
            Session.IsDebug = IsDebug.Checked;
            Session.IsLoadImage = IsLoadImages.Checked;
            // Each Start begins again from the first list page.
            Session.Page = 1;
            Session.IsProcessing = true;
            Session.IsStopScroll = false;
            BtnProses.Text = BaseConfig<CT>.Current.Stop;
            BtnContinue.Visible = false;

            CreateBrowserAnCoreWebView2Obj();
            Browser.CoreWebView2.Navigate(UrlUtama + GetCategoryId(Session.Category));
            // Waits a random whole number of seconds between the list interval bounds, both
            // included; with 2 and 5 it waits 2 to 5 seconds.
            await Task.Delay(new RandomGenerator().RandomNumber(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax) * 1000);
            await ScrapeListAsync();
            // Goes on to the detail pass only if nothing stopped the list pass.
            if (Session.IsProcessing) BtnContinue_Click(sender, e);
            else TimerSaveSetting_Tick();
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            // Marks the session as resumable; the last test saves a session holding this value and
            // sees its detail pass resume on the next start.
            Session.LastProcess = Module1.SERT("迦逮道迍殪迋连歅殆歃歄歎歔殴殮歄", 657021024);
            FieldsToVariable();
        }

        public void StopScrape()
        {
            // Only flags change here; the running pass sees them at its next check and ends on its
            // own.
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            // Stays disabled while the running pass winds down.
            BtnProses.Enabled = false;
        }

        private async void GetDetail()
        {
            var targets = Unvisited().ToList();
            // Progress spans all targets and starts at the number already visited: with 5 targets
            // and 3 unvisited it starts at 2 of 5.
            Progres.Maximum = Session.Targets.Count;
            Progres.Value = Session.Targets.Count - targets.Count;
            // IsProcessing is checked before each target, so Stop takes effect after the current
            // page and its wait.
            for (int i = 0; i < targets.Count && Session.IsProcessing; i++)
            {
                Browser.CoreWebView2.Navigate(targets[i].Url);
                var lead = new Lead { Name = await ReadDetail("DetailName"), Phone = await ReadDetail("DetailPhone"), Address = await ReadDetail("DetailAddress"), Url = targets[i].Url };
                // A detail page without a name keeps the name from the list, as happens with a
                // page that failed to load.
                if (lead.Name == "") lead.Name = targets[i].Name;
                // Recorded as visited before filtering, so a rejected ad is not fetched again by
                // Continue.
                Session.ListIds.Add(targets[i].ExtId);
                if (IsLeadAllowed(lead))
                {
                    Result.Datas.Add(lead);
                    Result.Reload();
                }
                Progres_Step();

                int delay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                // No wait follows the last target; TimerWaiting_Tick runs once first so the label
                // shows the full count at once.
                if (i < targets.Count - 1 && delay > 0)
                {
                    waitLeft = delay;
                    TimerWaiting_Tick(null, null);
                    Waiting.Visible = true;
                    TimerWaiting.Start();
                    ShowWaiting(delay);
                    await Task.Delay(delay * 1000);
                }
            }
            Session.LastProcess = "";
            SetDetailWhenFinish();
            TimerSaveSetting_Tick();
            // Continue stays available only while some targets remain unvisited.
            BtnContinue.Visible = Unvisited().Any();
        }

        /// <summary>
        /// Targets whose ExtId is not yet in ListIds.
        /// </summary>
        private IEnumerable<LeadTarget> Unvisited() => Session.Targets.Where(t => !Session.ListIds.Contains(t.ExtId));

        // The text of the first element that the XPath stored under key finds on the page, else "".
        private async Task<string> ReadDetail(string key)
        {
            var found = await WebView2Helper.FindElementsSafe(Driver, App.ProsesCode(ToolId, key), false);
            return found.Length > 0 ? (await found[0].GetInnerTextAsync()).Trim() : "";
        }

        private bool IsLeadAllowed(Lead lead)
        {
            // Only digits count, so "(11) 5" becomes "115".
            string phone = new string(lead.Phone.Where(char.IsDigit).ToArray());
            // Entries are split on the separator string and empty ones are dropped, so an empty
            // setting gives no initials.
            string[] initials = Session.Cfg.FilterPhoneInitial.Split("๕", StringSplitOptions.RemoveEmptyEntries);
            // An ad with no digits is dropped when IsSaveOnlyHasPhone is set; with initials "11"
            // and "21", "115" passes and "315" fails, and with no initials every phone passes.
            return !(Session.Cfg.IsSaveOnlyHasPhone && phone == "") && (initials.Length == 0 || initials.Any(phone.StartsWith));
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            // Shows the value before decrementing and never goes below zero: starting from 3 it
            // shows 3, 2, 1, 0, 0.
            Waiting.Text = Math.Max(0, waitLeft--) + " " + BaseConfig<CT>.Current.Seconds;
        }

        public void SaveSession(bool addLog)
        {
            // The log entry holds the session file path.
            if (addLog) AddLog(SessionFile);
            Session.SetData(Result.Datas, Log.Datas);
            // The folder may not exist yet on the first save.
            Directory.CreateDirectory(Path.GetDirectoryName(SessionFile));
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var form = new FrmIndonetworkCoIdSetting(Session))
                if (form.ShowDialog(this) == DialogResult.OK) SaveSession(true);
        }

        private void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "CSV|*.csv", FileName = ToolCode + ".csv" })
                if (dialog.ShowDialog(this) == DialogResult.OK) ExportToExcel(dialog.FileName);
        }

        // A header row, then a row per result; UTF-8 with its mark, which Excel reads.
        internal void ExportToExcel(string file)
        {
            var properties = typeof(Lead).GetProperties();
            // The header row titles each Lead property with its CT text, the same text the grid
            // uses.
            var rows = new[] { properties.Select(p => ResultView.Header(p.Name)) }
                .Concat(Result.Datas.Select(lead => properties.Select(p => p.GetValue(lead) as string)));
            // Every cell is quoted and inner quotes are doubled, so say "hi" becomes "say ""hi""";
            // a null value is written as an empty cell.
            File.WriteAllLines(file, rows.Select(cells => string.Join(",", cells.Select(c => "\"" + (c ?? "").Replace("\"", "\"\"") + "\""))), Encoding.UTF8);
        }

        private void MnClearCache_Click(object sender, EventArgs e)
        {
            // Forgets targets, visited ids and results but keeps the logs, so the next Start
            // collects everything anew.
            Session.Targets.Clear();
            Session.ListIds.Clear();
            Result.Datas.Clear();
            Result.Reload();
            BtnExportToExcel.Visible = BtnContinue.Visible = false;
            SaveSession(true);
        }
    }
}
