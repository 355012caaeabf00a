using System.Drawing;
using System.Windows.Forms;
using Velnetia.Suit.Controls;

namespace Velnetia.Suit.UICommon
{
    /// <summary>
    /// 消息提示工具
    /// </summary>
    public partial class MessageBoxProvider
    {
        /// <summary>
        /// 窗体图标 
        /// </summary>
        public Icon Icon { get; set; }

        /// <summary>
        /// 提示窗体委托定义
        /// </summary>
        protected Del DelInstance { get; set; }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="icon">窗体图标</param>
        public MessageBoxProvider(Icon icon)
        {
            Icon = icon;
            // The delegate points back at Message so a call from a worker thread can be re-run on
            // the owner's UI thread with the same arguments.
            DelInstance = Message;
        }

        /// <summary>
        /// 消息提示框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="text">文本</param>
        /// <param name="title">标题[可选参数]</param>
        /// <param name="boxButton">消息提示按钮[可选参数]</param>
        /// <param name="messageBoxIcon">消息提示图标[可选参数]</param>
        /// <param name="buttonText">弹窗按钮文本[可选参数]</param>
        /// <param name="closeResult">弹窗关闭时候的dialogResult[可选参数]</param>
        /// <returns></returns>
        public DialogResult Message(Form owner, string text, string title = "消息提示", MessageBoxButtons boxButton = MessageBoxButtons.OK, MessBoxIcons messageBoxIcon = MessBoxIcons.Asterisk, string buttonText = "", DialogResult closeResult = DialogResult.OK)
        {
            // With no owner there is no thread to marshal to, so the dialog is built on the
            // calling thread.
            if (owner != null && owner.InvokeRequired)
            {
                try
                {
                    // Invoke blocks until the UI thread has shown and closed the dialog, so the
                    // caller still gets the user's answer.
                    return (DialogResult)owner.Invoke(DelInstance, owner, text, title, boxButton, messageBoxIcon, buttonText, closeResult);
                }
                catch
                {
                    // If marshalling throws, a plain system message box is shown instead, keeping
                    // only text, title and buttons; the icon, custom button text and close result
                    // are lost.
                    return MessageBox.Show(text, title, boxButton);
                }
            }
            else
            {
                // Disposed when Message returns; ShowDialog has already given the answer by then.
                using var msgbox = new MessageBoxEx(text, title, boxButton, messageBoxIcon, buttonText, closeResult);
                msgbox.Icon = Icon;
                // Centred on the screen when there is no owner; with an owner the explicit
                // Location below places it.
                msgbox.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
                if (messageBoxIcon == MessBoxIcons.Question)
                {
                    if (owner == null)
                    {
                        return msgbox.ShowDialog();
                    }
                    else
                    {
                        // Centres on the owner: for an owner at X 100, width 800 and a dialog
                        // width 400, X becomes 100 + (800 - 400) / 2 = 300.
                        msgbox.Location = new Point(owner.Location.X + ((owner.Width - msgbox.Width) / 2), owner.Location.Y + ((owner.Height - msgbox.Height) / 2));
                        return msgbox.ShowDialog(owner);
                    }
                }
                if (owner == null)
                {
                    return msgbox.ShowDialog();
                }
                // Same centring as the question branch, so all icons end up positioned alike.
                msgbox.Location = new Point(owner.Location.X + ((owner.Width - msgbox.Width) / 2), owner.Location.Y + ((owner.Height - msgbox.Height) / 2));
                return msgbox.ShowDialog(owner);
            }
        }

        /// <summary>
        /// 消息提示框:确定按钮
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="text">文本</param>
        /// <param name="title">标题[可选参数]</param>
        public void MessageOK(Form owner, string text, string title = "消息提示")
        {
            Message(owner, text, title);
        }

        /// <summary>
        /// 消息提示框:[确定按钮,成功图标]
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="text">文本</param>
        /// <param name="title">标题 [可选参数]</param>
        public void MessageSuccess(Form owner, string text, string title = "成功信息")
        {
            Message(owner, text, title, MessageBoxButtons.OK, MessBoxIcons.Information);
        }

        /// <summary>
        /// 消息提示框:[确定按钮,失败图标]
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="text">文本</param>
        /// <param name="title">标题  [可选参数]</param>
        public void MessageFail(Form owner, string text, string title = "失败信息")
        {
            Message(owner, text, title, MessageBoxButtons.OK, MessBoxIcons.Hand);
        }

        /// <summary>
        /// 消息提示框:[确定按钮,警告图标]
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="text">文本</param>
        /// <param name="title">标题  [可选参数]</param>
        public void MessageWarning(Form owner, string text, string title = "警告信息")
        {
            Message(owner, text, title, MessageBoxButtons.OK, MessBoxIcons.Exclamation);
        }

        /// <summary>
        /// 消息提示框:[确定按钮,错误图标]
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="text">文本</param>
        /// <param name="title">标题  [可选参数]</param>
        public void MessageError(Form owner, string text, string title = "错误提示")
        {
            Message(owner, text, title, MessageBoxButtons.OK, MessBoxIcons.Error);
        }

        /// <summary>
        /// 消息提示框:[是,否按钮,提示图标]
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="text">文本</param>
        /// <param name="title">标题 [可选参数]</param>
        /// <returns></returns>
        public DialogResult MessageQuestion(Form owner, string text, string title = "选择提示")
        {
            // Closing the question dialog without choosing counts as No.
            return Message(owner, text, title, MessageBoxButtons.YesNo, MessBoxIcons.Question, "", DialogResult.No);
        }
    }
}
