// Stand-in for Sunny.UI, which NuGet does not serve here: plain WinForms controls under the names the forms use.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form { }

    public class UIEditForm : UIForm
    {
        protected Button btnOK = new OkButton { Text = "OK", Dock = DockStyle.Right };
        protected Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        public UIEditForm()
        {
            var bar = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            bar.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(bar);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        // What OK closes with; a Click handler that sets None keeps the form open. Mono closes a dialog
        // as soon as Form.DialogResult is set, so OK sets that only after its Click handlers.
        public new DialogResult DialogResult { get; set; }

        private class OkButton : Button
        {
            protected override void OnClick(System.EventArgs e)
            {
                var form = (UIEditForm)FindForm();
                form.DialogResult = DialogResult.OK;
                base.OnClick(e);
                ((Form)form).DialogResult = form.DialogResult;
            }
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UIComboBox : ComboBox { }
    public class UICheckBox : CheckBox { }
    public class UISymbolButton : Button { }
    public class UIProcessBar : ProgressBar { }

    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }
}
