/*
 * Business exception whose ExceptionType lets a catch block see the kind of failure without
 * parsing the message; the one-argument constructor sets the type to ResultCode_Fail.
 */
using System;

namespace Velnetia.Suit.Utilities.Exceptions
{
    /// <summary>
    /// 业务异常
    /// </summary>
    public class GJException : Exception
    {
        /// <summary>
        /// 业务异常类型
        /// </summary>
        public GJExceptionType ExceptionType { get; private set; }

        /// <summary>
        /// 构造方法，类型为<see cref="GJExceptionType.ResultCode_Fail"/>。
        /// </summary>
        public GJException(string message)
            : this(message, GJExceptionType.ResultCode_Fail)
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public GJException(string message, GJExceptionType exceptionType)
            : base(message)
        {
            // Set only here, so the type stays fixed for the exception's lifetime.
            ExceptionType = exceptionType;
        }
    }
}
