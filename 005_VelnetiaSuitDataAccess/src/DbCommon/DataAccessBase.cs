using System;
using System.Data;
using System.Data.Common;
using Velnetia.Suit.Utilities.Exceptions;

namespace Velnetia.Suit.DbCommon
{
    /// <summary>
    /// 数据访问基类
    /// </summary>
    public class DataAccessBase
    {
        /// <summary>
        /// 打开指定名称的连接，null为默认连接
        /// </summary>
        protected DbFactory CreateDbFactory(string name = null)
        {
            return new DbFactory(name ?? DbFactory.DefaultConnectionName);
        }

        /// <summary>
        /// 创建要抛出的业务异常
        /// </summary>
        protected GJException CreateException(GJExceptionType exceptionType, string message)
        {
            return new GJException(message, exceptionType);
        }

        /// <summary>
        /// 在自己的连接上执行语句，返回受影响的行数
        /// </summary>
        protected int ExecuteNonQuery(string sql, DbParameter[] parameters)
        {
            using (DbFactory dbFactory = CreateDbFactory())
            {
                return dbFactory.ExecuteNonQuery(sql, parameters);
            }
        }

        /// <summary>
        /// 在自己的连接上查询
        /// </summary>
        protected DataSet Query(string sql, DbParameter[] parameters)
        {
            using (DbFactory dbFactory = CreateDbFactory())
            {
                return dbFactory.Query(sql, parameters);
            }
        }

        protected static int GetIntValue(DataRow row, string column)
        {
            return row.IsNull(column) ? 0 : Convert.ToInt32(row[column]);
        }

        protected static string GetStringValue(DataRow row, string column)
        {
            return Convert.ToString(row[column]);
        }

        protected static bool GetBoolValue(DataRow row, string column)
        {
            return !row.IsNull(column) && Convert.ToBoolean(row[column]);
        }
    }
}
