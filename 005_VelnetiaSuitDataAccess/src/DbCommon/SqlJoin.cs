/*
 * Builds parameterized insert and update statements from a comma-separated field list. Each field
 * name is trimmed, read as a public property of the entity by reflection and added to the caller's
 * parameter list through DbFactory.CreateDbParameter, so the names in the SQL and the parameters
 * match. Table and field names go into the SQL text as given.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Velnetia.Suit.DbCommon
{
    /// <summary>
    /// 由逗号分隔的字段列表拼接带参数的insert、update语句，参数值取自实体的同名属性
    /// </summary>
    public class SqlJoin
    {
        private readonly DbFactory dbFactory;

        public SqlJoin(DbFactory dbFactory)
        {
            this.dbFactory = dbFactory;
        }

        /// <summary>
        /// insert语句，每个字段添加一个参数
        /// </summary>
        public string CreateInsertSql(object entity, List<DbParameter> parameterList, string fields, string tableName)
        {
            string[] names = AddParameters(entity, parameterList, fields);
            // For fields "Name, UserID" and table tb_user this gives insert into tb_user
            // (Name,UserID) values (@Name,@UserID).
            return string.Format("insert into {0} ({1}) values (@{2})", tableName, string.Join(",", names), string.Join(",@", names));
        }

        /// <summary>
        /// update语句，更新keyField匹配的行
        /// </summary>
        public string CreateUpdateSql(object entity, List<DbParameter> parameterList, string fields, string tableName, string keyField)
        {
            string[] names = AddParameters(entity, parameterList, fields);
            // When keyField is not among the fields, its parameter is appended so @keyField exists
            // for the where clause; for example fields "Name" with key "UserID" gives update
            // tb_user set Name=@Name where UserID=@UserID. The match is case-sensitive.
            if (!names.Contains(keyField))
            {
                AddParameters(entity, parameterList, keyField);
            }
            return string.Format("update {0} set {1} where {2}=@{2}", tableName, string.Join(",", names.Select(name => name + "=@" + name)), keyField);
        }

        private string[] AddParameters(object entity, List<DbParameter> parameterList, string fields)
        {
            // Empty entries from doubled commas are dropped and the remaining names trimmed, so
            // "A,,B , C" gives A, B and C.
            string[] names = fields.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(name => name.Trim()).ToArray();
            foreach (string name in names)
            {
                // GetProperty is case-sensitive; a name without a matching public property returns
                // null, and the GetValue call then throws.
                parameterList.Add(dbFactory.CreateDbParameter(name, entity.GetType().GetProperty(name).GetValue(entity, null)));
            }
            return names;
        }
    }
}
