using Velnetia.Suit.Controls;

namespace Velnetia.Suit.UICommon.CtrController
{
    /// <summary>
    /// 控件控制器
    /// </summary>
    public abstract class GJControlController
    {
        /// <summary>
        /// 最近创建的控件
        /// </summary>
        protected IGJControl control;

        /// <summary>
        /// 创建控件
        /// </summary>
        /// <returns></returns>
        public abstract IGJControl CreateControl();
    }
}
