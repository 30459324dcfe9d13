using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;
using static Obsalin.Designer;

namespace Obsalin
{
    public partial class FrmClassiaquiComBr : FrmWithCallBack
    {
        private System.ComponentModel.IContainer components = null;
        private Panel Side;
        private UITabControl Tabs;
        private TabPage TabProcess, TabResult, TabLogs;
        private Microsoft.Web.WebView2.WinForms.WebView2 Browser;
        private ResultView Result;
        private LogView Log;
        private UILabel LblCategory, LblLimitResults, LblData, LblSaveToList, LblOptions, Waiting;
        private UITextBox Category;
        private NumericUpDown LimitResults;
        private UIComboBox SaveToList;
        private UICheckBox IsDebug, IsLoadImages;
        private UISymbolButton BtnAddList, BtnRefreshList, BtnProses, BtnContinue, BtnExportToExcel, BtnOtherOptions, BtnActions;
        private ContextMenuStrip Actions;
        private ToolStripMenuItem MnClearCache, MnTest;
        private UIProcessBar Progres;
        private Timer timerSaveSetting, timerSaveToDb, TimerWaiting;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Tabs = new UITabControl { Dock = DockStyle.Fill };
            TabProcess = new TabPage();
            TabResult = new TabPage();
            TabLogs = new TabPage();
            Tabs.TabPages.AddRange(new[] { TabProcess, TabResult, TabLogs });
            Browser = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
            Result = new ResultView();
            Log = new LogView();
            TabProcess.Controls.Add(Browser);
            TabResult.Controls.Add(Result);
            TabLogs.Controls.Add(Log);

            Side = new Panel { Dock = DockStyle.Left, Width = 260 };
            LblCategory = Add<UILabel>(Side, 10, 10, 240);
            Category = Add<UITextBox>(Side, 10, 35, 240);
            LblLimitResults = Add<UILabel>(Side, 10, 65, 240);
            LimitResults = Add<NumericUpDown>(Side, 10, 90, 100);
            LimitResults.Maximum = 100000;
            LblData = Add<UILabel>(Side, 10, 125, 240);
            LblSaveToList = Add<UILabel>(Side, 10, 150, 240);
            SaveToList = Add<UIComboBox>(Side, 10, 175, 170);
            BtnAddList = Add<UISymbolButton>(Side, 185, 175, 30, "+");
            BtnRefreshList = Add<UISymbolButton>(Side, 220, 175, 30, "↻");
            LblOptions = Add<UILabel>(Side, 10, 210, 240);
            IsDebug = Add<UICheckBox>(Side, 10, 235, 240);
            IsLoadImages = Add<UICheckBox>(Side, 10, 260, 240);
            BtnProses = Add<UISymbolButton>(Side, 10, 295, 115);
            BtnContinue = Add<UISymbolButton>(Side, 135, 295, 115);
            BtnExportToExcel = Add<UISymbolButton>(Side, 10, 330, 240);
            BtnOtherOptions = Add<UISymbolButton>(Side, 10, 365, 240);
            BtnActions = Add<UISymbolButton>(Side, 10, 400, 240);
            Progres = Add<UIProcessBar>(Side, 10, 440, 240);
            Waiting = Add<UILabel>(Side, 10, 470, 240);
            BtnExportToExcel.Visible = Progres.Visible = Waiting.Visible = false;

            MnClearCache = new ToolStripMenuItem();
            MnTest = new ToolStripMenuItem();
            Actions = new ContextMenuStrip(components);
            Actions.Items.AddRange(new ToolStripItem[] { MnClearCache, MnTest });
            timerSaveSetting = new Timer(components) { Interval = 30000 };
            timerSaveToDb = new Timer(components);
            TimerWaiting = new Timer(components) { Interval = 1000 };

            ClientSize = new Size(1000, 640);
            Controls.Add(Tabs);
            Controls.Add(Side);
            Load += FrmClassiaquiComBr_Load;
            BtnProses.Click += BtnProses_Click;
            BtnContinue.Click += BtnContinue_Click;
            BtnExportToExcel.Click += BtnExportToExcel_Click;
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            BtnActions.Click += (sender, e) => Actions.Show(BtnActions, 0, BtnActions.Height);
            MnClearCache.Click += MnClearCache_Click;
            IsDebug.CheckedChanged += (sender, e) => Session.IsDebug = IsDebug.Checked;
            IsLoadImages.CheckedChanged += (sender, e) => Session.IsLoadImage = IsLoadImages.Checked;
            timerSaveSetting.Tick += (sender, e) => SaveSession(false);
            TimerWaiting.Tick += TimerWaiting_Tick;
        }
    }
}
