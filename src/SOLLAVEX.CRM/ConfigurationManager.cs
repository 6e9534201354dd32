using System;
using System.Collections.Generic;
using System.IO;
using _3CXLicenseWrapper;

namespace SOLLAVEX.CRM
{
	/// <summary>
	/// Settings kept in an INI file of the user's application data folder, beside LogHelper's logs.
	/// Every read goes to the file, so a value written by another process is seen at once.
	/// </summary>
	public class ConfigurationManager
	{
		private static Object lockObj = new Object();

		private string filePath;
		private RsaCrypter rsaCrypter = new RsaCrypter();

		/// <param name="fileName"> The INI file's name, e.g. "3CX CRM Integration.ini". </param>
		public ConfigurationManager(string fileName)
		{
			filePath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Northwind CRM Integration"), fileName);
		}

		/// <value>
		///		The full path of the settings file.
		/// </value>
		public string FilePath
		{
			get => filePath;
		}

		/// <summary>
		/// The value of key in section, or defaultValue when the file, the section or the key is
		/// missing.
		/// </summary>
		public string GetValue(string section, string key, string defaultValue)
		{
			lock (lockObj)
			{
				string value = ReadValue(filePath, section, key);
				return value ?? defaultValue;
			}
		}

		/// <summary>
		/// Writes key in section, adding the section or the key when missing.
		/// </summary>
		public void SetValue(string section, string key, string value)
		{
			lock (lockObj)
			{
				List<string> lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath)) : new List<string>();
				string currentSection = null;
				int insertAt = -1;
				for (int i = 0; i < lines.Count; i++)
				{
					string line = lines[i].Trim();
					if (line.StartsWith("[") && line.EndsWith("]"))
					{
						currentSection = line.Substring(1, line.Length - 2);
						continue;
					}
					if (currentSection == section)
					{
						if (line.Length > 0)
						{
							insertAt = i + 1;
						}
						int equals = line.IndexOf('=');
						if (equals > 0 && line.Substring(0, equals).Trim() == key)
						{
							lines[i] = key + "=" + value;
							writeLines(lines);
							return;
						}
					}
				}
				if (insertAt < 0)
				{
					lines.Add("[" + section + "]");
					insertAt = lines.Count;
				}
				lines.Insert(insertAt, key + "=" + value);
				writeLines(lines);
			}
		}

		/// <summary>
		/// Reads a value written by SetCryptedValue; defaultValue when it is missing or empty.
		/// </summary>
		public string GetCryptedValue(string section, string key, string defaultValue)
		{
			string crypted = GetValue(section, key, string.Empty);
			if (string.IsNullOrEmpty(crypted))
			{
				return defaultValue;
			}
			return rsaCrypter.Decrypt(crypted);
		}

		/// <summary>
		/// Writes value encrypted, so the file never holds it in plain text.
		/// </summary>
		public void SetCryptedValue(string section, string key, string value)
		{
			SetValue(section, key, string.IsNullOrEmpty(value) ? string.Empty : rsaCrypter.Encrypt(value));
		}

		private void writeLines(List<string> lines)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(filePath));
			File.WriteAllLines(filePath, lines.ToArray());
		}

		/// <summary>
		/// The value of key in section of the INI file at path, or null. Lines before the first
		/// section header belong to the section "".
		/// </summary>
		internal static string ReadValue(string path, string section, string key)
		{
			if (!File.Exists(path))
			{
				return null;
			}
			string currentSection = string.Empty;
			foreach (string rawLine in File.ReadAllLines(path))
			{
				string line = rawLine.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					currentSection = line.Substring(1, line.Length - 2);
				}
				else if (currentSection == section)
				{
					int equals = rawLine.IndexOf('=');
					if (equals > 0 && rawLine.Substring(0, equals).Trim() == key)
					{
						return rawLine.Substring(equals + 1);
					}
				}
			}
			return null;
		}
	}
}
