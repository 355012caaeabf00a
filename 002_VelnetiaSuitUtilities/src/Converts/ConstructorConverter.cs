using System;

namespace Velnetia.Suit.Utilities.Converts
{
    /// <summary>
    /// string to Type<see cref="System.Object"/>的转换类。
    /// </summary>
    public class ConstructorConverter : Converter
    {
        internal ConstructorConverter(Type type)
          : base(type)
        {
        }

        /// <summary>
        /// 将指定的字符串表示转换为指定类型的实例。
        /// <para>使用字符串转换的指定类型必须支持把字符串作为其唯一的构造方法参数。</para>
        /// </summary>
        /// <param name="str">对<paramref name="type"/>的一个有效实例进行描述的字符串。</param>
        /// <returns>
        /// 返回与由<paramref name="type"/>指定的类型匹配的对象。
        /// </returns>
        public override object ConvertFrom(string str)
        {
            // Only null falls back to the default value; an empty string is still passed to the
            // constructor.
            if (str == null)
            {
                return Default(Type);
            }
            // Type needs a public constructor that takes a single string argument; otherwise this
            // throws MissingMethodException.
            return System.Activator.CreateInstance(Type, new object[] { str });
        }
    }
}
