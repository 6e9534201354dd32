using System;
using System.Text;
using Act.Framework;
using Act.Framework.Contacts;
using Act.Framework.Histories;
using Act.Shared.Collections;
using SOLLAVEX.CRM;
using System.Runtime.Remoting.Channels;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Security;

namespace RALSALIX.CRM
{
	/// <summary>
	/// Wraps one ActFramework connection; every query throws a localized error unless Login has
	/// succeeded.
	/// </summary>
	internal class SageActSession
	{
		private ActFramework actFramework;
		private ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");

		private bool isActive = false;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SageActSession()
		{
			// One framework object serves the whole session and is reused across logout and login.
			actFramework = new Act.Framework.ActFramework();
		}

		/// <summary>
		/// Specify if the session is active.
		/// </summary>
		public bool IsActive
		{
			get { return isActive; }
		}

		/// <summary>
		/// Initiate a Sage session.
		/// </summary>
		/// <param name="isLocalLogin">Specify if it's a local login.</param>
		/// <param name="databaseServer">Database server name.</param>
		/// <param name="databaseName">Database name.</param>
		/// <param name="xmlPADFile">XML PAD file path.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		public void Login(bool isLocalLogin, string databaseServer, string databaseName, string xmlPADFile, string userName, string password)
		{
			// A local login opens the database through its PAD file; otherwise the server and
			// database names are used.
			if (isLocalLogin)
				actFramework.LogOn(xmlPADFile, userName, password);
			else
				actFramework.LogOn(userName, password, databaseServer, databaseName);
			// Set only after LogOn returns, so a failed login leaves the session inactive.
			isActive = true;
		}

		/// <summary>
		/// Close the Sage session.
		/// </summary>
		public void Logout()
		{
			// Calling Logout on an inactive session does nothing, so callers may call it freely.
			if (isActive)
			{
				actFramework.LogOff();
				isActive = false;
			}
		}

		/// <summary>
		/// Verify the connectivity with Sage ACT!.
		/// </summary>
		public void ConnectivityTest()
		{
			if (!isActive)
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.NotLoggedIn"));

			// A cheap read that throws if the database connection has been lost.
			actFramework.Contacts.GetFieldDescriptors();
		}

		/// <summary>
		/// Retrieve the information regarding a contact.
		/// </summary>
		/// <param name="contactNumber">Phone number.</param>
		/// <param name="exactMatch">Specify if we need an exact match, or not.</param>
		/// <returns>Contact information.</returns>
		public SOLLAVEX.CRM.Contact GetContactInformation(string contactNumber, bool exactMatch)
		{
			if (!isActive)
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.NotLoggedIn"));

			ContactFinder contactFinder = new ContactFinder(actFramework);
			ExtendedContact extendedContact = contactFinder.GetContactInformation(contactNumber, exactMatch);
			if (extendedContact != null)
				return extendedContact.Contact;
			else
				return null;
		}

		/// <summary>
		/// Retrieve the information regarding a contact or a company from its ID.
		/// </summary>
		/// <param name="phoneType">Type of phone.</param>
		/// <param name="contactId">Contact identifier.</param>
		/// <returns>Contact information.</returns>
		public SOLLAVEX.CRM.Contact GetContactInformationByContactId(string phoneType, string contactId)
		{
			if (!isActive)
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.NotLoggedIn"));

			ContactFinder contactFinder = new ContactFinder(actFramework);
			ExtendedContact extendedContact = contactFinder.GetContactInformationByContactId(phoneType, contactId);
			if (extendedContact != null)
				return extendedContact.Contact;
			else
				return null;
		}

		/// <summary>
		/// Retrieve the information regarding a contact or a company from the ID.
		/// </summary>
		/// <param name="phoneType">Type of phone.</param>
		/// <param name="companyId">Company identifier.</param>
		/// <returns>Contact information.</returns>
		public SOLLAVEX.CRM.Contact GetContactInformationByCompanyId(string phoneType, string companyId)
		{
			if (!isActive)
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.NotLoggedIn"));

			ContactFinder contactFinder = new ContactFinder(actFramework);
			ExtendedContact extendedContact = contactFinder.GetContactInformationByCompanyId(phoneType, companyId);
			if (extendedContact != null)
				return extendedContact.Contact;
			else
				return null;
		}

