namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 序列号：Tb_Sequence中一个键的当前值
    /// </summary>
    public class Sequence
    {
        /// <summary>
        /// 键（表名）
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public int Value { get; set; }
    }
}
