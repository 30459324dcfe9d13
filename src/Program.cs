/*
 * Starts the application with the detail form, built over the session restored from disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    public static class Program
    {
        /// <summary>
        /// WinForms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            // The message loop ends when this form closes.
            Application.Run(CreateForm());
        }

        public static FrmClassiaquiComBr CreateForm() => new FrmClassiaquiComBr(LoadSession());

        // The session that SaveSession wrote last, else a new one.
        public static AppSession LoadSession() => File.Exists(FrmClassiaquiComBr.SessionFile)
            ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(FrmClassiaquiComBr.SessionFile))
            : new AppSession(FrmClassiaquiComBr.ToolCode, "Classiaqui.com.br", new AppSettings());
    }
}
