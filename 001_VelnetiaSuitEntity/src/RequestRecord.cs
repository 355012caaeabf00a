/*
 * Holds one request record as plain settable properties with no behaviour of its own. Every field
 * is a string except ID, UserID and RecordTime. RecordTime is a non-nullable DateTime, so an unset
 * record reads as DateTime.MinValue rather than null.
 */
using System;

namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 请求记录，Tb_RequestRecord的一行
    /// </summary>
    public class RequestRecord
    {
        public int ID { get; set; }

        public int UserID { get; set; }

        public string UserName { get; set; }

        public string RecordKey { get; set; }

        public string RecordName { get; set; }

        public string Url { get; set; }

        public string IP { get; set; }

        public string Mac { get; set; }

        public string BID { get; set; }

        public string ServiceID { get; set; }

        public string ProductCode { get; set; }

        public string UserType { get; set; }

        public string ClientVersion { get; set; }

        public DateTime RecordTime { get; set; }

        public string OtherArgs { get; set; }

        public string Position { get; set; }
    }
}
