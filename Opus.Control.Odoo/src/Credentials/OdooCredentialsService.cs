/*
 * Gets an Odoo user's password from a per-user JSON file, decrypts it and checks it with a test
 * login. If the file, the entry or the login fails, it opens OdooPasswordDialog and saves any
 * non-empty password typed there, encrypted. GetPassword fills the credentials list before
 * SavePassword copies it, so saving is only reached through GetPassword. TestConnection is shared
 * with the dialog. Both sides tell failure from success by the "No fue" prefix of its message.
 */
using CatalogoGeneral.Utils;
using JalreRex.Commons.Services;
using Opus.Control.Domain.Proyecto;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Opus.Control.Odoo.Credentials
{
    public class OdooCredentialsService
    {
        /// <summary>
        /// Holds the server URL and database that TestConnection logs in against.
        /// </summary>
        private ConfiguracionOdoo configuration;
        /// <summary>
        /// Loaded or reset on each GetPassword call; SavePassword copies it and writes the copy
        /// back.
        /// </summary>
        private IList<OdooCredential> credentials;
        private string fileName;

        public OdooCredentialsService(ConfiguracionOdoo configuracionOdoo)
        {
            // Builds the path under the user profile's AppData\Local folder. The directory is
            // created here so the later write of the config file does not fail on a missing
            // folder.
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string appDir = Path.Combine(localAppData, @"AppData\Local\Jalrerex\2021\Control");
            Directory.CreateDirectory(appDir);
            this.fileName = Path.Combine(appDir, "ControlOdoo.config");

            this.configuration = configuracionOdoo;
        }

        /// <summary>
        /// Get user password
        /// </summary>
        /// <param name="user">Odoo user</param>
        /// <returns></returns>
        public string GetPassword(string user)
        {
            // With no file yet, an empty list is set so SavePassword has something to copy, and
            // the user is prompted.
            if (!File.Exists(fileName))
            {
                credentials = new List<OdooCredential>();
                return AddPassword(user, AddPasswordReason.New);
            }
            credentials = JsonSerializationService.Deserialize<IList<OdooCredential>>(fileName);
            var credential = credentials.FirstOrDefault(o => o.User == user);
            // A stored entry with an empty password is treated the same as a missing user.
            if (credential == null || string.IsNullOrEmpty(credential.Password))
            {
                return AddPassword(user, AddPasswordReason.New);
            }

            var passw = EncryptionService.Decrypt(credential.Password);
            var result = TestConnection(user, passw);
            // Both failure messages of TestConnection begin with "No fue": a refused login and a
            // caught exception. Either one re-prompts with the BadLogin reason.
            if (result.StartsWith("No fue"))
            {
                return AddPassword(user, AddPasswordReason.BadLogin);
            }
            return passw;
        }

        /// <summary>
        /// Shows the dialog modally and returns its trimmed text. An empty result is returned to
        /// the caller without being saved.
        /// </summary>
        private string AddPassword(string user, AddPasswordReason reason)
        {
            var dialog = new OdooPasswordDialog(this);
            dialog.Initialize(configuration, user, reason);
            dialog.ShowDialog();
            var password = dialog.GetPassword();
            if (!string.IsNullOrEmpty(password))
            {
                SavePassword(user, password, reason);
            }
            return password;
        }

        private void SavePassword(string user, string password, AddPasswordReason reason)
        {
            // The written list is a copy. A new user is added only to the copy. An existing
            // credential is the same object in both lists, so setting its Password below also
            // changes what is serialized.
            var credentialsList = new List<OdooCredential>(credentials);
            var credential = credentials.FirstOrDefault(o => o.User == user);
            if (credential == null)
            {
                credential = new OdooCredential();
                credential.User = user;
                credentialsList.Add(credential);
            }
            credential.Password = EncryptionService.Encrypt(password);
            // The whole list is rewritten, with every stored user, on each save.
            JsonSerializationService.Serialize(fileName, credentialsList);
        }

        /// <summary>
        /// Returns a message instead of a bool. Exceptions from the login call are caught and
        /// turned into a "No fue" message that carries the exception text.
        /// </summary>
        internal string TestConnection(string user, string password)
        {
            try
            {
                return OdooBridgeService.CanLogin(configuration.Url, configuration.Database, user, password) ? "¡Conexión existosa!" : "No fue posible establecer conexión con el servidor de Odoo.";
            }
            catch (Exception e)
            {
                return "No fue posible conectar con el servidor de Odoo:\n" + e.Message;
            }
        }
    }
}
