using System;

namespace Velnetia.Suit.Utilities.Converts
{
    /// <summary>
    /// String to Enum<see cref="System.Object"/>的转换类。
    /// </summary>
    public class EnumConverter : Converter
    {
        /// <summary>
        /// 构造方法。初始化<see cref="EnumConverter"/>的新实例。
        /// </summary>
        /// <param name="type">字符串指示的指定类型。</param>
        public EnumConverter(Type type) : base(type)
        {
        }

        /// <summary>
        /// 将指定的字符串表示转换为指定类型自定义枚举对应的实例。
        /// </summary>
        /// <param name="str">对<paramref name="type"/>有效实例的一个字符表示形式。</param>
        /// <returns>
        /// 返回与由<paramref name="type"/>指定的类型匹配的对象。
        /// </returns>
        public override object ConvertFrom(string str)
        {
            // Null or empty input gives the default value rather than an ArgumentException.
            if (string.IsNullOrEmpty(str))
            {
                return Default(Type);
            }

            // Matching is case-sensitive. A numeric string such as "5" is accepted even if the
            // enum does not define that value.
            return Enum.Parse(Type, str);
        }
    }
}
