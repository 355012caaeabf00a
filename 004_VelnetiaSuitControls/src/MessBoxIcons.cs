/*
 * Icon choices for MessageBoxEx; its GetIcon maps each to a system icon, with Asterisk as the
 * fallback.
 */
namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// 消息提示框图标
    /// </summary>
    public enum MessBoxIcons
    {
        Asterisk,
        Information,
        Hand,
        Exclamation,
        Error,
        Question
    }
}
