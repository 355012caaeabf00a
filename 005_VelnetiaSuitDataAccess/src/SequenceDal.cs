/*
 * Hands out increasing integer values per table name, kept as one row per name in Tb_Sequence. The
 * instance GetSequence opens its own connection and defers to the static overload, which other
 * data classes call with a connection they already hold. The static overload reads the current
 * value and adds count. It writes the new value back, or inserts the row when the update touches
 * nothing, all under one static lock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Xml.Serialization;
using Velnetia.Suit.Utilities;
using Velnetia.Suit.DbCommon;
using Velnetia.Suit.Entity;

namespace Velnetia.Suit.DataAccess
{
    public class SequenceDal : DataAccessBase
    {
        static readonly object lockKey = new object();

        public Sequence GetSequence(string tabName, int count)
        {
            using (var db = CreateDbFactory())
            {
                return GetSequence(tabName, db, count);
            }
        }

        public static Sequence GetSequence(string tabName, DbFactory db, int count)
        {
            // The lock only serialises the read-then-write among callers in this process.
            lock (lockKey)
            {
                Sequence seq = null;
                var lstpara = new List<DbParameter>();
                lstpara.Add(db.CreateDbParameter("@TableName", tabName));
                // A failed read throws, so a stored counter is never overwritten from the base of 1.
                seq = db.SingleOrDefault<Sequence>(@"SELECT [Value] FROM [dbo].[Tb_Sequence] WHERE TableName=@TableName", lstpara.ToArray());
                // With no stored row the count starts from a base of 1, so a first call with count
                // 1 inserts and returns 2.
                if (seq == null)
                {
                    seq = new Sequence();
                    seq.TableName = tabName;
                    seq.Value = 1;
                }
                lstpara.Clear();
                lstpara.Add(db.CreateDbParameter("@TableName", tabName));
                // Example: with a stored value of 10 and count 1, the method writes 11 and returns
                // 11.
                lstpara.Add(db.CreateDbParameter("@Value", count + seq.Value));
                seq.Value += count;
                var res = db.ExecuteNonQuery(@"UPDATE [dbo].[Tb_Sequence] SET [Value] =@Value WHERE TableName=@TableName", lstpara.ToArray());
                if (res == 0)
                {
                    lstpara.Clear();
                    lstpara.Add(db.CreateDbParameter("@TableName", tabName));
                    lstpara.Add(db.CreateDbParameter("@Value", seq.Value));
                    db.ExecuteNonQuery(@"INSERT INTO [dbo].[Tb_Sequence]([TableName], [Value])VALUES(@TableName, @Value)", lstpara.ToArray());
                }
                return seq;
            }
        }
    }
}
