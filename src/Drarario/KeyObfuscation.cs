using System.Security.Cryptography;
using System.Text;

namespace Drarario
{
	/// <summary>AES-CBC with PKCS7 padding for the HTTP forms, and the master key's restore.</summary>
	public static class KeyObfuscation
	{
		public static byte[] EncryptStringToBytes_Aes(string plainText, byte[] key, byte[] iv)
		{
			using (var aes = Aes.Create())
			{
				aes.Key = key;
				return aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), iv, PaddingMode.PKCS7);
			}
		}

		public static string DecryptStringFromBytes_Aes(byte[] cipherText, byte[] key, byte[] iv)
		{
			using (var aes = Aes.Create())
			{
				aes.Key = key;
				return Encoding.UTF8.GetString(aes.DecryptCbc(cipherText, iv, PaddingMode.PKCS7));
			}
		}

		/// <summary>
		/// The source keeps the master key as a placeholder for a hidden value: nothing is decoded,
		/// the key comes back as given.
		/// </summary>
		public static string try_restore_master_key_test(string key)
		{
			return key;
		}
	}
}
