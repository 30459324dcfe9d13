using Sunny.UI;
using System.Security.Cryptography;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
    }
}
