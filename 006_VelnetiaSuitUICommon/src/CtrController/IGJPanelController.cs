namespace Velnetia.Suit.UICommon.CtrController
{
    /// <summary>
    /// 面板控制器
    /// </summary>
    public interface IGJPanelController
    {
    }
}
