/*
 * Encrypts and decrypts UTF-8 strings with one shared Rijndael instance, and exchanges the
 * ciphertext as base64 text. Key and IV are kept as base64 strings that callers can replace
 * through the static properties. Encrypt and Decrypt both decode them and apply them to the shared
 * algorithm at the start of every call, so a change takes effect on the next call.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CatalogoGeneral.Utils
{
	/// <summary>
	/// Servicio de cifrado.
	/// </summary>
	public class EncryptionService
	{
		/// <summary>
		/// El algoritmo de cifrado a emplear
		/// </summary>
		private static readonly SymmetricAlgorithm symmetric = new RijndaelManaged();

		/// <summary>
		/// La llave de cifrado codificada en base 64
		/// </summary>
		private static string key = "BASE64_KEY_PLACEHOLDER";

		/// <summary>
		/// El vector de inicializacion del algoritmo codificado en base 64
		/// </summary>
		private static string iv = "BASE64_IV_PLACEHOLDER";

		/// <summary>
		/// Inicializa una nueva instancia de la clase <see cref="EncryptionService"/>
		/// </summary>
		private EncryptionService()
		{
		}

		/// <summary>
		/// Obtiene o establece la llave de cifrado
		/// </summary>
		public static string Key
		{
			get { return key; }
			set { key = value; }
		}

		/// <summary>
		/// Obtiene o establece el vector de inicializacion
		/// </summary>
		public static string IV
		{
			get { return iv; }
			set { iv = value; }
		}

		/// <summary>
		/// Cifra una cadena.
		/// </summary>
		/// <param name="data">La cadena a cifrar</param>
		/// <returns>La cadena cifrada</returns>
		public static string Encrypt( string data )
		{
			// A key that is not valid base64 throws FormatException here, and the decoded bytes
			// must also be a key size the algorithm accepts.
			symmetric.Key = Convert.FromBase64String( key );
			symmetric.IV = Convert.FromBase64String( iv );

			ICryptoTransform encryptor = symmetric.CreateEncryptor();

			byte[] dataBytes = Encoding.UTF8.GetBytes( data );

			MemoryStream memory = new MemoryStream();
			CryptoStream stream =
				new CryptoStream( memory, encryptor, CryptoStreamMode.Write );

			stream.Write( dataBytes, 0, dataBytes.Length );

			// Closing the CryptoStream writes the final padded block. With the default PKCS7
			// padding and 16-byte blocks, a 5-byte input gives 16 bytes and a 16-byte input gives
			// 32.
			CloseStreams( stream, memory );

			// ToArray still works after the MemoryStream is closed, which is why the bytes are
			// read only after CloseStreams.
			return Convert.ToBase64String( memory.ToArray() );
		}

		/// <summary>
		/// Descifra una cadena cifrada
		/// </summary>
		/// <param name="data">La cadena a descifrar</param>
		/// <returns>La cadena descifrada</returns>
		public static string Decrypt( string data )
		{
			symmetric.Key = Convert.FromBase64String( key );
			symmetric.IV = Convert.FromBase64String( iv );

			byte[] dataBytes = Convert.FromBase64String( data );

			ICryptoTransform decryptor = symmetric.CreateDecryptor();

			// TransformFinalBlock decrypts and removes padding in one call, so input that is not a
			// whole number of blocks, or was made with another key or IV, throws
			// CryptographicException.
			return
				Encoding.UTF8.GetString(
					decryptor.TransformFinalBlock( dataBytes, 0, dataBytes.Length ) );
		}

		/// <summary>
		/// Cierra una seria de Streams
		/// </summary>
		/// <param name="streams">Los streams a cerrar</param>
		private static void CloseStreams( params Stream[] streams )
		{
			// Streams are flushed and closed in argument order, so the CryptoStream must come
			// before the MemoryStream it writes into.
			foreach( Stream stream in streams )
			{
				stream.Flush();
				stream.Close();
			}
		}
	}
}
