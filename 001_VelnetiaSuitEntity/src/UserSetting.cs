/*
 * Holds one user setting as a key and value, grouped by SettingGroup and scoped by UserID and
 * ProductCode. SettingValue is always a string, so a typed value has to be converted, for example
 * through Converter.GetConverter.
 */
using System;

namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// 用户设置，tb_Setting的一行
    /// </summary>
    public class UserSetting
    {
        public int SettingID { get; set; }

        public int UserID { get; set; }

        public string SettingGroup { get; set; }

        public string SettingKey { get; set; }

        public string SettingValue { get; set; }

        public string ProductCode { get; set; }

        public DateTime? CreateTime { get; set; }

        public DateTime? UpdateTime { get; set; }

        public string Remark { get; set; }
    }
}
