using System.Windows.Forms;

namespace Velnetia.Suit.UICommon
{
    /// <summary>
    /// 动画工具
    /// </summary>
    public static class AnimationHelper
    {
    }
}
