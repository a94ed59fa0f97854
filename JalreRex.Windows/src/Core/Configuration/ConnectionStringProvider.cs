/*
 * Holds one settable DBConnectionProvider string with no default value or validation.
 */
namespace JalreRex.Windows.Core.Configuration
{
    public class ConnectionStringProvider
    {
        public string DBConnectionProvider { get; set; }
    }
}
