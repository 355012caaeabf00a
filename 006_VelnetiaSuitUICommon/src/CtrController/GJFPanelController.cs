/*
 * Builds the FlowLayoutPanelEx control for this panel controller, creating a new one on every
 * CreateControl call.
 */
using Velnetia.Suit.Controls;

namespace Velnetia.Suit.UICommon.CtrController
{
    /// <summary>
    /// 面板控制器
    /// </summary>
    public class GJFPanelController : GJControlController, IGJFPanelController
    {
        /// <summary>
        /// 创建控件
        /// </summary>
        /// <returns></returns>
        public override IGJControl CreateControl()
        {
            var _panel = new FlowLayoutPanelEx();
            // The panel is stored in control and returned as the same instance.
            control = _panel;
            return _panel;
        }
    }
}
