namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 消息会话类型，参数为消息类型表
    /// </summary>
    public class MessageSessionType
    {
        /// <summary>
        /// 会话类型-用户广播
        /// </summary>
        public const string UserBroadcast = "用户广播";

        /// <summary>
        /// 会话类型-系统广播
        /// </summary>
        public const string SystemBroadcast = "系统广播";

        /// <summary>
        /// 会话类型-系统消息
        /// </summary>
        public const string SystemMessage = "系统消息";

        /// <summary>
        /// 会话类型-用户消息
        /// </summary>
        public const string UserMessage = "用户消息";
    }
}
