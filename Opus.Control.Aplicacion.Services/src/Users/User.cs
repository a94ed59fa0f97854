namespace Opus.Control.Aplicacion.Services.Users
{
    /// <summary>
    /// Row shown by the user selection dialog; the grid binds its columns by the names Account and
    /// Name.
    /// </summary>
    public class User
    {
        public string Account { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Name of the controller folder (or machine user) the logon belongs to.
        /// </summary>
        public string Controller { get; set; }

        public string Logon { get; set; }
    }
}
