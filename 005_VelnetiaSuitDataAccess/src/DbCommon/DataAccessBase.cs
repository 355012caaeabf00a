/*
 * Base for data-access classes: each helper opens its own DbFactory connection, runs one statement
 * and disposes the connection before returning, so no connection or transaction is shared between
 * calls. GetList looks up a statement by key in Fac and maps each row to an entity through
 * DbFactory.ToEntity. The static getters read single columns and turn DBNull into 0, "" or false.
 */
using System;
using System.Collections.Generic;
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
            // Null picks DbFactory.DefaultConnectionName; the DbFactory constructor opens the
            // connection at once.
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
                // The DataSet is filled before the connection is disposed and holds its own copy
                // of the rows, so it stays usable after return.
                return dbFactory.Query(sql, parameters);
            }
        }

        /// <summary>
        /// 执行Fac中指定键的语句，将每一行按列名映射为T
        /// </summary>
        /// <param name="startRow">从第几行开始，1为第一行</param>
        /// <param name="connectionName">连接名称，null为默认连接</param>
        /// <param name="parameters">语句的参数，可为null</param>
        /// <param name="key">Fac中语句的键</param>
        /// <param name="remark">说明，不影响结果</param>
        protected List<T> GetList<T>(int startRow, string connectionName, DbParameter[] parameters, string key, string remark) where T : new()
        {
            List<T> list = new List<T>();
            using (DbFactory dbFactory = CreateDbFactory(connectionName))
            {
                // Only the first result table is read.
                DataTable table = dbFactory.Query(Fac.GetSqlStr(key), parameters).Tables[0];
                // startRow must be at least 1; for example startRow 3 over 5 rows starts at index
                // 2 and maps rows 3 to 5, while startRow 6 gives an empty list.
                for (int i = startRow - 1; i < table.Rows.Count; i++)
                {
                    list.Add(DbFactory.ToEntity<T>(table.Rows[i]));
                }
            }
            return list;
        }

        protected static int GetIntValue(DataRow row, string column)
        {
            // DBNull reads as 0; other values go through Convert.ToInt32, so a numeric string "12"
            // becomes 12.
            return row.IsNull(column) ? 0 : Convert.ToInt32(row[column]);
        }

        protected static string GetStringValue(DataRow row, string column)
        {
            // Convert.ToString turns DBNull into an empty string.
            return Convert.ToString(row[column]);
        }

        protected static bool GetBoolValue(DataRow row, string column)
        {
            // DBNull reads as false, and the && keeps DBNull away from Convert.ToBoolean, which
            // cannot convert it.
            return !row.IsNull(column) && Convert.ToBoolean(row[column]);
        }
    }
}
