/*
 * Resolves a Sage ACT! company into an ExtendedContact, either from a dialled number or from a
 * company ID plus a phone field name. getCriteriaColumns supplies the company phone columns,
 * lookup maps the first matching company, and getPhone chooses the number placed on the result.
 * The constructors set the mode: contactNumber is empty in ID mode and phoneType is empty in phone
 * mode, and getPhone branches on that.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Act.Framework;
using Act.Framework.Lookups;
using Act.Shared.Collections;
using Act.Framework.Companies;
using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
	/// <summary>
	/// Class used to retrieve information from Sage ACT! given a telephone number.
	/// </summary>
	public class CompanyLookupInfo : AbsLookupInfo
	{
		private string contactNumber;
		private string phoneType;

		/// <summary>
		/// Reads one company field through its descriptor; a null value becomes an empty string, so
		/// getAddressText and the Contact constructor receive strings.
		/// </summary>
		private string getFieldValue(ActFramework actFramework, Company company, string fieldName)
		{
			CompanyFieldDescriptor fld = actFramework.Companies.GetCompanyFieldDescriptor(fieldName, true);
			object fldValue = fld.GetValue(company);
			if (fldValue != null)
				return fldValue.ToString();
			else
				return "";
		}

		/// <summary>
		/// Every company number is typed Business, whichever field it comes from.
		/// </summary>
		private Phone getPhone(ActFramework actFramework, Company company)
		{
			// Do we have a phone number?
			if (string.IsNullOrEmpty(contactNumber))
			{
				// No, we need to find one...
				switch(phoneType)
				{
					case "FAX_PHONE":
						return new Phone(getFieldValue(actFramework, company, "TBL_COMPANY.FAX_PHONE"), PhoneTypes.Business);
					case "BUSINESS_PHONE":
						return new Phone(getFieldValue(actFramework, company, "TBL_COMPANY.BUSINESS_PHONE"), PhoneTypes.Business);
					case "TOLL-FREE_PHONE":
						return new Phone(getFieldValue(actFramework, company, "TBL_COMPANY.TOLL-FREE_PHONE"), PhoneTypes.Business);
				}
				// Reached for any phoneType not listed above, including an empty or null one.
				throw new ApplicationException(string.Format(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.InvalidCompanyPhoneType"), phoneType));
			}
			else
				// Yes, Sage ACT! just gave it to us.
				return new Phone(contactNumber, PhoneTypes.Business);
		}

		protected override List<CriteriaColumn> getCriteriaColumns(ActFramework actFramework)
		{
			List<CriteriaColumn> list = new List<CriteriaColumn>();
			list.Add(actFramework.Lookups.GetCriteriaColumn("TBL_COMPANY", "FAX_PHONE", true));
			list.Add(actFramework.Lookups.GetCriteriaColumn("TBL_COMPANY", "BUSINESS_PHONE", true));
			list.Add(actFramework.Lookups.GetCriteriaColumn("TBL_COMPANY", "TOLL-FREE_PHONE", true));
			return list;
		}

		protected override ExtendedContact lookup(ActFramework actFramework, List<Criteria> criteriaList)
		{
			// Only the first company found is used; with no match the method returns null.
			CompanyLookup lk = actFramework.Lookups.LookupCompaniesReplace(criteriaList.ToArray());
			CompanyList companies = lk.GetCompanies(null);
			if (companies.Count > 0)
			{
				Company company = companies[0];
				// Person fields stay empty because they are not read for a company.
				string firstName = string.Empty;
				string lastName = string.Empty;
				string companyName = getFieldValue(actFramework, company, "TBL_COMPANY.NAME");
				string jobTitle = string.Empty;
				string email = string.Empty;
				string address = getAddressText(
					getFieldValue(actFramework, company, "TBL_COMPANY.BUSINESS_LINE1"),
					getFieldValue(actFramework, company, "TBL_COMPANY.BUSINESS_LINE2"),
					getFieldValue(actFramework, company, "TBL_COMPANY.BUSINESS_LINE3"),
					getFieldValue(actFramework, company, "TBL_COMPANY.BUSINESS_CITY"),
					getFieldValue(actFramework, company, "TBL_COMPANY.BUSINESS_STATE"),
					getFieldValue(actFramework, company, "TBL_COMPANY.BUSINESS_POSTALCODE"),
					getFieldValue(actFramework, company, "TBL_COMPANY.BUSINESS_COUNTRYNAME")
				);
				// Tagging the result as ContactTypes.Company makes SageActSession open it with
				// ShowCompanyRecord and skip it when storing call history.
				return new ExtendedContact(
					new Contact(
						firstName,
						lastName,
						companyName,
						jobTitle,
						email,
						address,
						getPhone(actFramework, company),
						string.Empty
					), company.ID.ToString(), ContactTypes.Company
				);
			}
			else return null;
		}

		/// <summary>
		/// Constructor (by ID).
		/// </summary>
		public CompanyLookupInfo(string phoneType, string companyId) : base(companyId, true)
		{
			// An empty contactNumber sends getPhone into the phoneType switch; the ID goes to the
			// base with exact matching.
			contactNumber = string.Empty;
			this.phoneType = phoneType;
		}

		/// <summary>
		/// Constructor (by phone).
		/// </summary>
		public CompanyLookupInfo(string contactNumber, bool exactMatch) : base(exactMatch ? contactNumber : ContactNumberHelper.GetContactNumberComparablePart(contactNumber), exactMatch)
		{
			// The base gets the whole number when exactMatch is set, otherwise only its trailing
			// comparable part, e.g. "0123456789" with a compare length of 7 becomes "3456789"; the
			// full number is kept here for getPhone.
			this.contactNumber = contactNumber;
			phoneType = string.Empty;
		}
	}
}
