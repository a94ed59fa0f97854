/*
 * User and password pair stored in the credentials JSON file, with the password encrypted.
 */
using System;

namespace Opus.Control.Odoo.Credentials
{
    [Serializable]
    internal class OdooCredential
    {
        internal string User { get; set; }
        internal string Password { get; set; }
    }
}
