/*
 * Distinguishes two kinds of dynamic setting: client or control arguments.
 */
namespace Velnetia.Suit.Entity
{
    public enum DynamicSettingType
    {
        ClientArgs,
        ControlArgs
    }
}
