/*
 * Describes a watermark template: its colour-system ID with an optional resolved ColorData, an
 * optional base template ID and a list of material items. The list is created once and exposed
 * only through a getter, so it is filled in place.
 */
using System.Collections.Generic;

namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 水印局部模版
    /// </summary>
    public class WatermarkTemplate
    {
        private readonly List<WatermarkTemplateItem> items = new List<WatermarkTemplateItem>();

        public int ID { get; set; }

        /// <summary>
        /// 颜色系统ID
        /// </summary>
        public int Color { get; set; }

        /// <summary>
        /// Resolved colour-system object; Color holds only its ID, and nothing here keeps the two
        /// in step.
        /// </summary>
        public WatermarkColorSystem ColorData { get; set; }

        /// <summary>
        /// 基础模版ID，0为没有
        /// </summary>
        public int BaseTemplateId { get; set; }

        /// <summary>
        /// 模版素材：基础模版的素材在前，自己的素材在后
        /// </summary>
        public List<WatermarkTemplateItem> Items
        {
            get
            {
                return items;
            }
        }
    }
}
