// Stand-in for the licence loader and the licence server behind it (outside code and a server
// that can't be had). The stand-in server refuses every activation, so no licence is ever
// activated and Load never finds one: the 30-day trial stays in force.
using System;

namespace SOLLAVEX.CRM
{
	public class LicenseLoader
	{
		private string productName;

		/// <param name="productName"> The product whose licence is loaded, e.g. "CRMACT". </param>
		public LicenseLoader(string productName)
		{
			this.productName = productName;
		}

		/// <summary>
		/// True when an activated licence of the product is found; never, with this stand-in.
		/// </summary>
		public bool Load()
		{
			return false;
		}

		/// <summary>
		/// Sends the activation to the licence server, which refuses it: throws with its answer.
		/// </summary>
		public void Activate(string licenseKey, string company, string contactName, string email, string telephone, string countryCode, string resellerName)
		{
			throw new ApplicationException("The licence server refused the activation of " + productName + " with key " + licenseKey + ".");
		}
	}
}
