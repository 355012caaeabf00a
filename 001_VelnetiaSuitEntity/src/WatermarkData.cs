/*
 * Splits a user's watermark references into system-provided and user-owned lists. Both lists are
 * created with the object and exposed only through getters, so callers fill them in place with Add
 * instead of replacing them, and neither list is ever null.
 */
using System.Collections.Generic;

namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 用户的水印局部模版数据
    /// </summary>
    public class WatermarkData
    {
        private readonly List<WatermarkRef> systemTemplates = new List<WatermarkRef>();

        private readonly List<WatermarkRef> userTemplates = new List<WatermarkRef>();

        /// <summary>
        /// 系统提供的局部模版
        /// </summary>
        public List<WatermarkRef> SystemTemplates
        {
            get
            {
                return systemTemplates;
            }
        }

        /// <summary>
        /// 用户自己的局部模版
        /// </summary>
        public List<WatermarkRef> UserTemplates
        {
            get
            {
                return userTemplates;
            }
        }
    }
}
