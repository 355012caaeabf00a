using System.Windows.Forms;
using Velnetia.Suit.Controls;

namespace Velnetia.Suit.UICommon
{
    public partial class MessageBoxProvider
    {
        /// <summary>
        /// 提示窗体委托，与Message的签名相同
        /// </summary>
        protected delegate DialogResult Del(Form owner, string text, string title, MessageBoxButtons boxButton, MessBoxIcons messageBoxIcon, string buttonText, DialogResult closeResult);
    }
}
