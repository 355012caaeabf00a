namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 用户状态
    /// </summary>
    public class UserState
    {
        /// <summary>
        /// 正常
        /// </summary>
        public const string Normal = "正常";

        /// <summary>
        /// 锁定
        /// </summary>
        public const string Lock = "锁定";
    }
}
