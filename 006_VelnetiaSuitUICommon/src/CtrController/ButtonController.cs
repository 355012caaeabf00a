/*
 * Builds the ButtonEx control for this controller, creating a new one on every CreateControl call.
 */
using Velnetia.Suit.Controls;

namespace Velnetia.Suit.UICommon.CtrController
{
    /// <summary> 
    /// 按钮控制器
    /// </summary>
    public class ButtonController : GJControlController
    {
        /// <summary>
        /// 创建控件
        /// </summary>
        /// <returns></returns>
        public override IGJControl CreateControl()
        {
            var _Button = new ButtonEx();
            // Each call overwrites control, so only the latest button stays referenced.
            control = _Button;
            return _Button;
        }
    }
}
