/*
 * Appends timestamped lines to a named file in a per-user application-data Logs folder, creating
 * the folder when absent; a static lock serializes writers within the process and any I/O error is
 * swallowed, so Log never throws.
 */
using System;
using System.IO;

namespace SOLLAVEX.CRM
{

	public class LogHelper
	{

		private static Object lockObj = new Object();

		public static void Log(string fileName, string text)
		{
			lock (lockObj)
			{
				try
				{
					string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Northwind CRM Integration\\Logs");
					if (!Directory.Exists(path))
					{
						Directory.CreateDirectory(path);
					}
					File.AppendAllText(Path.Combine(path, fileName), DateTime.Now.ToString() + " - " + text + Environment.NewLine);
				}
				catch (Exception)
				{
				}
			}
		}

	}
}
