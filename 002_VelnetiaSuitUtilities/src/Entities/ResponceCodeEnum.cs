using System.ComponentModel;



namespace Velnetia.Suit.Utilities.Entities

{

    /// <summary>

    /// 响应码

    /// </summary>

    public enum ResponceCodeEnum

    {

        /// <summary>

        /// 验证关键字为空

        /// </summary>

        [Description("验证关键字为空")]

        ValidateKeyNotExsits = -4,



        /// <summary>

        /// 用户不存在或密码错误

        /// </summary>

        [Description("用户名或密码错误")]

        UserOrPwdError = -5,



        /// <summary>

        /// 用户不存在

        /// </summary>

        [Description("用户不存在")]

        UserNotExsits = -3,

        /// <summary>

        /// 操作失败

        /// </summary>

        [Description("操作失败")]

        ValidateFail = -2,

        /// <summary>

        /// 已存在

        /// </summary>

        [Description("已存在")]

        IsExsits = -1,



        /// <summary>

        /// 不存在

        /// </summary>

        [Description("不存在")]

        NotExsits = -6,

        /// <summary>

        /// 失败

        /// </summary>

        [Description("失败")]

        Fail = 0,

        /// <summary>

        /// 操作成功

        /// </summary>

        [Description("操作成功")]

        Success = 1,

        /// <summary>

        /// 已激活

        /// </summary>

        [Description("已激活")]

        BeenActived = -7

    }

}
