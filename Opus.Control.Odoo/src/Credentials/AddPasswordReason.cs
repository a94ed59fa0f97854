// ReSharper disable once CheckNamespace
namespace Opus.Control.Odoo.Credentials
{
    /// <summary>
    /// Says why a password is being requested: either none is stored yet or the stored one failed
    /// to log in.
    /// </summary>
    internal enum AddPasswordReason
    {
        New,
        BadLogin
    }
}
