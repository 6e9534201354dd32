/*
 * Applies the configured compare length to phone numbers, giving the trailing digits used for
 * matching and flagging numbers no longer than it.
 */
using System;
using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
	class ContactNumberHelper
	{
		static ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");

		static int getMaxCompareLength()
		{
			// Read on every call, default 7, raised to at least 5.
			int maxCompareLength = Convert.ToInt32(configurationManager.GetValue("SageAct Plug-in", "MaxCompareLength", "7"));
			if (maxCompareLength < 5)
				maxCompareLength = 5;
			return maxCompareLength;
		}

		public static string GetContactNumberComparablePart(string contactNumber)
		{
			int maxCompareLength = getMaxCompareLength();
			if (contactNumber.Length <= maxCompareLength)
				return contactNumber;
			// Keeps the last maxCompareLength characters, e.g. 7 of "+441234567890" gives
			// "4567890".
			return contactNumber.Substring(contactNumber.Length - maxCompareLength);
		}

		public static bool IsShortNumber(string contactNumber)
		{
			int maxCompareLength = getMaxCompareLength();
			return contactNumber.Length <= maxCompareLength;
		}
	}
}
