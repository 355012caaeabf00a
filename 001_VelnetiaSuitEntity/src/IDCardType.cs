namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// Casting an integer outside 0 to 3 succeeds but matches no member.
    /// </summary>
    public enum IDCardType
    {
        /// <summary>
        /// 身份证
        /// </summary>
        ShenFenZheng=0,
        /// <summary>
        /// 户口簿
        /// </summary>
        HuKou=1,
        /// <summary>
        /// 军官证
        /// </summary>
        JunGuanZheng=2,
        /// <summary>
        /// 护照
        /// </summary>
        HuZhao=3
    }
}
