using JalreRex.Commons.Services;

namespace JalreRex.Commons.Services.Security.Exceptions
{
    /// <summary>
    /// security 出错
    /// </summary>
    public class JalreRexSecurityException : JalreRexException
    {
    }

    /// <summary>
    /// 无效的用户
    /// </summary>
    public class InvalidUserException : JalreRexSecurityException
    {
        /// <summary>
        /// 用户在尝试操作的用户账户是哪一个
        /// </summary>
        public string UserAccount { get; private set; }
    }

    /// <summary>
    /// 无效的权限访问
    /// </summary>
    public class InvalidAccessException : JalreRexSecurityException
    {
    }
}
