namespace Velnetia.Suit.Utilities.Exceptions

{

    #region 操作类型枚举定义

    /// <summary>

    /// 操作类型

    /// </summary>

    public enum ExceptionOperateType

    {

        /// <summary>

        /// 无操作

        /// </summary>

        None = 0,

        /// <summary>

        /// 获取

        /// </summary>

        Query = 1,

        /// <summary>

        /// 新增

        /// </summary>

        Insert = 2,

        /// <summary>

        /// 修改

        /// </summary>

        Modify = 3,

        /// <summary>

        /// 删除

        /// </summary>

        Delete = 4,

        /// <summary>

        /// 调用自定义API

        /// </summary>

        InvokeApi = 5,



        /// <summary>

        /// 校验数据

        /// </summary>

        Validate = 6,



        /// <summary>

        /// 登陆

        /// </summary>

        Login,





        /// <summary>

        ///  注册

        /// </summary>

        Register,



        /// <summary>

        /// 获取

        /// </summary>

        Get,



        /// <summary>

        /// 数据已存在或不存在

        /// </summary>

        ExistsDim

    }

    #endregion

}
