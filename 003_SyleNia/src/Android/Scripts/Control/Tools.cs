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
			{
				var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
				return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
			}
		}

		public static string DecryptStringAES(string cipherText, string sharedSecret)
		{
			var data = Convert.FromBase64String(cipherText);
			using (var aes = CreateAes(sharedSecret))
				return new UTF8Encoding(false, true).GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
		}

		static Aes CreateAes(string sharedSecret)
		{
			var aes = Aes.Create();
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(sharedSecret));
			return aes;
		}
	}
}
