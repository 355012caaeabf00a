/*
 * Reads and writes tb_user rows for login, registration, profile updates and password changes, and
 * keeps passwords only as salted PBKDF2 hashes. Lookups by user name, Email or QQ each open their
 * own DbFactory and return one row or null. Most write paths call GetUserByUserName first, to
 * confirm that the user exists or that the name is free. HashPassword builds the stored string
 * that CheckPassword later splits apart, so both must agree on salt size, hash size and iteration
 * count. Register, ResetPasswordByAdmin and ChangePwd receive passwords as Base64 of UTF-8 text
 * and decode them before hashing or checking, while InsertUser hashes the password as given.
 */
using Velnetia.Lottery.Module;
using Velnetia.Suit.DbCommon;
using Velnetia.Suit.Entity;
using Velnetia.Suit.Utilities.Exceptions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
namespace Velnetia.Suit.DataAccess
{
    public class UserDal : DataAccessBase
    {
		#region SQL语容
		protected const string sql_GetUserByUserName = "select * from tb_user where UserName=@UserName";
		/// <summary>
		/// Column list handed to SqlJoin.CreateInsertSql by Register and InsertUser; it includes
		/// UserID, so the ID must be set on the entity before the INSERT is built.
		/// </summary>
		protected const string sql_InsertFields = "UserID,UserType,ExternalUserCode ,AccountName,UserName,RealUserName,Password,HeadImage,Province,City,Sex,Birthday,QQ,MSN,Email,Phone,Introduction,IDCardType,IDCardNumber,RegisterTime,Grade,GradeName,Integral,CreateTime,Remark,UserState";
		/// <summary>
		/// Column list for UpdateUser; Password is not in it.
		/// </summary>
		protected const string sql_UpdateFields="UserID,QQ,Email,RegisterTime,AppServer,LatestLoginIP,LatestLoginTime,ServiceExpiration,ServiceState,SessionID,SessionCode,UpdateTime,UserType,UserState";
		#endregion

		/// <summary>
		/// Changing PasswordIterations, SaltBytes or HashBytes makes every stored hash fail
		/// CheckPassword, because CheckPassword rebuilds the hash from the current values and
		/// checks the string length against them.
		/// </summary>
		private const int PasswordIterations = 100000;

		private const int SaltBytes = 16;

		private const int HashBytes = 32;

