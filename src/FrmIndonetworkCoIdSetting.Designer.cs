using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;
using static Obsalin.Designer;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Tab1 = new UITabControl { Location = new Point(0, 0), Size = new Size(480, 360) };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            LblLogin = Add<UILabel>(TabOptions, 10, 10, 200);
            LblUsername = Add<UILabel>(TabOptions, 10, 40, 100);
            Username = Add<UITextBox>(TabOptions, 120, 40, 200);
            LblPassword = Add<UILabel>(TabOptions, 10, 70, 100);
            Password = Add<UITextBox>(TabOptions, 120, 70, 200);
            Password.PasswordChar = '*';
            LblOptions = Add<UILabel>(TabOptions, 10, 105, 200);
            IsSaveOnlyHasPhone = Add<UICheckBox>(TabOptions, 10, 135, 300);
            LblInterval = Add<UILabel>(TabOptions, 10, 170, 200);
            LblIntervalList = Add<UILabel>(TabOptions, 10, 200, 100);
            IntervalListMin = Add<UITextBox>(TabOptions, 120, 200, 50);
            uiLabel11 = Add<UILabel>(TabOptions, 175, 200, 15, "-");
            IntervalListMax = Add<UITextBox>(TabOptions, 195, 200, 50);
            LblSecond1 = Add<UILabel>(TabOptions, 250, 200, 80);
            LblIntervalNextPage = Add<UILabel>(TabOptions, 10, 230, 100);
            IntervalNextPageMin = Add<UITextBox>(TabOptions, 120, 230, 50);
            uiLabel7 = Add<UILabel>(TabOptions, 175, 230, 15, "-");
            IntervalNextPageMax = Add<UITextBox>(TabOptions, 195, 230, 50);
            LblSecond2 = Add<UILabel>(TabOptions, 250, 230, 80);
            LblIntervalDetail = Add<UILabel>(TabOptions, 10, 260, 100);
            IntervalDetailMin = Add<UITextBox>(TabOptions, 120, 260, 50);
            uiLabel1 = Add<UILabel>(TabOptions, 175, 260, 15, "-");
            IntervalDetailMax = Add<UITextBox>(TabOptions, 195, 260, 50);
            LblSecond3 = Add<UILabel>(TabOptions, 250, 260, 80);
            BtnReset = Add<UISymbolButton>(TabOptions, 10, 295, 150);

            LblFilterUrls = Add<UILabel>(TabFilters, 10, 10, 300);
            FilterUrls = Add<UITextBox>(TabFilters, 10, 35, 440);
            FilterUrls.Multiline = true;
            FilterUrls.Height = 90;
            LblPhoneFormat = Add<UILabel>(TabFilters, 10, 135, 110, "Phone format");
            PhoneFormat = Add<UIComboBox>(TabFilters, 120, 135, 200);
            PhoneFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            PhoneFormat.Items.AddRange(new object[] { "+55 11 99999-9999", "(11) 99999-9999", "11999999999" });
            LblFilterPhoneInitial = Add<UILabel>(TabFilters, 10, 170, 110, "Phone initials");
            FilterPhoneInitial = Add<UITextBox>(TabFilters, 120, 170, 200);
            FilterPhoneInitialInfo = Add<UILabel>(TabFilters, 10, 200, 440);
            FilterPhoneInitialInfo.Height = 40;

            ClientSize = new Size(480, 390);
            Controls.Add(Tab1);
            StartPosition = FormStartPosition.CenterParent;
            Load += FrmIndonetworkCoIdSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            BtnReset.Click += BtnReset_Click;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            btnOK.Click += btnOK_Click;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
        }
    }
}
