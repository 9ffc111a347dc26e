using System.Security.Cryptography;
using System.Text;

namespace TorlaNex.RocketBoy.Utilities
{
	/// <summary>
	/// AES for message payloads. The key is the SHA-256 of the first string and the IV the MD5 of
	/// the second, so any two strings from the handshake give a valid key and IV.
	/// </summary>
	public class Crypto
	{
		private readonly byte[] key;
		private readonly byte[] iv;

		public Crypto(string key, string iv)
		{
			this.key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
			this.iv = MD5.HashData(Encoding.UTF8.GetBytes(iv));
		}

		public byte[] Encrypt(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				return aes.EncryptCbc(data, iv);
			}
		}

		public byte[] Decrypt(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				return aes.DecryptCbc(data, iv);
			}
		}
	}
}
