/*
 * A single template material item with an optional base item; Supply fills a blank Content from
 * that base.
 */
namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 水印模版素材
    /// </summary>
    public class WatermarkTemplateItem
    {
        public int ID { get; set; }

        public int TemplateID { get; set; }

        /// <summary>
        /// 基础素材ID，0为没有
        /// </summary>
        public int BaseItemID { get; set; }

        /// <summary>
        /// 素材内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 用基础素材补全本素材留空的内容
        /// </summary>
        public void Supply(WatermarkTemplateItem baseItem)
        {
            // Only null or empty Content is replaced, so whitespace counts as content. baseItem
            // must not be null, because its Content is read without a check.
            if (string.IsNullOrEmpty(Content))
            {
                Content = baseItem.Content;
            }
        }
    }
}
