/*
 * Holds process-wide helpers: a trace logger, and a string store in which each value is keyed by a
 * tool id together with a key name, filled by IsiListKode and read back by ProsesCode. CT carries
 * the UI texts that DataView.Header looks up by field name.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public static class App
    {
        public static List<Form> TranslateForms = new List<Form>();
        /// <summary>
        /// Keys join the tool id, a bar and the key name, so tool 1 with "DetailName" becomes
        /// "1|DetailName".
        /// </summary>
        private static readonly Dictionary<string, string> Codes = new Dictionary<string, string>();

        public static void Debug(string message, string category) => Trace.WriteLine(message, category);

        /// <summary>
        /// A second call with the same tool id and key replaces the earlier value.
        /// </summary>
        public static void IsiListKode(int toolId, int type, string key, string value) => Codes[toolId + "|" + key] = value;

        /// <summary>
        /// An unknown tool id or key gives "" rather than throwing.
        /// </summary>
        public static string ProsesCode(int toolId, string key) => Codes.TryGetValue(toolId + "|" + key, out var value) ? value : "";
    }

    // The UI texts; a column header is the text named like the column's property.
    public class CT : BaseConfig<CT>
    {
        /// <summary>
        /// Each field's value is the default English text; a field name must match a Lead or Log
        /// property name for that column's header to be translated.
        /// </summary>
        public string Options = "Options", Filters = "Filters", Login = "Login", Username = "Username", Password = "Password",
            IsSaveOnlyHasPhone = "Save only ads with a phone", Interval = "Interval", GetList = "Get list", NextPage = "Next page",
            GetDetail = "Get detail", Seconds = "seconds", FilterBlockedUrls = "Blocked URLs", ResetDefault = "Reset to default",
            PhoneInitial = "phone initials kept", Category = "Category", LimitResults = "Limit results", Data = "Data",
            SaveToList = "Save to list", IsDebug = "Debug", IsLoadImages = "Load images", Start = "Start", Stop = "Stop",
            Continue = "Continue", ExportToExcel = "Export to Excel", OtherOptions = "Other options", Actions = "Actions",
            ClearCache = "Clear cache", Test = "Test", Process = "Process", Results = "Results", Logs = "Logs",
            Time = "Time", ToolName = "Tool", Message = "Message", Name = "Name", Phone = "Phone", Address = "Address", Url = "URL";
    }
}
