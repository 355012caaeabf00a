/*
 * Wraps one open ADO.NET connection named in the configuration file, with the provider chosen from
 * its providerName through DbProviderFactories. The constructor opens the connection, and every
 * command, parameter and adapter is created from the same provider factory so they match it;
 * Dispose closes it, and DataAccessBase wraps each use in a using block. Query fills a
 * disconnected DataSet, and SingleOrDefault and ToEntity map rows to entities by matching column
 * names to property names.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace Velnetia.Suit.DbCommon
{
    /// <summary>
    /// 数据库连接：打开配置文件connectionStrings中指定名称的连接，
    /// 其providerName经DbProviderFactories解析，代码不指定数据库产品。
    /// </summary>
    public class DbFactory : IDisposable
    {
        /// <summary>
        /// 默认连接的名称
        /// </summary>
        public const string DefaultConnectionName = "VelnetiaSuit";

        /// <summary>
        /// Kept so that parameters and data adapters come from the same provider as the connection.
        /// </summary>
        private readonly DbProviderFactory factory;

        private readonly DbConnection connection;

        /// <summary>
        /// 打开指定名称的连接
        /// </summary>
        public DbFactory(string connectionName)
        {
            // An unknown name returns null here, and reading ProviderName on the next line then
            // throws NullReferenceException.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[connectionName];
            factory = DbProviderFactories.GetFactory(settings.ProviderName);
            connection = factory.CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            // Opened eagerly, so a bad connection string or an unreachable server fails in the
            // constructor.
            connection.Open();
        }

        /// <summary>
        /// 创建参数，名称可带或不带@，null值存为DBNull
        /// </summary>
        public DbParameter CreateDbParameter(string name, object value)
        {
            DbParameter parameter = factory.CreateParameter();
            // For example "UserID" and "@UserID" both become "@UserID", matching the @name
            // placeholders that SqlJoin writes.
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            // ADO.NET expects DBNull.Value for SQL NULL, and a null Value can be treated as a
            // parameter that was never supplied.
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        /// <summary>
        /// 执行语句，返回受影响的行数
        /// </summary>
        public int ExecuteNonQuery(string sql, DbParameter[] parameters)
        {
            using (DbCommand command = CreateCommand(sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DataSet Query(string sql, DbParameter[] parameters)
        {
            using (DbCommand command = CreateCommand(sql, parameters))
            using (DbDataAdapter adapter = factory.CreateDataAdapter())
            {
                adapter.SelectCommand = command;
                DataSet dataSet = new DataSet();
                // Fill opens and closes the connection only when it is closed; here it is already
                // open, so it stays open for later commands.
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        /// <summary>
        /// 第一行按列名映射为T，没有行时为null
        /// </summary>
        public T SingleOrDefault<T>(string sql, DbParameter[] parameters) where T : class, new()
        {
            DataTable table = Query(sql, parameters).Tables[0];
            // Any further rows are ignored.
            return table.Rows.Count == 0 ? null : ToEntity<T>(table.Rows[0]);
        }

        /// <summary>
        /// 按列名（不区分大小写）将一行映射为新的T
        /// </summary>
        internal static T ToEntity<T>(DataRow row) where T : new()
        {
            T entity = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                // Columns.Contains ignores case, so a column named userid fills UserID. Properties
                // without a column or with a DBNull value keep their defaults, and columns without
                // a matching property are ignored.
                if (!row.Table.Columns.Contains(property.Name) || row.IsNull(property.Name))
                {
                    continue;
                }
                // For int? the underlying int is used, since Convert.ChangeType cannot convert to
                // Nullable<T>.
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value = row[property.Name];
                // Enums go through Enum.ToObject because ChangeType does not convert to enum
                // types; a column value 2 gives the member whose value is 2. Other values are
                // converted, so a decimal 5 becomes int 5 for an int property.
                property.SetValue(entity, type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type), null);
            }
            return entity;
        }

        private DbCommand CreateCommand(string sql, DbParameter[] parameters)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // Null stands for a statement with no placeholders.
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            return command;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Dispose()
        {
            // Disposing the connection closes it; commands made from it are already disposed by
            // their own using blocks.
            connection.Dispose();
        }
    }
}
