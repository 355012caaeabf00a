/*
 * Stores per-user setting values in tb_Setting, identified by user ID, product code, setting key
 * and, optionally, a setting group. InsertOrUpdate looks the row up with SingleOrDefaultSetting,
 * then either overwrites the found row by SettingID or inserts a new row with a SettingID taken
 * from the sequence, and returns that SettingID on success.
 */
using Velnetia.Suit.DbCommon;
using Velnetia.Suit.Entity;
using System;
using System.Collections.Generic;
using System.Data.Common;
namespace Velnetia.Suit.DataAccess
{
	public class UserSettingDal : DataAccessBase
	{
		private const string sql_GetUserSetting = "select * from tb_Setting where UserID=@UserID and SettingKey=@SettingKey and ProductCode=@ProductCode";
		private const string sql_InsertFields = "SettingID,UserID,SettingGroup,SettingKey,SettingValue,ProductCode,CreateTime,Remark";
		private const string sql_UpdateFields = "UserID,SettingGroup,SettingKey,SettingValue,ProductCode,UpdateTime,Remark";
		/// <summary>
		/// lotterytypeid is matched against ProductCode; the group condition is appended only for a
		/// non-empty settingGroup, so a null or empty group matches a row in any group.
		/// </summary>
		public Velnetia.Suit.Entity.UserSetting SingleOrDefaultSetting(int userid, string lotterytypeid, string settingKey, string settingGroup = null)
		{
			string cmdText = UserSettingDal.sql_GetUserSetting;
			using (DbFactory dbFactory = this.CreateDbFactory(null))
			{
				List<DbParameter> parameterList = new List<DbParameter>();
				if (!string.IsNullOrEmpty(settingGroup))
				{
					cmdText += " and SettingGroup=@SettingGroup ";
					parameterList.Add(dbFactory.CreateDbParameter("SettingGroup", settingGroup));
				}
				parameterList.Add(dbFactory.CreateDbParameter("UserID", userid));
				parameterList.Add(dbFactory.CreateDbParameter("ProductCode", lotterytypeid));
				parameterList.Add(dbFactory.CreateDbParameter("SettingKey", settingKey));
				return dbFactory.SingleOrDefault<UserSetting>(cmdText, parameterList.ToArray());
			}
		}
		public int InsertOrUpdate(int userid, string lotterytypeid, string settingKey, string settingValue, string settingGroup)
		{
			int result;
			using (DbFactory dbFactory = this.CreateDbFactory(null))
			{
				// SingleOrDefaultSetting opens its own DbFactory, separate from the one used for
				// the write below.
				UserSetting userSetting = this.SingleOrDefaultSetting(userid, lotterytypeid, settingKey, settingGroup);
				SqlJoin sqlJoin = new SqlJoin(dbFactory);
				List<DbParameter> parameterList = new List<DbParameter>();
				string sql = null;
				if (userSetting != null)
				{
					userSetting.SettingValue = settingValue;
					userSetting.UpdateTime = DateTime.Now;
					// On the update path the found row's group is replaced by settingGroup, so a
					// call with a null group clears the group of the matched row.
					userSetting.SettingGroup = settingGroup;
					userSetting.SettingKey = settingKey;
					userSetting.ProductCode = lotterytypeid;
					userSetting.UserID = userid;
					sql = sqlJoin.CreateUpdateSql(userSetting, parameterList, UserSettingDal.sql_UpdateFields, TableNames.Tb_Setting, "SettingID");
				}
				else
				{
					userSetting = new UserSetting();
					userSetting.SettingValue = settingValue;
					userSetting.SettingGroup = settingGroup;
					userSetting.SettingKey = settingKey;
					userSetting.ProductCode = lotterytypeid;
					userSetting.UserID = userid;
					userSetting.CreateTime = DateTime.Now;
					Sequence seq = SequenceDal.GetSequence(TableNames.Tb_Setting, dbFactory, 1);
					userSetting.SettingID = seq.Value;
					sql = sqlJoin.CreateInsertSql(userSetting, parameterList, UserSettingDal.sql_InsertFields, TableNames.Tb_Setting);
				}
				// When the statement affects no rows, that count is returned instead of an ID, so
				// a non-positive result means nothing was written.
				int r = dbFactory.ExecuteNonQuery(sql, parameterList.ToArray());
				if (r > 0)
				{
					result = userSetting.SettingID;
				}
				else
				{
					result = r;
				}
			}
			return result;
		}
	}
}
