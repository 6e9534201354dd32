// Stand-in for the Sage ACT! SDK (a host program's SDK that can't be had): contacts and companies
// of the plain database file of Database.cs, their managers, field descriptors and lists.
using System;
using System.Collections.Generic;
using Act.Framework;

namespace Act.Framework.Contacts
{
	public class Contact
	{
		internal Record Record;

		internal Contact(Record record)
		{
			Record = record;
		}

		public Guid ID
		{
			get { return Record.ID; }
		}

		/// <summary>
		/// First and last name; a new full name is split at its last space.
		/// </summary>
		public string FullName
		{
			get { return (Record["FIRSTNAME"] + " " + Record["LASTNAME"]).Trim(); }
			set
			{
				int space = value.Trim().LastIndexOf(' ');
				Record["FIRSTNAME"] = space < 0 ? string.Empty : value.Trim().Substring(0, space);
				Record["LASTNAME"] = value.Trim().Substring(space + 1);
			}
		}

		public void Update()
		{
			Record.Update();
		}
	}

	public class ContactList : List<Contact>
	{
		internal ContactList(IEnumerable<Contact> contacts) : base(contacts)
		{
		}
	}

	/// <summary>
	/// A field of TBL_CONTACT, e.g. "TBL_CONTACT.MOBILE_PHONE".
	/// </summary>
	public class ContactFieldDescriptor
	{
		private string column;

		internal ContactFieldDescriptor(string name)
		{
			column = name.Substring(name.IndexOf('.') + 1);
		}

		public object GetValue(Contact contact)
		{
			return contact.Record[column];
		}

		public void SetValue(Contact contact, object value)
		{
			contact.Record[column] = Convert.ToString(value);
		}
	}

	public class ContactManager
	{
		private ActFramework framework;

		internal ContactManager(ActFramework framework)
		{
			this.framework = framework;
		}

		public ContactFieldDescriptor GetContactFieldDescriptor(string name, bool useRealName)
		{
			return new ContactFieldDescriptor(name);
		}

		/// <summary>
		/// The columns of the contacts, read from the database.
		/// </summary>
		public ContactFieldDescriptor[] GetFieldDescriptors()
		{
			HashSet<string> columns = new HashSet<string>();
			foreach (Record record in framework.Database.Read("Contact"))
				columns.UnionWith(record.Fields.Keys);
			return new List<string>(columns).ConvertAll(c => new ContactFieldDescriptor("TBL_CONTACT." + c)).ToArray();
		}

		public ContactList GetContactsByID(Act.Shared.Collections.SortCriteria[] sortCriteria, params Guid[] ids)
		{
			List<Guid> wanted = new List<Guid>(ids);
			return new ContactList(framework.Database.Read("Contact").FindAll(r => wanted.Contains(r.ID)).ConvertAll(r => new Contact(r)));
		}

		/// <summary>
		/// A new contact, written to the database by its first Update.
		/// </summary>
		public Contact CreateContact()
		{
			return new Contact(framework.Database.Create("Contact"));
		}
	}
}

namespace Act.Framework.Companies
{
	public class Company
	{
		internal Record Record;

		internal Company(Record record)
		{
			Record = record;
		}

		public Guid ID
		{
			get { return Record.ID; }
		}

		public string Name
		{
			get { return Record["NAME"]; }
		}
	}

	public class CompanyList : List<Company>
	{
		internal CompanyList(IEnumerable<Company> companies) : base(companies)
		{
		}
	}

	/// <summary>
	/// A field of TBL_COMPANY, e.g. "TBL_COMPANY.NAME".
	/// </summary>
	public class CompanyFieldDescriptor
	{
		private string column;

		internal CompanyFieldDescriptor(string name)
		{
			column = name.Substring(name.IndexOf('.') + 1);
		}

		public object GetValue(Company company)
		{
			return company.Record[column];
		}
	}

	public class CompanyManager
	{
		private ActFramework framework;

		internal CompanyManager(ActFramework framework)
		{
			this.framework = framework;
		}

		public CompanyFieldDescriptor GetCompanyFieldDescriptor(string name, bool useRealName)
		{
			return new CompanyFieldDescriptor(name);
		}

		public CompanyList GetCompaniesByID(Act.Shared.Collections.SortCriteria[] sortCriteria, params Guid[] ids)
		{
			List<Guid> wanted = new List<Guid>(ids);
			return new CompanyList(framework.Database.Read("Company").FindAll(r => wanted.Contains(r.ID)).ConvertAll(r => new Company(r)));
		}
	}
}