		/// <summary>
		/// 密码只存PBKDF2散列：16字节随机盐加32字节散列的Base64，null仍为null
		/// </summary>
		private static string HashPassword(string password)
		{
			if (password == null)
			{
				return null;
			}
			// The constructor that takes a salt size draws a fresh random salt, so hashing the
			// same password twice gives two different strings; the salt is kept in the output so
			// that CheckPassword can repeat the derivation.
			using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, UserDal.SaltBytes, UserDal.PasswordIterations, HashAlgorithmName.SHA256))
			{
				// The layout is the salt in bytes 0 to 15, then the hash in bytes 16 to 47; 48
				// bytes encode to exactly 64 Base64 characters, with no padding.
				byte[] stored = new byte[UserDal.SaltBytes + UserDal.HashBytes];
				Buffer.BlockCopy(pbkdf2.Salt, 0, stored, 0, UserDal.SaltBytes);
				Buffer.BlockCopy(pbkdf2.GetBytes(UserDal.HashBytes), 0, stored, UserDal.SaltBytes, UserDal.HashBytes);
				return Convert.ToBase64String(stored);
			}
		}

		/// <summary>
		/// 密码是否与HashPassword存下的散列相符，逐字节比较全部散列
		/// </summary>
		private static bool CheckPassword(string password, string storedHash)
		{
			// (16 + 32) / 3 * 4 = 64, the length HashPassword always produces; any string of
			// another length returns false before Convert.FromBase64String is reached.
			if (password == null || storedHash == null || storedHash.Length != (UserDal.SaltBytes + UserDal.HashBytes) / 3 * 4)
			{
				return false;
			}
			byte[] stored = Convert.FromBase64String(storedHash);
			byte[] salt = new byte[UserDal.SaltBytes];
			Buffer.BlockCopy(stored, 0, salt, 0, UserDal.SaltBytes);
			using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, UserDal.PasswordIterations, HashAlgorithmName.SHA256))
			{
				byte[] hash = pbkdf2.GetBytes(UserDal.HashBytes);
				// Each byte pair is XORed and ORed into diff, so the loop always runs over all 32
				// bytes, and diff stays 0 only when every byte matches; for example, 0x5A against
				// 0x5B sets bit 0 and the result is false.
				int diff = 0;
				for (int i = 0; i < UserDal.HashBytes; i++)
				{
					diff |= hash[i] ^ stored[UserDal.SaltBytes + i];
				}
				return diff == 0;
			}
		}

		/// <summary>
		/// Returns the stored row when the plaintext in user.Password matches it; an unknown name
		/// and a wrong password both raise NameError, and a locked account raises Error.
		/// </summary>
		public Velnetia.Lottery.Module.User LoginDlClientUser(Velnetia.Lottery.Module.User user)
		{
			Velnetia.Lottery.Module.User dbUser = this.GetUserByUserName(user.UserName);
			if (dbUser == null)
			{
				throw this.CreateException(GJExceptionType.NameError, string.Format("{0}不存在", user.UserName));
			}
			if (UserDal.CheckPassword(user.Password, dbUser.Password))
			{
				// The lock is tested only after the password matches, so only a caller who knows
				// the password learns that the account is locked; anyone else gets the generic
				// login failure.
				if (dbUser.UserState == UserState.Lock)
				{
					throw this.CreateException(GJExceptionType.Error, string.Format("{0} 已被锁住", user.UserName));
				}
				return dbUser;
			}
			throw this.CreateException(GJExceptionType.NameError, string.Format("登录失败，用户名(密码)不正确 {0} ", user.UserName));
		}

		/// <summary>
		/// Virtual and used by login, both password-change paths, Register and InsertUser, so an
		/// override changes all of them at once; those callers treat null as no such user.
		/// </summary>
		public virtual Velnetia.Lottery.Module.User GetUserByUserName(string userName)
		{
			string sql = UserDal.sql_GetUserByUserName;
			using (DbFactory dbFactory = this.CreateDbFactory(null))
			{
				List<DbParameter> parameterList = new List<DbParameter>();
				parameterList.Add(dbFactory.CreateDbParameter("UserName", userName));
				return dbFactory.SingleOrDefault<Velnetia.Lottery.Module.User>(sql, parameterList.ToArray());
			}
		}
		public virtual Velnetia.Lottery.Module.User GetUserByEmail(string email)
		{
			string sql = "select * from tb_user where Email=@Email";
			using (DbFactory dbFactory = this.CreateDbFactory(null))
			{
				List<DbParameter> parameterList = new List<DbParameter>();
				parameterList.Add(dbFactory.CreateDbParameter("Email", email));
				return dbFactory.SingleOrDefault<Velnetia.Lottery.Module.User>(sql, parameterList.ToArray());
			}
		}
		/// <summary>
		/// Register uses this lookup to refuse a QQ that is already stored on another row.
		/// </summary>
		public virtual Velnetia.Lottery.Module.User GetUserByQQ(string qq)
		{
			string sql = "select * from tb_user where QQ=@QQ";
			using (DbFactory dbFactory = this.CreateDbFactory(null))
			{
				List<DbParameter> parameterList = new List<DbParameter>();
				parameterList.Add(dbFactory.CreateDbParameter("QQ", qq));
				return dbFactory.SingleOrDefault<Velnetia.Lottery.Module.User>(sql, parameterList.ToArray());
			}
		}

	    /// <summary>
	    /// Builds an UPDATE keyed on UserID from sql_UpdateFields and returns the affected row
	    /// count.
	    /// </summary>
	    public int UpdateUser(Velnetia.Lottery.Module.User user)
	    {
            List<DbParameter> parameterList = new List<DbParameter>();
            using (DbFactory dbFactory = this.CreateDbFactory(null))
            {
                SqlJoin sqlJoin = new SqlJoin(dbFactory);
                string sql = sqlJoin.CreateUpdateSql(user, parameterList, UserDal.sql_UpdateFields, TableNames.Tb_User, "UserID");
                return dbFactory.ExecuteNonQuery(sql, parameterList.ToArray());
            }
	    }
		/// <summary>
		/// Lets an administrator set another user's password without the old one; adminpwd and
		/// user.Password arrive Base64-encoded, and user.Password is overwritten with the decoded
		/// plaintext.
		/// </summary>
		public void ResetPasswordByAdmin(Velnetia.Lottery.Module.User user, string adminpwd, string adminname)
		{
			Velnetia.Lottery.Module.User admin = this.GetUserByUserName(adminname);
			if (admin == null)
			{
				throw this.CreateException(GJExceptionType.CommonError, "管理员不存在");
			}

			// The caller passes when the account is named exactly admin or when ProxyLevelID is
			// -1; the call is refused only when both tests fail.
			if (admin.UserName != "admin" && admin.ProxyLevelID != -1)
			{
				throw this.CreateException(GJExceptionType.CommonError, "必须是管理员才能执行相应操作，只有平台才能执行相应操作");
			}


			// Resetting the account named admin, matched case-insensitively with a null name
			// treated as empty, also requires the caller to be UserID 1.
			if ((user.UserName ?? "").ToLower() == "admin" && admin.UserID != 1)
			{
				throw this.CreateException(GJExceptionType.CommonError, "只有主管理员才能执行相应操作");
			}

			// Decoding must come before CheckPassword, because the stored hash was made from the
			// plaintext; malformed Base64 throws FormatException here.
			byte[] bytes = Convert.FromBase64String(adminpwd);
			adminpwd = Encoding.UTF8.GetString(bytes);

			bytes = Convert.FromBase64String(user.Password);
			user.Password = Encoding.UTF8.GetString(bytes);

			if (!UserDal.CheckPassword(adminpwd, admin.Password))
			{
				throw this.CreateException(GJExceptionType.CommonError, "管理员密码不正确");
			}

			if (string.IsNullOrEmpty(user.UserName))
			{
				throw this.CreateException(GJExceptionType.CommonError, "用户名不可为空");
			}

			if (string.IsNullOrEmpty(user.Password))
			{
				throw this.CreateException(GJExceptionType.CommonError, "密码不可为空");
			}
			Velnetia.Lottery.Module.User oldMessage = this.GetUserByUserName(user.UserName);
			if (oldMessage == null)
			{
				throw this.CreateException(GJExceptionType.CommonError, "用户名不存在," + user.UserName);
			}
			using (DbFactory dbFactory = this.CreateDbFactory(null))
			{
				List<DbParameter> parameterList = new List<DbParameter>();
				// HashPassword draws a new salt, so the stored string changes even when the new
				// password equals the old one.
				parameterList.Add(dbFactory.CreateDbParameter("Password", UserDal.HashPassword(user.Password)));
				parameterList.Add(dbFactory.CreateDbParameter("UserName", user.UserName));
				// The statement runs through the base class ExecuteNonQuery; dbFactory here only
				// supplies the parameter objects.
				this.ExecuteNonQuery("update tb_user set Password=@Password where UserName=@UserName", parameterList.ToArray());
			}
		}

		/// <summary>
		/// Changes a user's own password after checking the old one; both user.Password and oldpwd
		/// arrive Base64-encoded, and user.Password is left holding the decoded new plaintext.
		/// </summary>
		public void ChangePwd(Velnetia.Lottery.Module.User user, string oldpwd)
		{
			byte[] bytes = Convert.FromBase64String(user.Password);
			user.Password = Encoding.UTF8.GetString(bytes);

			bytes = Convert.FromBase64String(oldpwd);
			oldpwd = Encoding.UTF8.GetString(bytes);

			// These empty checks run on the decoded text, so an empty Base64 input decodes to an
			// empty string and is rejected here.
			if (string.IsNullOrEmpty(user.UserName))
			{
				throw this.CreateException(GJExceptionType.CommonError, "用户名不可为空");
			}

			if (string.IsNullOrEmpty(user.Password))
			{
				throw this.CreateException(GJExceptionType.CommonError, "密码不可为空");
			}

			if (string.IsNullOrEmpty(oldpwd))
			{
				throw this.CreateException(GJExceptionType.CommonError, "原密码不可为空");
			}

			Velnetia.Lottery.Module.User oldMessage = this.GetUserByUserName(user.UserName);
			if (oldMessage == null)
			{
				throw this.CreateException(GJExceptionType.CommonError, "用户名不存在," + user.UserName);
			}

			// The old password is checked against the row just read from the database, not against
			// anything the caller put in user.
			if (!UserDal.CheckPassword(oldpwd, oldMessage.Password))
			{
				throw this.CreateException(GJExceptionType.CommonError, "原密码不正确");
			}

			using (DbFactory dbFactory = this.CreateDbFactory(null))
			{
				List<DbParameter> parameterList = new List<DbParameter>();
				parameterList.Add(dbFactory.CreateDbParameter("Password", UserDal.HashPassword(user.Password)));
				parameterList.Add(dbFactory.CreateDbParameter("UserName", user.UserName));
				this.ExecuteNonQuery("update tb_user set Password=@Password where UserName=@UserName", parameterList.ToArray());
			}
		}
		/// <summary>
		/// Returns the saved user with its new UserID and hashed password, or null when the insert
		/// does not affect exactly one row.
		/// </summary>
		public virtual Velnetia.Lottery.Module.User Register(Velnetia.Lottery.Module.User user)
		{
			// UserID is cleared first so that no ID supplied by the caller is kept; the real one
			// comes from the sequence below.
			user.UserID = 0;
			if (string.IsNullOrEmpty(user.UserName))
			{
				throw this.CreateException(GJExceptionType.CommonError, "用户名不可为空");
			}

			if (string.IsNullOrEmpty(user.Password))
			{
				throw this.CreateException(GJExceptionType.CommonError, "密码不可为空");
			}

			// Email must be present, but only the user name and QQ are checked for duplicates.
			if (string.IsNullOrEmpty(user.Email))
			{
				throw this.CreateException(GJExceptionType.CommonError, "Email不可为空");
			}

			if (string.IsNullOrEmpty(user.QQ))
			{
				throw this.CreateException(GJExceptionType.CommonError, "QQ不可为空");
			}

			Velnetia.Lottery.Module.User oldMessage = this.GetUserByUserName(user.UserName);
			if (oldMessage != null)
			{
				throw this.CreateException(GJExceptionType.ExistsDimError, string.Format("用户名{0}已经存在", user.UserName));
			}

			oldMessage = this.GetUserByQQ(user.QQ);
			if (oldMessage != null)
			{
				throw this.CreateException(GJExceptionType.ExistsDimError, string.Format("{0}已经注册过了，请重新填写", user.QQ));
			}
			// Decoding comes after validation and the duplicate checks, so user.Password is still
			// Base64 if any of them throws.
			byte[] bytes = Convert.FromBase64String(user.Password);
			user.Password = UserDal.HashPassword(Encoding.UTF8.GetString(bytes));

			List<DbParameter> parameterList = new List<DbParameter>();
			using (DbFactory dbFactory = this.CreateDbFactory(null))
			{
				SqlJoin sqlJoin = new SqlJoin(dbFactory);
				// The tb_user sequence supplies UserID before CreateInsertSql runs, because
				// sql_InsertFields writes that column.
				Sequence seq = SequenceDal.GetSequence(TableNames.Tb_User, dbFactory, 1);
				user.UserID = seq.Value;
				// CreateTime and RegisterTime come from two separate DateTime.Now reads and may
				// differ slightly.
				user.CreateTime = DateTime.Now;
				user.RegisterTime = DateTime.Now;
				string sql = sqlJoin.CreateInsertSql(user, parameterList, UserDal.sql_InsertFields, TableNames.Tb_User);
				if (dbFactory.ExecuteNonQuery(sql, parameterList.ToArray()) == 1)
				{
					return user;
				}
			}
			return null;
		}
		/// <summary>
		/// Unlike Register, this takes user.Password as plaintext and hashes it directly, requires
		/// no Email or QQ, and leaves RegisterTime as supplied; it returns the new UserID, or 0
		/// when the insert does not affect exactly one row.
		/// </summary>
		public virtual int InsertUser(int userid, Velnetia.Lottery.Module.User user)
		{
			// A null or empty state defaults to UserState.Normal before the insert.
			if (string.IsNullOrEmpty(user.UserState))
			{
				user.UserState = UserState.Normal;
			}

			Velnetia.Lottery.Module.User oldMessage = this.GetUserByUserName(user.UserName);
			if (oldMessage != null)
			{
				throw this.CreateException(GJExceptionType.ExistsDimError, string.Format("用户名已经存在{0}", user.UserName));
			}
			user.Password = UserDal.HashPassword(user.Password);
			List<DbParameter> parameterList = new List<DbParameter>();
			using (DbFactory dbFactory = this.CreateDbFactory(null))
			{
				SqlJoin sqlJoin = new SqlJoin(dbFactory);
				Sequence seq = SequenceDal.GetSequence(TableNames.Tb_User, dbFactory, 1);
				user.UserID = seq.Value;
				user.CreateTime = DateTime.Now;
				try
				{
					string sql = sqlJoin.CreateInsertSql(user, parameterList, UserDal.sql_InsertFields, TableNames.Tb_User);
					if (dbFactory.ExecuteNonQuery(sql, parameterList.ToArray()) == 1)
					{
						return user.UserID;
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			return 0;
		}
	}
}
