namespace Jalrerex.Commons.Services.Security.Domain
{
    /// <summary>
    /// A user of the Rhino.Security login: its account and its salted password hash.
    /// </summary>
    public class User : Rhino.Security.IUser
    {
        public virtual long Id { get; set; }
        public virtual string Account { get; set; }
        public virtual string Password { get; set; }
    }
}
