/*
 * A named property bag: values are stored by key in a dictionary, and a separate list keeps the
 * keys in first-assignment order so properties can be enumerated in a predictable order. Values
 * are written only through the indexer and read back only as strings.
 */
using System;
using System.Collections.Generic;

namespace Velnetia.Suit.Utilities.Entities
{
    /// <summary>
    /// 动态对象
    /// </summary>
    public class DynamicItem
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        private readonly List<string> properties = new List<string>();
        /// <summary>
        /// 属性名称，按首次赋值的顺序
        /// </summary>
        public List<string> Properties
        {
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// 属性值
        /// </summary>
        public object this[string key]
        {
            set
            {
                // Only a new key is appended, so reassigning a key keeps its first position and
                // the list never holds duplicates.
                if (!values.ContainsKey(key))
                {
                    properties.Add(key);
                }
                values[key] = value;
            }
        }

        /// <summary>
        /// 获取属性的字符串值，属性不存在时为空字符串
        /// </summary>
        public string GetStringValue(string key)
        {
            object value;
            // A missing key leaves value null, and Convert.ToString of a null object returns an
            // empty string, so absent keys and null values both read as "".
            values.TryGetValue(key, out value);
            return Convert.ToString(value);
        }
    }
}
