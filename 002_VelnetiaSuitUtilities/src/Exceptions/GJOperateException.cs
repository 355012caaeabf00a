/*
 * Exception that records the ExceptionOperateType of the failed operation beside its message; it
 * derives from Exception directly, so a catch for GJException does not catch it.
 */
using System;

namespace Velnetia.Suit.Utilities.Exceptions
{
    /// <summary>
    /// 操作异常
    /// </summary>
    public class GJOperateException : Exception
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public ExceptionOperateType OperateType { get; private set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public GJOperateException(ExceptionOperateType operateType, string message)
            : base(message)
        {
            OperateType = operateType;
        }
    }
}
