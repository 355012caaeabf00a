/*
 * Lists the application's modules, with None fixed at zero so an unset enum value means no module.
 */
namespace Velnetia.Suit.Common
{
    public enum AppModuleEnum
    {
        None = 0,
        /// <summary>
        /// Later members count up from None, so Home is 1 and BeiTouHengDing is 18.
        /// </summary>
        Home,
        PlanChannel,
        ApplyRecord,
        MemberManager,
        PlanHallManager,
        MessageBox,
        DataChart,
        Shrink,
        Setting,
        AppManager,
        QQunSetting,
        DoublePlan,
        OpenData,
        BeiTouHome,
        BeiTouHengZhi,
        BeiTouHengYi,
        BeiTouFangAn,
        BeiTouHengDing
    }
}
