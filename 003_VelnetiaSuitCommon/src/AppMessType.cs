/*
 * Names five message kinds, numbered from zero in declaration order.
 */
namespace Velnetia.Suit.Common
{
    public enum AppMessType
    {
        Command,
        LoadData,
        OpenUI,
        UpdateInfo,
        MainFromBottomOtherStateText
    }
}
