using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Kit
{
    public static readonly StringWriter Debugged = new StringWriter();
    private static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "obsalin-tests")).FullName;

    static Kit()
    {
        Trace.Listeners.Add(new TextWriterTraceListener(Debugged));
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
    }

    // A field of a form or of its base, as the designer names it.
    public static T F<T>(object owner, string name)
    {
        for (var type = owner.GetType(); type != null; type = type.BaseType)
        {
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
            if (field != null) return (T)field.GetValue(owner);
        }
        throw new MissingFieldException(name);
    }

    public static void Click(object form, string button) => F<Button>(form, button).PerformClick();

    // The main window as Program starts it; fresh: on a new session whose waits take no time.
    public static FrmClassiaquiComBr Start(bool fresh = true)
    {
        if (fresh) File.Delete(FrmClassiaquiComBr.SessionFile);
        var form = Program.CreateForm();
        var cfg = form.Session.Cfg;
        if (fresh) cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
        form.Show();
        return form;
    }

    public static void Until(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 20000)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    // Runs act on dialog T once it shows, then closes the dialog if act left it open.
    public static void OnDialog<T>(Action<T> act) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
        timer.Tick += (sender, e) =>
        {
            var dialog = Application.OpenForms.OfType<T>().LastOrDefault(d => d.Visible);
            if (dialog == null) return;
            timer.Dispose();
            try { act(dialog); }
            finally { dialog.Close(); }
        };
    }

    // Writes a page to disk and gives its file: address.
    public static string Page(string name, string html)
    {
        string path = Path.Combine(Dir, name);
        File.WriteAllText(path, html);
        return new Uri(path).AbsoluteUri;
    }
}
