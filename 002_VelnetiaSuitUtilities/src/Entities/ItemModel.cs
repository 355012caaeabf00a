namespace Velnetia.Suit.Utilities.Entities
{
    /// <summary>
    /// 列表项
    /// </summary>
    public class ItemModel
    {
        /// <summary>
        /// 文本
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 启用图标功能
        /// </summary>
        public bool ShowIcon { get; set; }

        /// <summary>
        /// 是否显示图标
        /// </summary>
        public bool IconUrl { get; set; }

        /// <summary>
        /// 附加数据
        /// </summary>
        public object AttachData { get; set; }
        /// <summary>
        /// 关键词
        /// </summary>
        public string Keyword { get; set; }
    }
}
