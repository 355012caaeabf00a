/*
 * Integration tests that run the data-access classes against a live database reached through
 * DbFactory's default connection. Each test creates its own rows with random suffixes from Unique,
 * so repeated runs do not collide on names, emails or QQ values, and no test deletes what it
 * writes. NewUser inserts a user through UserDal.InsertUser with the plain password "pw".
 * StoredAsHash checks a password without knowing how it is stored. Refused checks both the
 * GJException type and the start of its message. Register, ChangePwd and ResetPasswordByAdmin are
 * handed Base64 text, while InsertUser and login take plain text.
 */
using System;
using System.Data;
using System.Text;
using Velnetia.Lottery.Module;
using Velnetia.Suit.DataAccess;
using Velnetia.Suit.DbCommon;
using Velnetia.Suit.Entity;
using Velnetia.Suit.Utilities.Exceptions;
using Xunit;

namespace VelnetiaSuit.Tests
{
    /// <summary>
    /// Runs against the database that stubs/start-database.sh starts.
    /// </summary>
    public class DataAccessTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own UserDal,
        /// which all the helpers below share.
        /// </summary>
        private readonly UserDal users = new UserDal();

        private static string Unique(string prefix)
        {
            // The "N" format gives 32 hex digits, cut here to 12, so Unique("u") yields a
            // 13-character value such as "u" plus 12 hex digits, about 2^48 choices per prefix.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        private static string Base64(string text)
        {
            // The DAL methods that take this form are expected to decode it back to the UTF-8 text
            // before hashing, which StoredAsHash then checks with the plain text.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Reads rows that no DAL method here returns. The name is passed without the @ that the
        /// SQL text uses, as at every call below, and the result is the first table of the query.
        /// </summary>
        private static DataTable Rows(string sql, string name, object value)
        {
            using (var db = new DbFactory(DbFactory.DefaultConnectionName))
            {
                return db.Query(sql, new[] { db.CreateDbParameter(name, value) }).Tables[0];
            }
        }

        private User NewUser(string state = null)
        {
            // Email and QQ get their own random parts because Register refuses a QQ that is
            // already taken. A null state is expected to be stored as UserState.Normal.
            var user = new User { UserName = Unique("u"), Password = "pw", Email = Unique("e") + "@x.cn", QQ = Unique("q"), UserState = state, Grade = Grade.Grade_长老 };
            // The tests later compare user.UserID with the stored row, so they rely on InsertUser
            // filling in the ID on this same object.
            users.InsertUser(0, user);
            return user;
        }

        private void StoredAsHash(string userName, string password)
        {
            // The stored value must differ from the plain text, yet logging in with the plain text
            // must still succeed, so the check holds for any one-way encoding.
            Assert.NotEqual(password, users.GetUserByUserName(userName).Password);
            Assert.Equal(userName, users.LoginDlClientUser(new User { UserName = userName, Password = password }).UserName);
        }

        private static void Refused(GJExceptionType type, string message, Action action)
        {
            var ex = Assert.Throws<GJException>(action);
            Assert.Equal(type, ex.ExceptionType);
            // Only the start of the message is fixed, so messages that go on to name the offending
            // user or value still match.
            Assert.StartsWith(message, ex.Message);
        }

        [Fact]
        public void Sequence_StartsAtTwoAndMovesOnByTheCount()
        {
            var dal = new SequenceDal();
            string key = Unique("seq");
            // The expected values match a counter that starts at 1, where each call adds the count
            // and returns the new value: 1+1=2, then 2+1=3, then 3+5=8.
            Assert.Equal(2, dal.GetSequence(key, 1).Value);
            Assert.Equal(3, dal.GetSequence(key, 1).Value);
            Assert.Equal(8, dal.GetSequence(key, 5).Value);
        }

        [Fact]
        public void Register_StoresTheUserWithAHashOfTheDecodedPasswordAndRefusesBadInput()
        {
            var user = new User { UserName = Unique("r"), Password = Base64("秘密"), Email = "a@b.cn", QQ = Unique("q") };
            User registered = users.Register(user);
            User stored = users.GetUserByUserName(user.UserName);
            Assert.Equal(registered.UserID, stored.UserID);
            Assert.True(stored.UserID > 1);
            StoredAsHash(user.UserName, "秘密");
            // Count 0 reads the Tb_User sequence without moving it, so it equals the ID just
            // assigned. This holds only while no other user is created between the two calls.
            Assert.Equal(stored.UserID, new SequenceDal().GetSequence(TableNames.Tb_User, 0).Value);

            // Each refusal starts from a fully valid user and breaks one field, so the message
            // checked can come only from that field.
            Func<User> valid = () => new User { UserName = Unique("r"), Password = Base64("p"), Email = "a@b.cn", QQ = Unique("q") };
            Refused(GJExceptionType.CommonError, "用户名不可为空", () => { var u = valid(); u.UserName = ""; users.Register(u); });
            Refused(GJExceptionType.CommonError, "密码不可为空", () => { var u = valid(); u.Password = null; users.Register(u); });
            Refused(GJExceptionType.CommonError, "Email不可为空", () => { var u = valid(); u.Email = ""; users.Register(u); });
            Refused(GJExceptionType.CommonError, "QQ不可为空", () => { var u = valid(); u.QQ = ""; users.Register(u); });
            // The duplicate-name message must begin with the prefix followed by the name, while
            // the duplicate-QQ message only has to begin with the QQ itself.
            Refused(GJExceptionType.ExistsDimError, "用户名" + user.UserName, () => { var u = valid(); u.UserName = user.UserName; users.Register(u); });
            Refused(GJExceptionType.ExistsDimError, user.QQ, () => { var u = valid(); u.QQ = user.QQ; users.Register(u); });
        }

        [Fact]
        public void InsertUser_StoresANormalUserAndRefusesAnExistingName()
        {
            User user = NewUser();
            User stored = users.GetUserByUserName(user.UserName);
            Assert.Equal(user.UserID, stored.UserID);
            Assert.Equal(UserState.Normal, stored.UserState);
            Assert.Equal(Grade.Grade_长老, stored.Grade);
            Assert.NotNull(stored.CreateTime);
            StoredAsHash(user.UserName, "pw");
            Assert.Equal(UserState.Lock, users.GetUserByUserName(NewUser(UserState.Lock).UserName).UserState);
            // Only the name is set on this user, so the existing-name check must come before
            // anything that would trip over the empty password or email.
            Refused(GJExceptionType.ExistsDimError, "用户名已经存在", () => users.InsertUser(0, new User { UserName = user.UserName }));
        }

        [Fact]
        public void Login_ReturnsTheStoredUserOrRefuses()
        {
            User user = NewUser();
            Assert.Equal(user.UserID, users.LoginDlClientUser(new User { UserName = user.UserName, Password = "pw" }).UserID);
            // A wrong password and an unknown user are both NameError. A locked user with the
            // right password gets the plain Error type, with its name in the message.
            Refused(GJExceptionType.NameError, "登录失败", () => users.LoginDlClientUser(new User { UserName = user.UserName, Password = "bad" }));
            Refused(GJExceptionType.NameError, "nobody", () => users.LoginDlClientUser(new User { UserName = "nobody", Password = "pw" }));
            User locked = NewUser(UserState.Lock);
            Refused(GJExceptionType.Error, locked.UserName, () => users.LoginDlClientUser(new User { UserName = locked.UserName, Password = "pw" }));

            Assert.Equal(user.UserID, users.GetUserByEmail(user.Email).UserID);
            Assert.Equal(user.UserID, users.GetUserByQQ(user.QQ).UserID);
            // Lookups by email, QQ or name return null for no match instead of throwing.
            Assert.Null(users.GetUserByEmail("none@x.cn"));
            Assert.Null(users.GetUserByQQ("none"));
            Assert.Null(users.GetUserByUserName("none"));
        }

        [Fact]
        public void UpdateUser_WritesTheUpdateFieldsOfThatUser()
        {
            User user = NewUser();
            User other = NewUser();
            var when = new DateTime(2030, 1, 2, 3, 4, 5);
            // Phone is set here but is expected to stay null, so UpdateUser writes only QQ, Email,
            // SessionID, LatestLoginTime and UserState, and it returns an affected-row count of 1.
            Assert.Equal(1, users.UpdateUser(new User { UserID = user.UserID, QQ = "newqq", Email = "n@x.cn", SessionID = "s", LatestLoginTime = when, UserState = UserState.Lock, Phone = "ignored" }));
            User stored = users.GetUserByUserName(user.UserName);
            // The fields are compared as two arrays, so a single failure shows every field at
            // once, and UserName confirms the row was not renamed.
            Assert.Equal(new object[] { "newqq", "n@x.cn", "s", when, UserState.Lock, null, user.UserName },
                new object[] { stored.QQ, stored.Email, stored.SessionID, stored.LatestLoginTime, stored.UserState, stored.Phone, stored.UserName });
            // The second user is untouched, which shows the update is limited to the given UserID.
            Assert.Equal(other.QQ, users.GetUserByUserName(other.UserName).QQ);
        }

        [Fact]
        public void ChangePwd_ChecksTheOldPasswordFirst()
        {
            User user = NewUser();
            // The new password is valid in every refused call, so each refusal comes from the old
            // password or the name alone.
            Refused(GJExceptionType.CommonError, "原密码不正确", () => users.ChangePwd(new User { UserName = user.UserName, Password = Base64("new") }, Base64("bad")));
            Refused(GJExceptionType.CommonError, "原密码不可为空", () => users.ChangePwd(new User { UserName = user.UserName, Password = Base64("new") }, ""));
            Refused(GJExceptionType.CommonError, "用户名不存在", () => users.ChangePwd(new User { UserName = "none", Password = Base64("new") }, Base64("pw")));
            users.ChangePwd(new User { UserName = user.UserName, Password = Base64("new") }, Base64("pw"));
            StoredAsHash(user.UserName, "new");
        }

        [Fact]
        public void ResetPasswordByAdmin_ResetsForAnAdminWithTheRightPassword()
        {
            User admin = NewUser();
            using (var db = new DbFactory(DbFactory.DefaultConnectionName))
            {
                // ProxyLevelID is written with raw SQL, and only this user gets -1. The checks
                // below expect it to pass the admin tests that the untouched plain user fails.
                db.ExecuteNonQuery("update tb_user set ProxyLevelID=-1 where UserID=@UserID", new[] { db.CreateDbParameter("UserID", admin.UserID) });
            }
            User target = NewUser();
            User plain = NewUser();
            Func<string, User> reset = name => new User { UserName = name, Password = Base64("reset") };
            Refused(GJExceptionType.CommonError, "管理员不存在", () => users.ResetPasswordByAdmin(reset(target.UserName), Base64("pw"), "none"));
            Refused(GJExceptionType.CommonError, "必须是管理员", () => users.ResetPasswordByAdmin(reset(target.UserName), Base64("pw"), plain.UserName));
            // A target named Admin is refused for this account even though the admin password is
            // right.
            Refused(GJExceptionType.CommonError, "只有主管理员", () => users.ResetPasswordByAdmin(reset("Admin"), Base64("pw"), admin.UserName));
            Refused(GJExceptionType.CommonError, "管理员密码不正确", () => users.ResetPasswordByAdmin(reset(target.UserName), Base64("bad"), admin.UserName));
            Refused(GJExceptionType.CommonError, "用户名不可为空", () => users.ResetPasswordByAdmin(reset(""), Base64("pw"), admin.UserName));
            Refused(GJExceptionType.CommonError, "密码不可为空", () => users.ResetPasswordByAdmin(new User { UserName = target.UserName, Password = "" }, Base64("pw"), admin.UserName));
            Refused(GJExceptionType.CommonError, "用户名不存在", () => users.ResetPasswordByAdmin(reset("none"), Base64("pw"), admin.UserName));
            // After the successful reset, only the target's password changes, and the plain user
            // still logs in with "pw".
            users.ResetPasswordByAdmin(reset(target.UserName), Base64("pw"), admin.UserName);
            StoredAsHash(target.UserName, "reset");
            StoredAsHash(plain.UserName, "pw");
        }

        [Fact]
        public void UserSetting_InsertsThenUpdatesTheSameRow()
        {
            var dal = new UserSettingDal();
            string key = Unique("k");
            // A fresh key inserts a row with an ID above 1. The same user, product and key with a
            // new value then returns that same ID instead of adding a row.
            int id = dal.InsertOrUpdate(7, "P1", key, "v1", "g");
            Assert.True(id > 1);
            Assert.Equal(id, dal.InsertOrUpdate(7, "P1", key, "v2", "g"));
            UserSetting setting = dal.SingleOrDefaultSetting(7, "P1", key);
            Assert.Equal(new object[] { id, "v2", "g", true, true }, new object[] { setting.SettingID, setting.SettingValue, setting.SettingGroup, setting.CreateTime.HasValue, setting.UpdateTime.HasValue });
            // The group is an optional extra filter: a matching group finds the row, while another
            // group or another user ID gives null.
            Assert.Equal(id, dal.SingleOrDefaultSetting(7, "P1", key, "g").SettingID);
            Assert.Null(dal.SingleOrDefaultSetting(7, "P1", key, "other"));
            Assert.Null(dal.SingleOrDefaultSetting(8, "P1", key));
            // Counting the rows directly confirms the two calls left exactly one row for the key.
            Assert.Equal(1, Rows("select * from tb_Setting where SettingKey=@k", "k", key).Rows.Count);
        }

        [Fact]
        public void RequestRecord_IsStoredWithItsSequenceIdTimeUserAndProduct()
        {
            // The ID of -5 is expected to be replaced by a sequence value above 1, and the
            // returned object is the same instance, changed in place.
            var record = new RequestRecord { ID = -5, UserName = "n", Url = "/a", Position = "top" };
            RequestRecord returned = new RequestRecordDal().InsertRecord(9, "P2", record);
            Assert.Same(record, returned);
            Assert.True(record.ID > 1);
            // RecordTime is expected within a minute of the local DateTime.Now, so it is set in
            // local time at insert.
            Assert.True((DateTime.Now - record.RecordTime).TotalMinutes < 1);
            DataRow row = Rows("select * from Tb_RequestRecord where ID=@ID", "ID", record.ID).Rows[0];
            Assert.Equal(new object[] { 9, "P2", "n", "/a", "top" }, new[] { row["UserID"], row["ProductCode"], row["UserName"], row["Url"], row["Position"] });
        }

        [Fact]
        public void Logs_AreStoredAndARefusedRowThrowsNothing()
        {
            string text = Unique("log");
            new ExceptionLogDal().Add(3, "module", "type", text);
            DataRow row = Rows("select * from tbl_ExceptionLog where ExceptionInfo=@t", "t", text).Rows[0];
            // A new exception log gets the given user ID and module and a fixed IsNeedStatistics
            // text.
            Assert.Equal(new object[] { 3, "module", "否" }, new[] { row["UserID"], row["Module"], row["IsNeedStatistics"] });
            new OperatorLogDal().Add(4, "op", text);
            Assert.Equal("op", Rows("select * from tb_operatelog where OperateInfo=@t", "t", text).Rows[0]["OperateType"]);

            string refused = Unique("log");
            // A null module makes the insert fail inside Add. The call still returns normally and
            // no row is left behind.
            new ExceptionLogDal().Add(3, null, "type", refused);
            new OperatorLogDal().Add(4, null, refused);
            Assert.Equal(0, Rows("select * from tbl_ExceptionLog where ExceptionInfo=@t", "t", refused).Rows.Count);
            Assert.Equal(0, Rows("select * from tb_operatelog where OperateInfo=@t", "t", refused).Rows.Count);
        }

        [Fact]
        public void ValidateHelper_ThrowsWithTheDefaultOrGivenMessage()
        {
            // Every ValidateHelper refusal is a GJOperateException of type ExistsDim, and the
            // message must match exactly, either the default text or the one passed in.
            Action<string, Action> refused = (message, action) =>
            {
                var ex = Assert.Throws<GJOperateException>(action);
                Assert.Equal(ExceptionOperateType.ExistsDim, ex.OperateType);
                Assert.Equal(message, ex.Message);
            };
            // User IDs 0 and -1 are refused and 1 passes. IsExists throws on a non-null value and
            // IsEmpty throws on null, the opposite sense.
            refused("用户不可为空", () => ValidateHelper.IsUserEmpty(0));
            refused("m", () => ValidateHelper.IsUserEmpty(-1, "m"));
            refused("数据已经存在", () => ValidateHelper.IsExists(new object()));
            refused("数据不存在", () => ValidateHelper.IsEmpty(null));
            refused("m", () => ValidateHelper.IsEmpty(null, "m"));
            ValidateHelper.IsUserEmpty(1);
            ValidateHelper.IsExists(null);
            ValidateHelper.IsEmpty(new object());
        }
    }
}
