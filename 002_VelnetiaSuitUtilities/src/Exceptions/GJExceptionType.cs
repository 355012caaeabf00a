namespace Velnetia.Suit.Utilities.Exceptions

{

    /// <summary>

    /// 业务异常类型

    /// </summary>



    public enum GJExceptionType

    {

        /// <summary>

        /// 出现错误

        /// </summary>

        ResultCode_Fail = -1,



        /// <summary>

        /// 盗版软件

        /// </summary>

        ResultCode_PiracySoft = -3,



        /// <summary>

        /// 验证签名失败

        /// </summary>

        ResultCode_SignError = -10,





        /// <summary>

        /// 无权限

        /// </summary>

        ResultCode_NoPermission = -11,





        /// <summary>

        /// 帐号异常

        /// </summary>

        ResultCode_ErrorUser = -12,





        /// <summary>

        /// 数据访问发生错误

        /// </summary>

        ResultCode_DataAccessErr = -13,





        /// <summary>

        /// 数据已存在(例如编号重复...)

        /// </summary>

        ResultCode_Exist = -101,





        /// <summary>

        /// 参数缺失

        /// </summary>

        ResultCode_MissingParameter = -102,





        /// <summary>

        /// 参数有误

        /// </summary>

        ResultCode_ErrorParameter = -103,





        /// <summary>

        /// 找不到数据

        /// </summary>

        ResultCode_NotFound = -104,

        /// <summary>

        /// 已经是最新

        /// </summary>

        ResultCode_NoNew = -105,



        /// <summary>

        /// 已在别处登录

        /// </summary>

        ResultCode_OtherLogin = -106,



        /// <summary>

        /// 用户名或密码错误

        /// </summary>

        NameError = -107,



        /// <summary>

        /// 错误（例如用户已被锁住）

        /// </summary>

        Error = -108,



        /// <summary>

        /// 一般错误

        /// </summary>

        CommonError = -109,



        /// <summary>

        /// 数据已存在

        /// </summary>

        ExistsDimError = -110

    }

}
