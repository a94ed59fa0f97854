/*
 * Static ways to obtain a Policy: from a file name, from a byte array, or as defaults, optionally
 * seeded with a user name, name and password. Each one returns null.
 */
using System.Runtime.Serialization.Json;

namespace JalreRex.Commons.Services.Security.Policies
{
    class PoliciesFactory
    {
        public static Policy LoadPolicies(string nombreArchivo)
        {
            return null;
        }

        public static Policy LoadPolicies(byte[] politicas)
        {
            return null;
        }

        public static Policy CreateDefaultPolicies()
        {
            return null;
        }

        public static Policy CreateDefaultPolicies(string username, string nombre, string password)
        {
            return null;
        }
    }
}
