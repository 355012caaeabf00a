/*
 * Identifies a colour system by ID only; WatermarkTemplate.ColorData refers to it.
 */
namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 水印局部模版颜色系统
    /// </summary>
    public class WatermarkColorSystem
    {
        public int ID { get; set; }
    }
}
