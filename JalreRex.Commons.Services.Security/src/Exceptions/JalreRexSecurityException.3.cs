using JalreRex.Commons.Services;
using System.Windows.Forms;

namespace JalreRex.Commons.Services.Security.Exceptions
{
    /// <summary>
    /// Common base for security errors; catching it handles all three types, and handlers for
    /// JalreRexException also catch them.
    /// </summary>
    public class JalreRexSecurityException : JalreRexException
    {
    }
}
