/*
 * Tests the settings dialog that the main window's BtnOtherOptions button opens, on a fresh
 * session from Kit.Start. Each test queues its dialog work with Kit.OnDialog before clicking,
 * reads or types into the dialog's fields by their designer names, and only asserts once the click
 * has returned. The tests cover which settings the dialog shows, what OK saves, how an empty
 * interval is refused, and what Reset and the phone fields display.
 */
using System.Windows.Forms;
using Obsalin;
using Xunit;

// The options dialog as the main window's Other options opens it.
public class OptionsTests
{
    private static TextBox Box(Form dialog, string name) => Kit.F<TextBox>(dialog, name);

    [Fact]
    public void OptionsShowTheSettingsAndOkKeepsWhatIsTyped()
    {
        using (var form = Kit.Start())
        {
            form.Session.Cfg.Username = "old";
            form.Session.Cfg.IntervalDetailMax = 9;
            string shown = null, password = null;
            // Registered before the click, because the assertions right after it expect the click
            // to return only once this action has run.
            Kit.OnDialog<FrmIndonetworkCoIdSetting>(d =>
            {
                shown = Box(d, "Username").Text + " " + Box(d, "IntervalDetailMax").Text;
                Box(d, "Username").Text = "me";
                Box(d, "Password").Text = "secret";
                Box(d, "IntervalListMin").Text = "3";
                Kit.Click(d, "btnOK");
            });
            Kit.Click(form, "BtnOtherOptions");
            Assert.Equal("old 9", shown);

            // Read back through Program.LoadSession rather than form.Session, so the check covers
            // what OK wrote out.
            var saved = Program.LoadSession().Cfg;
            Assert.Equal(("me", 3), (saved.Username, saved.IntervalListMin));
            // The password is not kept as typed, yet reopening the dialog must still show the
            // typed text.
            Assert.NotEqual("secret", saved.Password);
            Kit.OnDialog<FrmIndonetworkCoIdSetting>(d => password = Box(d, "Password").Text);
            Kit.Click(form, "BtnOtherOptions");
            Assert.Equal("secret", password);
        }
    }

    [Fact]
    public void AnEmptyIntervalIsShownKeepsTheDialogOpenAndChangesNoSetting()
    {
        using (var form = Kit.Start())
        {
            string shown = null;
            // Starts as OK so the assertion fails if the action never ran.
            var result = DialogResult.OK;
            Kit.OnDialog<FrmIndonetworkCoIdSetting>(d =>
            {
                Box(d, "Username").Text = "me";
                Box(d, "IntervalListMin").Text = "3";
                Box(d, "IntervalDetailMax").Text = "";
                // Queued inside the settings action to catch the warning that the OK click raises;
                // it takes the last visible Form.
                Kit.OnDialog<Form>(message => shown = message.Text);
                Kit.Click(d, "btnOK");
                result = d.DialogResult;
            });
            Kit.Click(form, "BtnOtherOptions");
            Assert.Contains("VCode3", Kit.Debugged.ToString());
            // DialogResult.None shows that OK did not close the dialog.
            Assert.Equal(("Options", DialogResult.None), (shown, result));
            // Username "" and IntervalListMin 0 are the fresh-session values, so the typed "me"
            // and "3" were not applied.
            Assert.Equal(("", 0), (form.Session.Cfg.Username, form.Session.Cfg.IntervalListMin));
        }
    }

    [Fact]
    public void ResetShowsTheDefaultsAndPhoneInitialsChangeTheirInfo()
    {
        using (var form = Kit.Start())
        {
            string reset = null, before = null, after = null;
            Kit.OnDialog<FrmIndonetworkCoIdSetting>(d =>
            {
                Kit.Click(d, "BtnReset");
                reset = Box(d, "IntervalDetailMax").Text;
                // Fixes the phone format first so that the info text depends only on the typed
                // initials.
                Kit.F<ComboBox>(d, "PhoneFormat").SelectedIndex = 0;
                before = Kit.F<Label>(d, "FilterPhoneInitialInfo").Text;
                Box(d, "FilterPhoneInitial").Text = "11";
                after = Kit.F<Label>(d, "FilterPhoneInitialInfo").Text;
            });
            Kit.Click(form, "BtnOtherOptions");
            // Reset must show the defaults of a new AppSettings, compared as text.
            Assert.Equal(new AppSettings().IntervalDetailMax.ToString(), reset);
            Assert.NotEqual(before, after);
            Assert.Contains("11", after);
        }
    }
}
