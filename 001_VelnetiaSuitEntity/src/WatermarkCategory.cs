/*
 * Identifies a watermark template category by its ID only.
 */
namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 水印局部模版类目
    /// </summary>
    public class WatermarkCategory
    {
        public int ID { get; set; }
    }
}
