/*
 * Builds the RichTextBoxEx control for this controller, creating a new one on every CreateControl
 * call.
 */
using Velnetia.Suit.Controls;

namespace Velnetia.Suit.UICommon.CtrController
{
    /// <summary> 
    /// 文本编辑器控制器
    /// </summary>
    public class RichTextBoxController : GJControlController
    {
        /// <summary>
        /// 创建控件
        /// </summary>
        /// <returns></returns>
        public override IGJControl CreateControl()
        {
            var _richTextBox = new RichTextBoxEx();
            // The editor is stored in control and returned as the same instance.
            control = _richTextBox;
            return _richTextBox;
        }
    }
}
