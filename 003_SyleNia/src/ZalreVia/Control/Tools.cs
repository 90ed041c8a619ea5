using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZalreVia.Control
{
	/// <summary>
	/// AES-256-CBC with PKCS7 padding; key = SHA-256 of the UTF-8 secret (an empty secret is allowed);
	/// the text is Base64 of the 16-byte IV followed by the cipher text.
	/// </summary>
	public static class Tools
	{
		public static string EncryptStringAES(string plainText, string sharedSecret)
		{
			using (var aes = CreateAes(sharedSecret))
			using (var encryptor = aes.CreateEncryptor())
			{
				var plain = Encoding.UTF8.GetBytes(plainText);
				var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
				return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
			}
		}

		public static string DecryptStringAES(string cipherText, string sharedSecret)
		{
			var data = Convert.FromBase64String(cipherText);
			// an IV without cipher text is no encrypted string
			if (data.Length <= 16)
				throw new CryptographicException("No cipher text after the IV");
			using (var aes = CreateAes(sharedSecret))
			{
				aes.IV = data.Take(16).ToArray();
				using (var decryptor = aes.CreateDecryptor())
					return new UTF8Encoding(false, true).GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
			}
		}

		static Aes CreateAes(string sharedSecret)
		{
			var aes = Aes.Create();
			using (var sha = SHA256.Create())
				aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(sharedSecret));
			return aes;
		}
	}
}
