/*
 * Anchored email pattern: the whole input must match, ending in 2–4 letters or 1–3 digits.
 */
namespace Velnetia.Suit.Utilities.Regulars
{
    public class ValidateExpression
    {
        public const string EmailValidateExpression = "^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$";//邮箱正则表达式
    }
}
