/*
 * Carries one user's account, profile, login-session and service fields as settable properties
 * with no behaviour of its own. The nullable DateTime properties stay null when no value is known,
 * while the int properties default to zero. UserState holds the text of one of the UserState
 * constants rather than an enum value, so comparing states means comparing strings.
 */
using System;
using Velnetia.Suit.Entity;

namespace Velnetia.Lottery.Module
{
    /// <summary>
    /// 用户，tb_user的一行
    /// </summary>
    public class User
    {
        public int UserID { get; set; }

        public string UserType { get; set; }

        public string ExternalUserCode { get; set; }

        public string AccountName { get; set; }

        public string UserName { get; set; }

        public string RealUserName { get; set; }

        public string Password { get; set; }

        public string HeadImage { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string Sex { get; set; }

        /// <summary>
        /// Nullable, so an unknown birthday is null rather than DateTime.MinValue; the same holds
        /// for the other DateTime? fields below.
        /// </summary>
        public DateTime? Birthday { get; set; }

        public string QQ { get; set; }

        public string MSN { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Introduction { get; set; }

        public IDCardType IDCardType { get; set; }

        public string IDCardNumber { get; set; }

        public DateTime? RegisterTime { get; set; }

        public Grade Grade { get; set; }

        public string GradeName { get; set; }

        /// <summary>
        /// A plain int, so a user with no recorded integral reads as 0.
        /// </summary>
        public int Integral { get; set; }

        public DateTime? CreateTime { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// <see cref="Velnetia.Suit.Entity.UserState"/>
        /// </summary>
        public string UserState { get; set; }

        public string AppServer { get; set; }

        public string LatestLoginIP { get; set; }

        /// <summary>
        /// Null until a login time has been recorded, unlike the zero-defaulting int fields.
        /// </summary>
        public DateTime? LatestLoginTime { get; set; }

        public DateTime? ServiceExpiration { get; set; }

        public string ServiceState { get; set; }

        public string SessionID { get; set; }

        public string SessionCode { get; set; }

        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 代理级别，-1为平台
        /// </summary>
        public int ProxyLevelID { get; set; }
    }
}
