/*
 * Writes one operation log row per call, taking its key from the shared sequence counter before
 * the insert. Add opens a connection, reserves the next value under the Tb_OperateLog name, binds
 * it with the caller's values and the local time, and inserts. Any exception in these steps is
 * swallowed.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using Velnetia.Suit.DbCommon;
using Velnetia.Suit.Entity;
using Velnetia.Suit.Utilities;

namespace Velnetia.Suit.DataAccess
{
    public class OperatorLogDal : DataAccessBase
    {
        const string sql_add = @"insert into tb_operatelog 
(OperateLogID,UserID,OperateType,OperateInfo,CreateTime,Remark)
values (@OperateLogID,@UserID,@OperateType,@OperateInfo,@CreateTime,@Remark)";

        public void Add(int userID, string operateType, string operateInfo, string remark = "")
        {
            try
            {
                using (var db = CreateDbFactory())
                {
                    // Passing the open db makes the counter read and update run on this same
                    // connection. If the insert then fails, the reserved number is not reused.
                    var logid = SequenceDal.GetSequence(TableNames.Tb_OperateLog, db, 1).Value;
                    var lstPara = new List<DbParameter>();
                    lstPara.Add(db.CreateDbParameter("@OperateLogID", logid));
                    lstPara.Add(db.CreateDbParameter("@UserID", userID));
                    lstPara.Add(db.CreateDbParameter("@OperateType", operateType));
                    lstPara.Add(db.CreateDbParameter("@OperateInfo", operateInfo));
                    lstPara.Add(db.CreateDbParameter("@CreateTime", DateTime.Now));
                    lstPara.Add(db.CreateDbParameter("@Remark", remark));
                    db.ExecuteNonQuery(sql_add, lstPara.ToArray());
                }
            }
            catch
            {

            }
        }
    }

}
