using System;
using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
	/// <summary>
	/// Type of contact.
	/// </summary>
	public enum ContactTypes
	{
		/// <summary>
		/// A true-blue contact.
		/// </summary>
		Contact,

		/// <summary>
		/// A company, actually listed as a company contact.
		/// </summary>
		Company,

		/// <summary>
		/// A SugarCRM lead.
		/// </summary>
		Lead,

		/// <summary>
		/// A SugarCRM account.
		/// </summary>
		Account
	}

	/// <summary>
	/// Extends contact, so we can store Sage ACT! underlying identifier and know if it's a contact or nor.
	/// </summary>
	public class ExtendedContact
	{
		/// <summary>
		/// The Sage ACT! ID and type are kept with the contact so it can be reopened as a person or
		/// a company record.
		/// </summary>
		private Contact contact;
		/// <summary>
		/// Holds the record ID as text; for contacts it is parsed back into a Guid when call
		/// history is written.
		/// </summary>
		private string id;
		private ContactTypes contactType;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ExtendedContact(Contact contact, string id, ContactTypes contactType)
		{
			this.contact = contact;
			this.id = id;
			this.contactType = contactType;
		}

		/// <summary>
		/// Contact.
		/// </summary>
		public Contact Contact
		{
			get { return contact; }
		}

		/// <summary>
		/// Object Sage identifier.
		/// </summary>
		public string Id
		{
			get { return id; }
		}
		/// <summary>
		/// Contact type.
		/// </summary>
		public ContactTypes ContactType
		{
			get { return contactType; }
		}
	}
}
