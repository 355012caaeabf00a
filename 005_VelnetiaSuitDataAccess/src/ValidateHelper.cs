/*
 * Static guards that throw GJOperateException with ExistsDim, and use a default message when the
 * supplied one is empty.
 */
using Velnetia.Suit.Utilities.Exceptions;
using System.Runtime.CompilerServices;

namespace Velnetia.Suit.DataAccess
{
	public class ValidateHelper
	{
		/// <summary>
		/// Any ID of zero or below counts as no user.
		/// </summary>
		public static void IsUserEmpty(int userID, string emptyMessage = "")
		{
			if (userID <= 0)
			{
				throw new GJOperateException(ExceptionOperateType.ExistsDim, string.IsNullOrEmpty(emptyMessage) ? "用户不可为空" : emptyMessage);
			}
		}
		/// <summary>
		/// Throws when instance is non-null, meaning the data already exists; IsEmpty is the
		/// opposite test.
		/// </summary>
		public static void IsExists(object instance, string existsMessage = "")
		{
			if (instance != null)
			{
				throw new GJOperateException(ExceptionOperateType.ExistsDim, string.IsNullOrEmpty(existsMessage) ? "数据已经存在" : existsMessage);
			}
		}
		public static void IsEmpty(object instance, string emptyMessage = "")
		{
			if (instance == null)
			{
				throw new GJOperateException(ExceptionOperateType.ExistsDim, string.IsNullOrEmpty(emptyMessage) ? "数据不存在" : emptyMessage);
			}
		}
	}
}
