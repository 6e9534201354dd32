/*
 * Turns exact, case-sensitive names into enum values with no failure path: unmatched text,
 * including null or empty, falls to a default.
 */
namespace SOLLAVEX.CRM
{
	public class EnumHelper
	{
		public static PhoneTypes GetPhoneType(string str)
		{
			switch (str)
			{
				case "Business":
					return PhoneTypes.Business;
				case "Mobile":
					return PhoneTypes.Mobile;
				case "Home":
					return PhoneTypes.Home;
				// Any other name, such as "Fax" or lowercase "business", yields Other.
				default:
					return PhoneTypes.Other;
			}
		}

		public static CallStates GetCallState(string str)
		{
			switch (str)
			{
				case "Answered":
					return CallStates.Answered;
				default:
					return CallStates.NotAnswered;
			}
		}

		public static CallTypes GetCallType(string str)
		{
			switch (str)
			{
				case "Inbound":
					return CallTypes.Inbound;
				default:
					return CallTypes.Outbound;
			}
		}
	}
}
