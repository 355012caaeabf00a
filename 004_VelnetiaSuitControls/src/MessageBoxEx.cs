/*
 * Builds a fixed-size dialog by hand: an icon picture, a text label and a row of buttons chosen
 * from a MessageBoxButtons value, right-aligned along the bottom. Each button sets its own
 * DialogResult and marks the dialog answered when clicked. OnFormClosing then puts closeResult in
 * place of the result for any close that did not come from a button. Three static helpers map the
 * icon value to a system icon, the button set to an ordered array of results, and each result to
 * its button caption.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// 消息提示框：文本、标题、图标和一组按钮；按钮以其DialogResult关闭窗体，
    /// 未经按钮关闭时结果为closeResult。
    /// </summary>
    public class MessageBoxEx : Form
    {
        /// <summary>
        /// Result reported when the dialog is closed by the title-bar button, Alt+F4 or Close
        /// instead of by one of its buttons.
        /// </summary>
        private readonly DialogResult closeResult;

        /// <summary>
        /// Set only by a button click; OnFormClosing reads it to decide whether to override
        /// DialogResult.
        /// </summary>
        private bool answered;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="title">标题</param>
        /// <param name="boxButton">按钮</param>
        /// <param name="messageBoxIcon">图标</param>
        /// <param name="buttonText">第一个按钮的文本，空则用默认文本</param>
        /// <param name="closeResult">未经按钮关闭时的结果</param>
        public MessageBoxEx(string text, string title, MessageBoxButtons boxButton, MessBoxIcons messageBoxIcon, string buttonText, DialogResult closeResult)
        {
            this.closeResult = closeResult;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // The layout below is placed in absolute pixels within this 360 by 150 client area.
            ClientSize = new Size(360, 150);
            // ToBitmap converts the system Icon so the PictureBox can show it at 32 by 32.
            Controls.Add(new PictureBox { Image = GetIcon(messageBoxIcon).ToBitmap(), Location = new Point(16, 20), Size = new Size(32, 32) });
            Controls.Add(new Label { Text = text, Location = new Point(60, 20), Size = new Size(284, 76) });

            // Array order is button order from left to right, and the first entry is the one that
            // can take buttonText.
            DialogResult[] results = GetResults(boxButton);
            for (int i = 0; i < results.Length; i++)
            {
                // Declared inside the loop so each click handler captures its own result; a
                // handler that captured i would see its final value after the loop.
                DialogResult result = results[i];
                // Buttons are 80 wide on an 88 step, counted from the right edge; with three
                // buttons the left edges are 360-264=96, 184 and 272, and the last ends at 352,
                // leaving an 8-pixel margin.
                var button = new Button
                {
                    Text = i == 0 && !string.IsNullOrEmpty(buttonText) ? buttonText : GetButtonText(result),
                    Size = new Size(80, 26),
                    Location = new Point(ClientSize.Width - (results.Length - i) * 88, 110)
                };
                // The flag is set before DialogResult, which may close the form at once.
                button.Click += (sender, e) =>
                {
                    answered = true;
                    DialogResult = result;
                };
                Controls.Add(button);
            }
        }

        /// <summary>
        /// 未经按钮关闭时，结果为closeResult
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A button click has already set answered, so its result is kept; any other close gets
            // closeResult.
            if (!answered)
            {
                DialogResult = closeResult;
            }
            // The base call comes after the override so FormClosing handlers see the final
            // DialogResult.
            base.OnFormClosing(e);
        }

        private static Icon GetIcon(MessBoxIcons messageBoxIcon)
        {
            switch (messageBoxIcon)
            {
                case MessBoxIcons.Information: return SystemIcons.Information;
                case MessBoxIcons.Hand: return SystemIcons.Hand;
                case MessBoxIcons.Exclamation: return SystemIcons.Exclamation;
                case MessBoxIcons.Error: return SystemIcons.Error;
                case MessBoxIcons.Question: return SystemIcons.Question;
                default: return SystemIcons.Asterisk;
            }
        }

        private static DialogResult[] GetResults(MessageBoxButtons boxButton)
        {
            // Unlisted values, OK among them, get a single OK button.
            switch (boxButton)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        private static string GetButtonText(DialogResult result)
        {
            // Any result not listed here, such as OK, gets the default confirm caption.
            switch (result)
            {
                case DialogResult.Cancel: return "取消";
                case DialogResult.Abort: return "中止";
                case DialogResult.Retry: return "重试";
                case DialogResult.Ignore: return "忽略";
                case DialogResult.Yes: return "是";
                case DialogResult.No: return "否";
                default: return "确定";
            }
        }
    }
}
