/*
 * Stores a request record under a newly reserved key and hands the same object back. InsertRecord
 * takes the record's ID from the sequence counter for Tb_RequestRecord and stamps its time, user
 * and product code. It then binds all sixteen columns from the record's properties and runs one
 * insert. Unlike the log writers, it catches nothing, so connection, sequence and insert failures
 * reach the caller.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using Velnetia.Suit.DbCommon;
using Velnetia.Suit.Entity;
using Velnetia.Suit.Utilities;

namespace Velnetia.Suit.DataAccess
{
    public class RequestRecordDal : DataAccessBase
    {
        public RequestRecord InsertRecord(int userid, string productCode, RequestRecord record)
        {
            String sql_save = @"Insert into Tb_RequestRecord
 (ID, UserID, UserName, RecordKey, RecordName, Url, IP, Mac, BID, ServiceID, ProductCode, UserType, ClientVersion, RecordTime, OtherArgs, Position) 
values (@ID, @UserID, @UserName, @RecordKey, @RecordName, @Url, @IP, @Mac, @BID, @ServiceID, @ProductCode, @UserType, @ClientVersion, @RecordTime, @OtherArgs, @Position)";
            using (var db = CreateDbFactory(null))
            {

                // The ID, RecordTime, UserID and ProductCode set here overwrite whatever the
                // caller put in those properties. These changes stay on the caller's object even
                // if the insert below throws.
                record.ID = SequenceDal.GetSequence(TableNames.Tb_RequestRecord, db, 1).Value;
                record.RecordTime = DateTime.Now;
                record.UserID = userid;
                record.ProductCode = productCode;
                var lstPara = new List<DbParameter>();
                lstPara.Add(db.CreateDbParameter("@ID", record.ID));
                lstPara.Add(db.CreateDbParameter("@UserID", record.UserID));
                lstPara.Add(db.CreateDbParameter("@UserName", record.UserName));
                lstPara.Add(db.CreateDbParameter("@RecordKey", record.RecordKey));
                lstPara.Add(db.CreateDbParameter("@RecordName", record.RecordName));
                lstPara.Add(db.CreateDbParameter("@Url", record.Url));
                lstPara.Add(db.CreateDbParameter("@IP", record.IP));
                lstPara.Add(db.CreateDbParameter("@Mac", record.Mac));
                lstPara.Add(db.CreateDbParameter("@BID", record.BID));
                lstPara.Add(db.CreateDbParameter("@ServiceID", record.ServiceID));
                lstPara.Add(db.CreateDbParameter("@ProductCode", record.ProductCode));
                lstPara.Add(db.CreateDbParameter("@UserType", record.UserType));
                lstPara.Add(db.CreateDbParameter("@ClientVersion", record.ClientVersion));
                lstPara.Add(db.CreateDbParameter("@RecordTime", record.RecordTime));
                lstPara.Add(db.CreateDbParameter("@OtherArgs", record.OtherArgs));
                lstPara.Add(db.CreateDbParameter("@Position", record.Position));
                db.ExecuteNonQuery(sql_save, lstPara.ToArray());
            }
            // The returned reference is the argument itself, now carrying the generated ID and
            // time.
            return record;
        }
    }
}
