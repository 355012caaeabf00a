using System;

namespace Velnetia.Suit.Utilities.Converts
{
    /// <summary>
    /// String to Type<see cref="System.Object"/>的转换类。
    /// </summary>
    public class ConvertibleConverter : Converter
    {
        internal ConvertibleConverter(System.Type type)
            : base(type)
        {
        }

        /// <summary>
        /// 将指定的字符串表示转换为指定类型的对象。
        /// <para>使用字符串转换的指定类型必须实现<see cref="System.IConvertible"/>。</para>
        /// </summary>
        /// <param name="str">要进行转换的字符串。</param>
        /// <returns>
        /// 返回与由<paramref name="type"/>指定的类型匹配的对象。
        /// </returns>
        public override object ConvertFrom(string str)
        {
            // Both null and empty strings give the type's default value instead of a
            // FormatException.
            if (string.IsNullOrEmpty(str))
            {
                return Default(Type);
            }

            // ChangeType uses the current culture, so numbers and dates are parsed with the
            // machine's regional format.
            return System.Convert.ChangeType(str, Type);
        }
    }
}