		/// <summary>
		/// Show a contact record.
		/// </summary>
		/// <param name="contact">Contact.</param>
		public void ShowContactRecord(SOLLAVEX.CRM.Contact contact)
		{
			if (!isActive)
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.NotLoggedIn"));

			// Find the contact ID.
			ContactFinder contactFinder = new ContactFinder(actFramework);
			// The record is found again by phone number, loosely, so the first person or company
			// sharing the number's trailing digits is the one opened.
			ExtendedContact extendedContact = contactFinder.GetContactInformation(contact.Phone.Number, false);
			if (extendedContact == null)
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.ContactNotFound"));

			// Check if Sage ACT! is running for us to connect to it.
			if (configurationManager.GetValue("SageAct Plug-in", "IsRemotePluginRunning", "False") != "True")
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.SageActIsNotRunning"));

			try
			{
				// Show a contact record in Sage ACT! via remoting.
				SageActServiceProvider sageActServiceProvider = Activator.GetObject(typeof(SageActServiceProvider), string.Format("{0}/SageActServiceProvider", configurationManager.GetValue("SageAct Plug-in", "ChannelUri", ""))) as SageActServiceProvider;
				// Companies and contacts open through different calls, so the stored type decides
				// which one is used.
				if (extendedContact.ContactType == ContactTypes.Company)
					sageActServiceProvider.ShowCompanyRecord(extendedContact.Id);
				else
					sageActServiceProvider.ShowContactRecord(extendedContact.Id);
			}
			catch (SocketException)
			{
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.SageActIsNotRunning"));
			}
			catch (RemotingException)
			{
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.SageActIsNotRunning"));
			}
		}

		/// <summary>
		/// Create a contact record.
		/// </summary>
		/// <param name="contact">Contact.</param>
		public void CreateContactRecord(SOLLAVEX.CRM.Contact contact)
		{
			if (!isActive)
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.NotLoggedIn"));

			Act.Framework.Contacts.Contact newContact = actFramework.Contacts.CreateContact();
			// The new contact is saved once before any field is set, then saved again with the
			// values at the end.
			newContact.Update();
			// The first and last names are joined with a space into the full name, e.g. "Ann" and
			// "Lee" become "Ann Lee".
			newContact.FullName = contact.FirstName + " " + contact.LastName;
			setFieldValue(actFramework, newContact, "TBL_CONTACT.COMPANYNAME", contact.Company);
			setFieldValue(actFramework, newContact, "TBL_CONTACT.JOBTITLE", contact.JobTitle);
			setFieldValue(actFramework, newContact, "TBL_CONTACT.BUSINESS_EMAIL", contact.Email);
			// The whole address text goes into the first address line only.
			setFieldValue(actFramework, newContact, "TBL_CONTACT.BUSINESS_LINE1", contact.Address);
			// Phone types without a column of their own are stored as the alternate phone.
			switch (contact.Phone.Type)
			{
				case PhoneTypes.Business:
					setFieldValue(actFramework, newContact, "TBL_CONTACT.BUSINESS_PHONE", contact.Phone.Number);
					break;
				case PhoneTypes.Home:
					setFieldValue(actFramework, newContact, "TBL_CONTACT.HOME_PHONE", contact.Phone.Number);
					break;
				case PhoneTypes.Mobile:
					setFieldValue(actFramework, newContact, "TBL_CONTACT.MOBILE_PHONE", contact.Phone.Number);
					break;
				default:
					setFieldValue(actFramework, newContact, "TBL_CONTACT.ALTERNATE_PHONE", contact.Phone.Number);
					break;
			}
			newContact.Update();
		}

		private void setFieldValue(ActFramework actFramework, Act.Framework.Contacts.Contact contact, string fieldName, object fieldValue)
		{
			ContactFieldDescriptor fld = actFramework.Contacts.GetContactFieldDescriptor(fieldName, true);
			fld.SetValue(contact, fieldValue);
		}

		/// <summary>
		/// Store call information.
		/// </summary>
		/// <param name="callInformation">Call information.</param>
		public void StoreCallInformation(CallInformation callInformation)
		{
			if (!isActive)
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.NotLoggedIn"));

			// Find the contact ID.
			ContactFinder contactFinder = new ContactFinder(actFramework);
			// The caller is matched again by phone number, loosely, so history goes to the first
			// record sharing the trailing digits.
			ExtendedContact extendedContact = contactFinder.GetContactInformation(callInformation.Contact.Phone.Number, false);
			if (extendedContact == null)
				throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.ContactNotFound"));

			// History is written only for people; a company match is logged and skipped without
			// error.
			if (extendedContact.ContactType == ContactTypes.Contact)
			{
				ContactList contactList = actFramework.Contacts.GetContactsByID(null, new Guid(extendedContact.Id));
				if (contactList.Count == 0)
					throw new ApplicationException(LocalizedResourceManager.GetString("SageAct Plugin", "SageActSession.Error.ContactNotFound"));

				// Create a call (outbound or inbound) history.
				actFramework.Histories.CreateHistory(
					contactList[0],
					Guid.Empty,
					new HistoryType(callInformation.CallType == CallTypes.Outbound ? SystemHistoryType.OutboundPhoneCall : SystemHistoryType.InboundPhoneCall),
					false,
					callInformation.Start,
					callInformation.End,
					string.Empty,
					string.Empty);
			}
			else
				LogHelper.Log("SageAct.log", "Call history for company can't be inserted (only contacts), ignoring insertion...");
		}
	}
}
