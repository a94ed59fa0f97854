namespace JalreRex.Data
{
    /// <summary>
    /// Names a server together with how it is reached, so one server reached with and without
    /// credentials gives two names: "srv (SQL)" and "srv (Windows)".
    /// </summary>
    public class ServerConnectionIdentifier
    {
        private readonly string server;
        private readonly bool hasCredentials;

        public ServerConnectionIdentifier(string server, bool hasCredentials)
        {
            this.server = server;
            this.hasCredentials = hasCredentials;
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", server, hasCredentials ? "SQL" : "Windows");
        }
    }
}
