/*
 * Builds a demo window from the suit's extended controls and asks the user one yes/no question
 * through MessageBoxProvider. The question is asked when the window first appears and again on
 * each button click, and the answer is shown in a link label. The flow panel, button, panel and
 * rich text box come from their controllers' CreateControl and are cast to their concrete types.
 * The menu, context menu, group box and link label are created directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Velnetia.Suit.Controls;
using Velnetia.Suit.UICommon;
using Velnetia.Suit.UICommon.CtrController;

namespace Velnetia.Suit.Example
{
    /// <summary>
    /// A client form built from the suit's controls, asking one question through MessageBoxProvider.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var form = new Form { Text = "Velnetia Suit", ClientSize = new Size(480, 320) };
            var menu = new MenuStripEx();
            menu.Items.Add("文件");
            var context = new ContextMenuStripEx();
            context.Items.Add("复制");
            form.ContextMenuStrip = context;

            var flow = (FlowLayoutPanelEx)new GJFPanelController().CreateControl();
            flow.Dock = DockStyle.Fill;
            var button = (ButtonEx)new ButtonController().CreateControl();
            button.Text = "再问一次";
            var panel = (PanelEx)new GJPanelController().CreateControl();
            panel.Size = new Size(120, 60);
            panel.BackColor = Color.SteelBlue;
            var text = (RichTextBoxEx)new RichTextBoxController().CreateControl();
            text.Size = new Size(200, 60);
            var answer = new LinkLabelEx { AutoSize = true, Text = "回答：" };
            flow.Controls.AddRange(new Control[] { button, panel, text, answer });

            var group = new GroupBoxEx { Text = "控件", Dock = DockStyle.Fill };
            group.Controls.Add(flow);
            form.Controls.Add(group);
            form.Controls.Add(menu);

            var provider = new MessageBoxProvider(SystemIcons.Application);
            // One handler serves both events. MessageQuestion is given the form as owner, and its
            // result is appended to the label's fixed prefix, so each new answer replaces the last
            // one.
            EventHandler ask = (sender, e) => answer.Text = "回答：" + provider.MessageQuestion(form, "喜欢这个套件吗？");
            form.Shown += ask;
            button.Click += ask;
            Application.Run(form);
        }
    }
}
