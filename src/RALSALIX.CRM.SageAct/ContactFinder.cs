using System;
using Act.Framework;
using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
	/// <summary>
	/// Finds a caller in the Sage ACT! contacts and companies, in the configured lookup order.
	/// </summary>
	internal class ContactFinder
	{
		private ActFramework actFramework;
		private ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");

		/// <summary>
		/// Constructor.
		/// </summary>
		public ContactFinder(ActFramework actFramework)
		{
			this.actFramework = actFramework;
		}

		/// <summary>
		/// Searches contacts and companies at positions 0, then 1 of LookupContactsOrder and
		/// LookupCompaniesOrder; -1 is not searched, and the first record found wins.
		/// </summary>
		public ExtendedContact GetContactInformation(string contactNumber, bool exactMatch)
		{
			int lookupContactsOrder = Convert.ToInt32(configurationManager.GetValue("SageAct Plug-in", "LookupContactsOrder", "0"));
			int lookupCompaniesOrder = Convert.ToInt32(configurationManager.GetValue("SageAct Plug-in", "LookupCompaniesOrder", "1"));
			for (int i = 0; i < 2; i++)
			{
				ExtendedContact extendedContact = null;
				if (lookupContactsOrder == i)
					extendedContact = new ContactLookupInfo(contactNumber, exactMatch).Lookup(actFramework);
				else if (lookupCompaniesOrder == i)
					extendedContact = new CompanyLookupInfo(contactNumber, exactMatch).Lookup(actFramework);
				if (extendedContact != null)
					return extendedContact;
			}
			return null;
		}

		/// <summary>
		/// The contact with that ID, with the phone named by phoneType (e.g. "MOBILE_PHONE").
		/// </summary>
		public ExtendedContact GetContactInformationByContactId(string phoneType, string contactId)
		{
			return new ContactLookupInfo(phoneType, contactId).LookupById(actFramework, actFramework.Lookups.GetCriteriaColumn("TBL_CONTACT", "ID", true));
		}

		/// <summary>
		/// The company with that ID, with the phone named by phoneType (e.g. "BUSINESS_PHONE").
		/// </summary>
		public ExtendedContact GetContactInformationByCompanyId(string phoneType, string companyId)
		{
			return new CompanyLookupInfo(phoneType, companyId).LookupById(actFramework, actFramework.Lookups.GetCriteriaColumn("TBL_COMPANY", "ID", true));
		}
	}
}
