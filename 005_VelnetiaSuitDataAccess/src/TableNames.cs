/*
 * Holds the table-name strings used in this data layer. Two of them, Tb_OperateLog and
 * Tb_RequestRecord, serve as the TableName keys that SequenceDal stores in Tb_Sequence.
 */
namespace Velnetia.Suit.DataAccess
{
    /// <summary>
    /// Each value is a compile-time constant. It is copied into the code of any assembly that uses
    /// it, so a changed value takes effect there only after that assembly is recompiled.
    /// </summary>
    public class TableNames
    {
        public const string Tb_User = "Tb_User";

        /// <summary>
        /// Changing a value that serves as a sequence key makes GetSequence find no row under the
        /// new name. It then starts again from its base and can issue keys that already exist in
        /// the table.
        /// </summary>
        public const string Tb_OperateLog = "Tb_OperateLog";

        public const string Tb_ExceptionLog = "Tb_ExceptionLog";

        public const string Tb_Setting = "tb_Setting";

        public const string Tb_PlanChannel = "Tb_PlanChannel";

        public const string Tb_PlanChannelGroup = "Tb_PlanChannelGroup";

        public const string Tb_PlanChannelHall = "Tb_PlanChannelHall";

        public const string Tb_UserHallRef = "Tb_UserHallRef";

        public const string Tb_PlanChannelHallRef = "Tb_PlanChannelHallRef";

        public const string Tb_Version = "Tb_Version";

        public const string Tb_LotteryNorm = "Tb_LotteryNorm";

        public const string Tb_LotteryNormGroup = "Tb_LotteryNormGroup";

        public const string Tb_PlanChannelHallRecord = "Tb_PlanChannelHallRecord";

        public const string Tb_HistoryStage = "Tb_HistoryStage";

        public const string Tb_PlanFormulaWareHouse = "Tb_PlanFormulaWareHouse";

        public const string Tb_PlanExpressionRef = "Tb_PlanExpressionRef";

        public const string Tb_ShrinkGroup = "Tb_ShrinkGroup";

        public const string Tb_ShrinkItem = "Tb_ShrinkItem";

        public const string Tb_ShrinkScheme = "Tb_ShrinkScheme";

        public const string Tb_ShrinkSchemeItem = "Tb_ShrinkSchemeItem";

        public const string Tb_IMRooms = "Tb_IMRooms";

        public const string Tb_IMGroups = "Tb_IMGroups";

        public const string Tb_IMRecordMsg = "Tb_IMRecordMsg";

        public const string Tb_IMUserProductRef = "Tb_IMUserProductRef";

        public const string Tb_IMFriend = "Tb_IMFriend";

        public const string Tb_DynamicSetting = "Tb_DynamicSetting";

        /// <summary>
        /// RequestRecordDal reads this to reserve each new request record ID.
        /// </summary>
        public const string Tb_RequestRecord = "Tb_RequestRecord";

        public const string Tb_MacRecord = "Tb_MacRecord";

        public const string Tb_ProductSellRecord = "Tb_ProductSellRecord";

        public const string Tb_QunFaRecord = "Tb_QunFaRecord";

        public const string Tb_QunInfo = "Tb_QunInfo";

        public const string Tb_QQunGroupSetting = "Tb_QQunGroupSetting";

        public const string Tb_QQunInfo = "Tb_QQunInfo";

        public const string Tb_LotteryData = "Tb_LotteryData";
    }
}
