namespace Velnetia.Suit.Utilities.Args

{

    /// <summary>
    /// Implicit values follow declaration order; add new kinds at the end if the numbers are stored
    /// or compared.
    /// </summary>
    public enum ExecutingNoticeType

    {

        ProcessNotice,

        ReturnResult,





        /// <summary>

        /// 发生指定异常时候通知

        /// </summary>

        ErrorNotice,



        /// <summary>

        /// 忽略指定异常

        /// </summary>

        IgnoreErrorNotice,



        //外部调用  某些情况下程序停止之后需要通知任务循环停止



        /// <summary>

        /// 当前监控任务运行到时间间隔的最后一分钟时候的通知

        /// </summary>

        NoticeToStopExcute,



        /// <summary>

        /// 当前监控任务的超时之后的提醒

        /// </summary>

        NoticeTimeOut



    }

}
