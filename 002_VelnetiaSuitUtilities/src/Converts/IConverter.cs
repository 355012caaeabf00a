namespace Velnetia.Suit.Utilities.Converts

{

    /// <summary>
    /// ConvertFrom is expected to reverse ConvertTo, so a value should survive a round trip through
    /// its string form.
    /// </summary>
    public interface IConverter

    {

        /// <summary>

        /// 将指定对象转换为要的字符串

        /// </summary>

        string ConvertTo(object obj);



        /// <summary>

        /// 将指定字符转换为所需的对象类型

        /// </summary>

        object ConvertFrom(string str);

    }

}
