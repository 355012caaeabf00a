/*
 * Converts between strings and a target type: GetConverter picks a subclass for the type, the
 * subclass's ConvertFrom parses a string into that type, and ConvertTo turns any value back into
 * text with ToString. Default gives the zero or null value of a type.
 */
using System;

namespace Velnetia.Suit.Utilities.Converts
{
    /// <summary>
    /// 字符串与指定类型之间的转换基类。
    /// </summary>
    public abstract class Converter : IConverter
    {
        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="type">字符串指示的指定类型。</param>
        protected Converter(Type type)
        {
            Type = type;
        }

        /// <summary>
        /// 字符串指示的指定类型。
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// 获取指定类型的转换器：枚举、<see cref="System.IConvertible"/>，否则以字符串构造的类型。
        /// </summary>
        public static Converter GetConverter(Type type)
        {
            // Enums are tested first because enum types also implement IConvertible and would
            // otherwise reach ConvertibleConverter.
            if (type.IsEnum)
            {
                return new EnumConverter(type);
            }
            if (typeof(IConvertible).IsAssignableFrom(type))
            {
                return new ConvertibleConverter(type);
            }
            // Any other type, such as a class without IConvertible, falls through to
            // ConstructorConverter.
            return new ConstructorConverter(type);
        }

        /// <summary>
        /// 指定类型的默认值：值类型为其零值，引用类型为null。
        /// </summary>
        public static object Default(Type type)
        {
            // For example int gives 0 and a struct gives all-default fields. Nullable<int> counts
            // as a value type, but Activator.CreateInstance returns null for it.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// 将指定对象转换为字符串，null仍为null。
        /// </summary>
        public string ConvertTo(object obj)
        {
            return obj == null ? null : obj.ToString();
        }

        /// <summary>
        /// 将指定字符转换为所需的对象类型
        /// </summary>
        public abstract object ConvertFrom(string str);
    }
}
