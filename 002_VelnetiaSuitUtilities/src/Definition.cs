/*
 * Declares three enums shared across the library: ActionType names the kinds of user actions that
 * are recorded, ProcessMessageType codes the messages passed between the web and WinForms
 * processes, and ShowWindowState lists window display states whose numbers match the Win32
 * ShowWindow SW_ constants. There are no methods and no shared state.
 */
namespace Velnetia.Suit.Utilities
{



    /// <summary>

    /// 操作记录功能中的操作类型。

    /// </summary>

    public enum ActionType

    {



        //用户相关

        SendActiveEmail,

        /// <summary>
        /// These members have no explicit values, so each is numbered from zero by its position
        /// (SendActiveEmail 0, feedback 1, GetLevel 2). Inserting or reordering a member changes
        /// the number of every member after it.
        /// </summary>
        feedback,

        GetLevel,

        Login,

        LoginLog,

        Register,

        UpClientInfo,

        ErrorLog,

        OperatorTimeLog,

        UpgradeLog,



        AcitveUser,



        ChangeRegEmail,

        CheckUserNameExt,

        CheckUserEmail,

        CheckInviteCode,



        /// <summary>

        /// 导入简历需要先做一个点击统计

        /// </summary>

        ResumeImport,

        /// <summary>

        /// 邮件操作

        /// </summary>

        EmailOperator,

        UploadResume,

        AddSite,

        GetSite,



        /// <summary>

        /// 用户点击事件记录

        /// </summary>

        UserClickLog,

        /// <summary>

        /// 用户状态日志：启动程序、退出程序、锁定屏幕

        /// </summary>

        UserStatusLog



    }



    #region 用于web和winform进程间消息通讯

    /// <summary>
    /// The explicit numbers carry the message kind from one process to the other, so both sides
    /// must read the same value for each name. The highest value used is 14.
    /// </summary>
    public enum ProcessMessageType

    {

        Upgrade = 0,                    //通知程序升级程序

        AddinTopButtonClick = 1,        //顶部菜单按钮点击事件通知

        AddinAppButtonClick = 2,        //应用按钮点击事件通知

        AddinInfoStatisticClick = 3,    //信息统计按钮点击事件通知

        AddinWorkArrangeHrInfoClick = 4,    //获取人才信息按钮点击事件通知

        AddinMainLeftPanelClick = 5,

        SendLocalJob = 6,   //发送本地职位信息          

        SetAppEnalbe = 7,           //设置按钮可用感叹好

        ImportLocalResumeCount = 8, //本地导入简历消息

        SkinChange = 9,         //皮肤改变

        Orther = 10,            //其他消息

        Assistant = 11,			//招聘助手

        OnlineSearch = 12,    //查人助手 -- 在线搜索简历

        TalentCandidates = 13,  //查人助手 -- 推荐候选人

        Command = 14,           //cmd命令

    }







    #region ShowWindowState

    /// <summary>

    /// Application 加载及窗体显示状态枚举器

    /// </summary>	

    public enum ShowWindowState

    {

        SW_HIDE = 0,

        SW_SHOWNORMAL = 1,

        SW_SHOWMINIMIZED = 2,

        SW_SHOWMAXIMIZED = 3,

        SW_SHOWNOACTIVATE = 4,

        SW_SHOW = 5,

        SW_MINIMIZE = 6,

        SW_SHOWMINNOACTIVE = 7,

        SW_SHOWNA = 8,

        SW_RESTORE = 9,

        SW_SHOWDEFAULT = 10,

        SW_FORCEMINIMIZE = 11,

        /// <summary>
        /// SW_MAX shares the value 11 with SW_FORCEMINIMIZE, so converting 11 back to a name may
        /// give either one.
        /// </summary>
        SW_MAX = 11,

    }

    #endregion



    #endregion

}
