namespace Velnetia.Suit.UICommon.CtrController
{
    /// <summary>
    /// 流式面板控制器
    /// </summary>
    public interface IGJFPanelController
    {
    }
}
