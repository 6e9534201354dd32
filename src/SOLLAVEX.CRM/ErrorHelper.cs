using System;
using System.Text;

namespace SOLLAVEX.CRM
{
	public class ErrorHelper
	{
		/// <summary>
		/// The message of the error followed by those of its inner errors, outermost first, e.g.
		/// "Error starting: Logon failed".
		/// </summary>
		public static string GetErrorDescription(Exception exception)
		{
			StringBuilder description = new StringBuilder();
			for (Exception current = exception; current != null; current = current.InnerException)
			{
				if (description.Length > 0)
				{
					description.Append(": ");
				}
				description.Append(current.Message);
			}
			return description.ToString();
		}
	}
}
