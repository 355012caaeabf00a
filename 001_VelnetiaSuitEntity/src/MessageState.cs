namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 消息状态，参数为系统字典 - 消息状态
    /// </summary>
    public class MessageState
    {
        /// <summary>
        /// 未读
        /// </summary>
        public const string Unread = "未读";

        /// <summary>
        /// 已读
        /// </summary>
        public const string Readed = "已读";
    }
}
