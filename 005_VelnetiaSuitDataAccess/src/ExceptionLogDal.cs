/*
 * Writes one exception log row per call. Add opens a connection from the base class, binds the
 * caller's values plus the current local time as parameters, and runs a single insert. Any
 * exception while connecting or inserting is caught and discarded, so a call never throws and the
 * caller gets no sign of whether the row was written.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using Velnetia.Suit.DbCommon;
using Velnetia.Suit.Entity;
using Velnetia.Suit.Utilities;

namespace Velnetia.Suit.DataAccess
{
    public class ExceptionLogDal : DataAccessBase
    {
        const string sql_add = @"insert into tbl_ExceptionLog 
(UserID,Module,ExceptionType,ExceptionInfo,IsNeedStatistics,StatisticsData,CreateTime,Remark)
values (@UserID,@Module,@ExceptionType,@ExceptionInfo,@IsNeedStatistics,@StatisticsData,@CreateTime,@Remark)";

        public void Add(int userID, string module, string exceptionType, string exceptionInfo, string isNeedStatistics = "否", string statisticsData = "", string remark = "")
        {
            try
            {
                // The using block disposes the connection even when the insert throws, before the
                // empty catch runs.
                using (var db = CreateDbFactory())
                {
                    var lstPara = new List<DbParameter>();
                    lstPara.Add(db.CreateDbParameter("@UserID", userID));
                    lstPara.Add(db.CreateDbParameter("@Module", module));
                    lstPara.Add(db.CreateDbParameter("@ExceptionType", exceptionType));
                    lstPara.Add(db.CreateDbParameter("@ExceptionInfo", exceptionInfo));
                    lstPara.Add(db.CreateDbParameter("@IsNeedStatistics", isNeedStatistics));
                    lstPara.Add(db.CreateDbParameter("@StatisticsData", statisticsData));
                    // CreateTime comes from the local clock, not UTC.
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
