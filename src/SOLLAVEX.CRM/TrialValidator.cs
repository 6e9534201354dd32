/*
 * Tracks a trial period in the current user's registry: the first IsExpired call stores an
 * encrypted expiry timestamp as the default value of a key built from the product id, and later
 * calls decrypt it and compare it with the local clock. GetTrialExpiration reads the same value
 * for display, and both expect one 14-digit format.
 */
using System;
using Microsoft.Win32;
using _3CXLicenseWrapper;


namespace SOLLAVEX.CRM
{
	public class TrialValidator
	{

		private RsaCrypter rsaCrypter;
		private string productId;
		private int trialDays;
		private string trialKeyPath;

		public TrialValidator(string productId, int trialDays)
		{
			this.rsaCrypter = new RsaCrypter();
			this.productId = productId;
			this.trialDays = trialDays;
			trialKeyPath = @"Software\Classes\CLSID\" + productId;
		}

		/// <summary>
		/// A failed read, a missing value, plaintext of the wrong length or unparseable digits all
		/// count as expired; only a failure while creating the key counts as not expired.
		/// </summary>
		public bool IsExpired()
		{
			try
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(this.trialKeyPath);
				if (registryKey == null)
				{
					// registry key does not exist, create trial key
					try
					{
						// Expiry is local now plus trialDays, written as 14 digits: four for the
						// year, then two each for month, day, hour, minute and second.
						DateTime trial = DateTime.Now.AddDays(trialDays);
						string trialString = trial.ToString("yyyyMMddHHmmss");
						registryKey = Registry.CurrentUser.CreateSubKey(this.trialKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
						registryKey.SetValue(null /* default value */, rsaCrypter.Encrypt(trialString), RegistryValueKind.String);
						return false;
					}
					catch (Exception)
					{
						return false;
					}
				}
				else
				{
					object valueObject = registryKey.GetValue(null /* default value */);
					if (valueObject == null)
					{
						return true;
					}
					string cryptedString = valueObject.ToString();
					string decryptedString = rsaCrypter.Decrypt(cryptedString);
					if (decryptedString.Length != 14)
					{
						return true;
					}
					// Fixed slices follow the 14-digit layout; non-digit or out-of-range parts
					// throw into the outer catch, which returns true.
					DateTime trialDateTime = new DateTime(
											Convert.ToInt32(decryptedString.Substring(0, 4)),
											Convert.ToInt32(decryptedString.Substring(4, 2)),
											Convert.ToInt32(decryptedString.Substring(6, 2)),
											Convert.ToInt32(decryptedString.Substring(8, 2)),
										 	Convert.ToInt32(decryptedString.Substring(10, 2)),
											Convert.ToInt32(decryptedString.Substring(12, 2)));
					// An expiry exactly equal to now is not yet expired.
					return (trialDateTime < DateTime.Now);
				}
			}
			catch (Exception)
			{
				return true;
			}
		}

		/// <summary>
		/// Returns yyyy-MM-dd HH:mm:ss, or empty when the key, the value or a 14-character
		/// plaintext is missing or a read fails; it never creates the key.
		/// </summary>
		public string GetTrialExpiration()
		{
			try
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(this.trialKeyPath);
				if (registryKey != null)
				{
					object valueObject = registryKey.GetValue(null /* default value */);
					if (valueObject != null)
					{
						string cryptedString = valueObject.ToString();
						string decryptedString = rsaCrypter.Decrypt(cryptedString);
						if (decryptedString.Length == 14)
						{
							DateTime trialDateTime = new DateTime(
								Convert.ToInt32(decryptedString.Substring(0, 4)),
								Convert.ToInt32(decryptedString.Substring(4, 2)),
								Convert.ToInt32(decryptedString.Substring(6, 2)),
								Convert.ToInt32(decryptedString.Substring(8, 2)),
								Convert.ToInt32(decryptedString.Substring(10, 2)),
								Convert.ToInt32(decryptedString.Substring(12, 2)));
							return trialDateTime.ToString("yyyy-MM-dd HH:mm:ss");
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return String.Empty;
		}

	}
}
