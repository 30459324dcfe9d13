/*
 * Provides the shared forms and grids: a self-closing wait window, a generic read-only grid that
 * binds a list and titles its columns from CT, the result and log variants of that grid, and a
 * helper that places controls on a parent. A grid shows changes to its list only after Reload
 * rebinds it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public class FrmWithCallBack : UIForm { }

    public class FrmWaiting : UIForm
    {
        public FrmWaiting(int seconds)
        {
            Text = seconds + " " + BaseConfig<CT>.Current.Seconds;
            Size = new Size(240, 60);
            StartPosition = FormStartPosition.CenterScreen;
            // Fires once, because the handler disposes the timer before closing; zero or negative
            // seconds still wait one second.
            var timer = new Timer { Interval = Math.Max(1, seconds) * 1000, Enabled = true };
            timer.Tick += (sender, e) => { timer.Dispose(); Close(); };
        }
    }

    // A grid of Datas, a column a property, headed by the CT text named like the property.
    public class DataView<T> : DataGridView
    {
        public List<T> Datas = new List<T>();

        public DataView()
        {
            Dock = DockStyle.Fill;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Headers are set as binding generates columns, so the columns that each Reload
            // creates get titled too.
            ColumnAdded += (sender, e) => e.Column.HeaderText = Header(e.Column.DataPropertyName);
        }

        public void Reload()
        {
            // Clearing the source first makes the grid rebind; assigning the same list again would
            // not show items added since the last bind.
            DataSource = null;
            DataSource = Datas;
        }

        public void Translate()
        {
            foreach (DataGridViewColumn column in Columns) column.HeaderText = Header(column.DataPropertyName);
        }

        /// <summary>
        /// Reads the public CT field named like the property, so "Url" gives "URL"; a name with no
        /// such field, such as "ExtId", is returned unchanged.
        /// </summary>
        public static string Header(string name) => typeof(CT).GetField(name)?.GetValue(BaseConfig<CT>.Current) as string ?? name;
    }

    public class ResultView : DataView<Lead> { }

    public class LogView : DataView<Log>
    {
        public void AddData(string toolName, string message, string category, bool addToDebug, string extra)
        {
            // The extra text is appended to the stored message, but the trace receives the message
            // alone.
            Datas.Add(new Log { Time = DateTime.Now, ToolName = toolName, Category = category, Message = message + extra });
            Reload();
            if (addToDebug) App.Debug(message, category);
        }
    }

    internal static class Designer
    {
        public static T Add<T>(Control parent, int x, int y, int width, string text = null) where T : Control, new()
        {
            // Text keeps the control's default when none is given.
            var control = new T { Location = new Point(x, y), Width = width };
            if (text != null) control.Text = text;
            parent.Controls.Add(control);
            return control;
        }
    }
}
