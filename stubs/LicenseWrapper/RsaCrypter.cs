// Stand-in for the licence wrapper's RsaCrypter (outside code that can't be had): real RSA
// encryption with a key pair kept in the user's key store, so what one run encrypts, another
// run decrypts.
using System;
using System.Security.Cryptography;
using System.Text;

namespace _3CXLicenseWrapper
{
	public class RsaCrypter
	{
		private const string keyContainerName = "CRM Integration";

		private RSACryptoServiceProvider createProvider()
		{
			CspParameters parameters = new CspParameters();
			parameters.KeyContainerName = keyContainerName;
			RSACryptoServiceProvider provider = new RSACryptoServiceProvider(2048, parameters);
			provider.PersistKeyInCsp = true;
			return provider;
		}

		/// <summary>
		/// The text encrypted with the user's key, as Base64.
		/// </summary>
		public string Encrypt(string text)
		{
			using (RSACryptoServiceProvider provider = createProvider())
			{
				return Convert.ToBase64String(provider.Encrypt(Encoding.UTF8.GetBytes(text), true));
			}
		}

		/// <summary>
		/// The text that Encrypt turned into cryptedText; throws when it can't be decrypted.
		/// </summary>
		public string Decrypt(string cryptedText)
		{
			using (RSACryptoServiceProvider provider = createProvider())
			{
				return Encoding.UTF8.GetString(provider.Decrypt(Convert.FromBase64String(cryptedText), true));
			}
		}
	}
}
