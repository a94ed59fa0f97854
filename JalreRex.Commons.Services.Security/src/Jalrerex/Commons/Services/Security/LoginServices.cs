/*
 * Checks and changes user passwords stored as a salted SHA-256 hash, reading and writing users
 * through sessions opened from the injected NHibernate factory. A stored password is the Base64
 * hash of password plus salt, followed by that same salt. Login recovers the salt from the stored
 * value's tail to recompute the hash. ChangePassword writes a fresh salted hash. Each call opens
 * and disposes its own session, so the class keeps no state beyond the factory.
 */
using System;
using System.Security.Cryptography;
using System.Text;

using NHibernate;
using NHibernate.Criterion;

using Jalrerex.Commons.Services.Security.Domain;

namespace Jalrerex.Commons.Services.Security
{
    /// <summary>
    /// Permite generar todos los servicios de Login.
    /// </summary>
    public class LoginServices
    {
        #region Members

        /// <summary>
        /// Set once in the constructor and never null afterwards, since the constructor rejects
        /// null.
        /// </summary>
        private ISessionFactory sessionFactory;

        #endregion

        #region Ctor.

        /// <summary>
        /// Crea una instancia de la clase <c>LoginServices</c> con la session factory <c>sessionFactory</c>.
        /// </summary>
        /// <param name="sessionFactory">La session factory <c>ISessionFactory</c>.</param>
        public LoginServices(ISessionFactory sessionFactory)
        {
            if (sessionFactory == null) {
                throw new ArgumentNullException(nameof(sessionFactory));
            }
            this.sessionFactory = sessionFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Realiza el Login de la cuenta <c>cuenta</c>, con la password <c>password</c> y retorna el usuario <c>usuario</c>.
        /// Si no existe la cuenta, lanza la exception <c>Jalrerex.Commons.Services.Security.NonExistentUserException</c>.
        /// Si la clave no es válida, lanza una exception <c>Jalrerex.Commons.Services.Security.InvalidPasswordUserException</c>.
        /// </summary>
        /// <param name="cuenta">La cuenta del usuario <c>cuenta</c>.</param>
        /// <param name="password">La password del usuario <c>password</c>.</param>
        /// <param name="usuario">El parametro de salida <c>usuario</c>.</param>
        /// <returns>Retorna <c>true</c> en caso de login exitoso de lo contrario una excepción.</returns>
        public bool Login(String cuenta, String password, out Domain.User usuario)
        {
            // UniqueResult expects at most one user per account; several matches make NHibernate
            // throw instead of returning one.
            using (ISession session = this.sessionFactory.OpenSession()) {
                usuario = session.CreateCriteria<Jalrerex.Commons.Services.Security.Domain.User>()
                    .Add(Restrictions.Eq("Account", cuenta))
                    .UniqueResult<Jalrerex.Commons.Services.Security.Domain.User>();

                // Failure is reported only by exception, so callers never see false and must catch
                // NonExistentUserException or InvalidPasswordUserException.
                if (usuario == null) {
                    throw new NonExistentUserException();
                } else {
                    // The random salt is made only for its length: 5 bytes encode to 8 Base64
                    // characters, matching the salt appended by CreatePasswordHash.
                    String salt = CreateSalt(5);
                    if (usuario.Password == null) {
                        throw new InvalidPasswordUserException();
                    }
                    // The stored value is a 44-character hash plus an 8-character salt (52 in
                    // all), so its last 8 characters are the salt. A stored value shorter than 8
                    // characters makes Substring throw.
                    salt = usuario.Password.Substring(usuario.Password.Length - salt.Length);
                    // Recomputes hash plus salt and compares it ordinally with the whole stored
                    // string, so hash and salt must both match.
                    if (!CreatePasswordHash(password, salt).Equals(usuario.Password)) {
                        throw new InvalidPasswordUserException();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Permite realizar el cambio de password al usuario <c>usuario</c>.
        /// </summary>
        /// <param name="usuario">El usuario <c>usuario</c> referido.</param>
        /// <param name="password">La password <c>password</c>.</param>
        /// <returns>Retorna <c>true</c> en caso de cambio exitoso.</returns>
        public bool ChangePassword(User usuario, string password)
        {
            // The user is only read for its Id, so a null user throws before the query runs.
            using (ISession session = this.sessionFactory.OpenSession()) {
                using (var transaccion = session.BeginTransaction()) {
                    // A new salt is made on every change, so the same password stores differently
                    // each time.
                    String salt = CreateSalt(5);
                    String passwordHash = CreatePasswordHash(password, salt);
                    // The named query must declare the ID and PASSWORD parameters bound below.
                    IQuery query = session.GetNamedQuery("UpdatePassword");
                    query.SetInt64("ID", usuario.Id);
                    query.SetAnsiString("PASSWORD", passwordHash);
                    query.UniqueResult();
                    // If anything before this throws, the transaction is disposed uncommitted and
                    // NHibernate rolls it back.
                    transaccion.Commit();
                    return true;
                }
            }
        }

        /// <summary>
        /// Crea un salt de size bytes aleatorios.
        /// </summary>
        /// <param name="size">Long en bytes.</param>
        private static string CreateSalt(int size)
        {
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            byte[] buff = new byte[size];
            rng.GetBytes(buff);
            // Base64 of n bytes is 4·ceil(n/3) characters, so 5 bytes give 8 characters, the last
            // being padding.
            return Convert.ToBase64String(buff);
        }

        /// <summary>
        /// Crea el password con un salt.
        /// </summary>
        /// <param name="pwd">La password</param>
        /// <param name="salt">El salt.</param>
        /// <returns>Retorna la password con el salt adherido.</returns>
        private static string CreatePasswordHash(string pwd, string salt)
        {
            // SHA256 yields 32 bytes, i.e. 44 Base64 characters, so the result is 44 characters
            // plus the salt.
            return HashString(pwd + salt, "SHA256") + salt;
        }

        /// <summary>
        /// Obtiene el hashcode de un string de un acuerdo a un algoritmo.
        /// </summary>
        /// <param name="inputString">String.</param>
        /// <param name="hashName">Nombre del algoritmo.</param>
        /// <returns>Retorna el hashcap en formato string.</returns>
        public static string HashString(string inputString, string hashName)
        {
            // Create returns null for an unknown algorithm name, which is turned into an
            // ArgumentException.
            var algorithm = System.Security.Cryptography.HashAlgorithm.Create(hashName);
            if (algorithm == null) {
                throw new ArgumentException("Unrecognized hash name", "hashName");
            }
            // The input is encoded as UTF-8 before hashing, so the same text always gives the same
            // hash.
            return Convert.ToBase64String(algorithm.ComputeHash(Encoding.UTF8.GetBytes(inputString)));
        }

        #endregion
    }
}
