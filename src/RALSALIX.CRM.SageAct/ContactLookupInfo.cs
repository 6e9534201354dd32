/*
 * Resolves a Sage ACT! contact into an ExtendedContact, either from a dialled number or from a
 * contact ID plus the name of the phone field to report. getCriteriaColumns supplies six contact
 * phone columns, lookup maps the first matching contact, and getPhone decides which number and
 * phone type go on the result. The constructors set the mode through two fields: contactNumber is
 * empty in ID mode and phoneType is empty in phone mode. In phone mode the phone type is not known
 * from the query, so getPhone infers it by comparing the dialled number with the contact's stored
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Act.Framework;
using Act.Framework.Lookups;
using Act.Shared.Collections;
using Act.Framework.Contacts;
using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
	/// <summary>
	/// Class used to retrieve information from Sage ACT! given a telephone number.
	/// </summary>
	public class ContactLookupInfo : AbsLookupInfo
	{
		private string contactNumber;
		private string phoneType;

		/// <summary>
		/// Reads one contact field through its descriptor and turns a null value into an empty
		/// string.
		/// </summary>
		private string getFieldValue(ActFramework actFramework, Act.Framework.Contacts.Contact contact, string fieldName)
		{
			ContactFieldDescriptor fld = actFramework.Contacts.GetContactFieldDescriptor(fieldName, true);
			object fldValue = fld.GetValue(contact);
			if (fldValue != null)
				return fldValue.ToString();
			else
				return "";
		}

		/// <summary>
		/// In ID mode the field named by phoneType supplies the number; in phone mode the dialled
		/// number is returned with an inferred type.
		/// </summary>
		private Phone getPhone(ActFramework actFramework, Act.Framework.Contacts.Contact contact)
		{
			// Do we have a phone number?
			if (string.IsNullOrEmpty(contactNumber))
			{
				// No, we need to find one...
				switch(phoneType)
				{
					// Pager maps to Mobile, fax to Business and alternate to Other, so several
					// fields share a phone type.
					case "MOBILE_PHONE":
						return new Phone(getFieldValue(actFramework, contact, "TBL_CONTACT.MOBILE_PHONE"), PhoneTypes.Mobile);
					case "ALTERNATE_PHONE":
						return new Phone(getFieldValue(actFramework, contact, "TBL_CONTACT.ALTERNATE_PHONE"), PhoneTypes.Other);
					case "HOME_PHONE":
						return new Phone(getFieldValue(actFramework, contact, "TBL_CONTACT.HOME_PHONE"), PhoneTypes.Home);
					case "FAX_PHONE":
						return new Phone(getFieldValue(actFramework, contact, "TBL_CONTACT.FAX_PHONE"), PhoneTypes.Business);
					case "PAGER_PHONE":
						return new Phone(getFieldValue(actFramework, contact, "TBL_CONTACT.PAGER_PHONE"), PhoneTypes.Mobile);
					case "BUSINESS_PHONE":
						return new Phone(getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_PHONE"), PhoneTypes.Business);
				}
				// Reached for any phoneType not listed above, including an empty or null one.
				throw new ApplicationException(string.Format(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.InvalidContactPhoneType"), phoneType));
			}
			else
			{
				// Sage ACT! gave us the contact number: we need to guess the phone type.
				string comparablePart = ContactNumberHelper.GetContactNumberComparablePart(contactNumber);
				// The comparable part and the short-number flag use the same configured compare
				// length as the constructor, so the comparison matches how the lookup was keyed.
				bool shortNumberLookup = ContactNumberHelper.IsShortNumber(contactNumber);
				// Fields are tested in priority order: mobile and pager first, then fax and
				// business, then home; a number stored in both the mobile and business fields is
				// reported as Mobile. A number matching only the alternate field, or none, becomes
				// Other.
				if (telephoneMatches(shortNumberLookup, comparablePart, getFieldValue(actFramework, contact, "TBL_CONTACT.MOBILE_PHONE")) ||
					telephoneMatches(shortNumberLookup, comparablePart, getFieldValue(actFramework, contact, "TBL_CONTACT.PAGER_PHONE")))
					return new Phone(contactNumber, PhoneTypes.Mobile);
				else
					if (telephoneMatches(shortNumberLookup, comparablePart, getFieldValue(actFramework, contact, "TBL_CONTACT.FAX_PHONE")) ||
						telephoneMatches(shortNumberLookup, comparablePart, getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_PHONE")))
						return new Phone(contactNumber, PhoneTypes.Business);
					else
						if (telephoneMatches(shortNumberLookup, comparablePart, getFieldValue(actFramework, contact, "TBL_CONTACT.HOME_PHONE")))
							return new Phone(contactNumber, PhoneTypes.Home);
						else
							return new Phone(contactNumber, PhoneTypes.Other);
			}
		}

		protected override List<CriteriaColumn> getCriteriaColumns(ActFramework actFramework)
		{
			List<CriteriaColumn> list = new List<CriteriaColumn>();
			// Six contact phone columns are listed, in this order, as the lookup columns for
			// contacts.
			list.Add(actFramework.Lookups.GetCriteriaColumn("TBL_CONTACT", "MOBILE_PHONE", true));
			list.Add(actFramework.Lookups.GetCriteriaColumn("TBL_CONTACT", "ALTERNATE_PHONE", true));
			list.Add(actFramework.Lookups.GetCriteriaColumn("TBL_CONTACT", "HOME_PHONE", true));
			list.Add(actFramework.Lookups.GetCriteriaColumn("TBL_CONTACT", "FAX_PHONE", true));
			list.Add(actFramework.Lookups.GetCriteriaColumn("TBL_CONTACT", "PAGER_PHONE", true));
			list.Add(actFramework.Lookups.GetCriteriaColumn("TBL_CONTACT", "BUSINESS_PHONE", true));
			return list;
		}

		protected override ExtendedContact lookup(ActFramework actFramework, List<Criteria> criteriaList)
		{
			// Only the first contact returned is mapped; an empty result makes the method return
			// null.
			ContactLookup lk = actFramework.Lookups.LookupContactsReplace(criteriaList.ToArray(), true, true);
			ContactList contacts = lk.GetContacts(null);
			if (contacts.Count > 0)
			{
				Act.Framework.Contacts.Contact contact = contacts[0];
				string firstName = getFieldValue(actFramework, contact, "TBL_CONTACT.FIRSTNAME");
				string lastName = getFieldValue(actFramework, contact, "TBL_CONTACT.LASTNAME");
				string companyName = getFieldValue(actFramework, contact, "TBL_CONTACT.COMPANYNAME");
				string jobTitle = getFieldValue(actFramework, contact, "TBL_CONTACT.JOBTITLE");
				// Email and address come from the business fields only.
				string email = getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_EMAIL");
				string address = getAddressText(
					getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_LINE1"),
					getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_LINE2"),
					getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_LINE3"),
					getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_CITY"),
					getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_STATE"),
					getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_POSTALCODE"),
					getFieldValue(actFramework, contact, "TBL_CONTACT.BUSINESS_COUNTRYNAME")
				);
				// Tagging the result as ContactTypes.Contact lets SageActSession store call
				// history for it and open it with ShowContactRecord.
				return new ExtendedContact(
					new SOLLAVEX.CRM.Contact(
						firstName,
						lastName,
						companyName,
						jobTitle,
						email,
						address,
						getPhone(actFramework, contact),
						string.Empty
					), contact.ID.ToString(), ContactTypes.Contact
				);
			}
			else
				return null;
		}

		/// <summary>
		/// Constructor (by ID).
		/// </summary>
		public ContactLookupInfo(string phoneType, string contactId) : base(contactId, true)
		{
			// An empty contactNumber makes getPhone use the phoneType switch; the ID goes to the
			// base with exact matching.
			contactNumber = string.Empty;
			this.phoneType = phoneType;
		}

		/// <summary>
		/// Constructor (by phone).
		/// </summary>
		public ContactLookupInfo(string contactNumber, bool exactMatch) : base(exactMatch ? contactNumber : ContactNumberHelper.GetContactNumberComparablePart(contactNumber), exactMatch)
		{
			// The full dialled number is kept so getPhone can return it unchanged while inferring
			// its type.
			this.contactNumber = contactNumber;
			phoneType = string.Empty;
		}
	}
}
