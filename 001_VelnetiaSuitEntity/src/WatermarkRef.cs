/*
 * Points from a user's list to one watermark template, with its display order, visibility,
 * category and optional activity image and text items. Category, Template and both item properties
 * are object references that stay null until set.
 */
namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 水印局部模版索引
    /// </summary>
    public class WatermarkRef
    {
        public int RefID { get; set; }

        public string Name { get; set; }

        public int UserId { get; set; }

        /// <summary>
        /// Ordering value within a list; nothing in this class sorts by it.
        /// </summary>
        public int DisplayIndex { get; set; }

        public WatermarkCategory Category { get; set; }

        public WatermarkTemplate Template { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// 活动图标素材
        /// </summary>
        public WatermarkTemplateItem ActivityImgItem { get; set; }

        /// <summary>
        /// 活动文本素材
        /// </summary>
        public WatermarkTemplateItem ActivityTextItem { get; set; }

        public int ActivityPosition { get; set; }
    }
}
