using System;
using System.IO;

namespace SOLLAVEX.CRM
{
	/// <summary>
	/// The texts shown to the user, read from the language file Language.ini in the install
	/// folder.
	/// </summary>
	public class LocalizedResourceManager
	{
		/// <summary>
		/// The install folder holding Language.ini; when not set, the running program's folder.
		/// </summary>
		public static string StartupPath;

		/// <summary>
		/// A text asked without a section.
		/// </summary>
		public static string GetString(string key)
		{
			return GetString(string.Empty, key);
		}

		/// <summary>
		/// The text of key in section; the key itself when the language file lacks it.
		/// </summary>
		public static string GetString(string section, string key)
		{
			string folder = string.IsNullOrEmpty(StartupPath) ? AppDomain.CurrentDomain.BaseDirectory : StartupPath;
			string text = ConfigurationManager.ReadValue(Path.Combine(folder, "Language.ini"), section, key);
			return text ?? key;
		}
	}
}
