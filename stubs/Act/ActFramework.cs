// Stand-in for the Sage ACT! SDK (a host program's SDK that can't be had): logon, the managers,
// lookups and histories over the plain database file of Database.cs.
using System;
using System.Collections.Generic;
using System.IO;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.Histories;
using Act.Framework.Lookups;

namespace Act.Framework
{
	public class ActFramework
	{
		private Database database;

		/// <summary>
		/// Logs on to the database that the PAD file names (a line "Database=FILE", relative to
		/// the PAD file's folder).
		/// </summary>
		public void LogOn(string xmlPADFile, string userName, string password)
		{
			string databaseFile = null;
			foreach (string line in File.ReadAllLines(xmlPADFile))
				if (line.StartsWith("Database="))
					databaseFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(xmlPADFile)), line.Substring(9).Trim());
			if (databaseFile == null)
				throw new ApplicationException("The PAD file " + xmlPADFile + " names no database.");
			logOn(new Database(databaseFile), userName, password);
		}

		/// <summary>
		/// Logs on to the database NAME.adb of the folder ACT_DATABASES (the current folder when
		/// unset) whose Database record names this server.
		/// </summary>
		public void LogOn(string userName, string password, string databaseServer, string databaseName)
		{
			string folder = Environment.GetEnvironmentVariable("ACT_DATABASES") ?? ".";
			Database candidate = new Database(Path.Combine(folder, databaseName + ".adb"));
			foreach (Record record in candidate.Read("Database"))
				if (string.Equals(record["SERVER"], databaseServer, StringComparison.OrdinalIgnoreCase))
				{
					logOn(candidate, userName, password);
					return;
				}
			throw new ApplicationException("The server " + databaseServer + " has no database " + databaseName + ".");
		}

		private void logOn(Database candidate, string userName, string password)
		{
			foreach (Record user in candidate.Read("User"))
				if (user["NAME"] == userName && (user["PASSWORD"] ?? "") == (password ?? ""))
				{
					database = candidate;
					return;
				}
			throw new ApplicationException("Invalid user name or password.");
		}

		public void LogOff()
		{
			database = null;
		}

		internal Database Database
		{
			get
			{
				if (database == null)
					throw new ApplicationException("Not logged on.");
				return database;
			}
		}

		public ContactManager Contacts
		{
			get { return new ContactManager(this); }
		}

		public CompanyManager Companies
		{
			get { return new CompanyManager(this); }
		}

		public LookupManager Lookups
		{
			get { return new LookupManager(this); }
		}

		public HistoryManager Histories
		{
			get { return new HistoryManager(this); }
		}
	}
}

namespace Act.Framework.Lookups
{
	public enum LogicalOperator
	{
		And,
		Or
	}

	public enum OperatorEnum
	{
		EqualTo,
		EndsWith
	}

	/// <summary>
	/// A column of a table, e.g. TBL_CONTACT.MOBILE_PHONE.
	/// </summary>
	public class CriteriaColumn
	{
		internal string Table;
		internal string Column;
	}

	/// <summary>
	/// One condition of a lookup, joined to the ones before it by its logical operator.
	/// </summary>
	public class Criteria
	{
		private LogicalOperator logicalOperator;
		private CriteriaColumn column;
		private OperatorEnum op;
		private string value;

		public Criteria(LogicalOperator logicalOperator, CriteriaColumn column, OperatorEnum op, object value)
		{
			this.logicalOperator = logicalOperator;
			this.column = column;
			this.op = op;
			this.value = Convert.ToString(value);
		}

		internal static bool Match(Criteria[] criteria, Record record)
		{
			bool result = false;
			for (int i = 0; i < criteria.Length; i++)
			{
				string stored = record[criteria[i].column.Column] ?? "";
				bool matches = criteria[i].op == OperatorEnum.EqualTo ? stored == criteria[i].value : criteria[i].value.Length > 0 && stored.EndsWith(criteria[i].value);
				result = i == 0 ? matches : (criteria[i].logicalOperator == LogicalOperator.Or ? result || matches : result && matches);
			}
			return result;
		}
	}

	public class LookupManager
	{
		private ActFramework framework;

		internal LookupManager(ActFramework framework)
		{
			this.framework = framework;
		}

		public CriteriaColumn GetCriteriaColumn(string table, string column, bool useDisplayName)
		{
			CriteriaColumn criteriaColumn = new CriteriaColumn();
			criteriaColumn.Table = table;
			criteriaColumn.Column = column;
			return criteriaColumn;
		}

		public ContactLookup LookupContactsReplace(Criteria[] criteria, bool includePrivate, bool includeUsers)
		{
			List<Record> found = framework.Database.Read("Contact").FindAll(r => Criteria.Match(criteria, r));
			return new ContactLookup(found.ConvertAll(r => new Contact(r)));
		}

		public CompanyLookup LookupCompaniesReplace(Criteria[] criteria)
		{
			List<Record> found = framework.Database.Read("Company").FindAll(r => Criteria.Match(criteria, r));
			return new CompanyLookup(found.ConvertAll(r => new Company(r)));
		}
	}

	public class ContactLookup
	{
		private List<Contact> contacts;

		internal ContactLookup(List<Contact> contacts)
		{
			this.contacts = contacts;
		}

		public ContactList GetContacts(Act.Shared.Collections.SortCriteria[] sortCriteria)
		{
			return new ContactList(contacts);
		}
	}

	public class CompanyLookup
	{
		private List<Company> companies;

		internal CompanyLookup(List<Company> companies)
		{
			this.companies = companies;
		}

		public CompanyList GetCompanies(Act.Shared.Collections.SortCriteria[] sortCriteria)
		{
			return new CompanyList(companies);
		}
	}
}

namespace Act.Framework.Histories
{
	public enum SystemHistoryType
	{
		InboundPhoneCall,
		OutboundPhoneCall
	}

	public class HistoryType
	{
		internal SystemHistoryType Type;

		public HistoryType(SystemHistoryType type)
		{
			Type = type;
		}
	}

	public class HistoryManager
	{
		private ActFramework framework;

		internal HistoryManager(ActFramework framework)
		{
			this.framework = framework;
		}

		/// <summary>
		/// Writes a history of the contact to the database file.
		/// </summary>
		public void CreateHistory(Contact contact, Guid activityId, HistoryType type, bool isPrivate, DateTime start, DateTime end, string regarding, string details)
		{
			Record history = framework.Database.Create("History");
			history["CONTACTID"] = contact.ID.ToString();
			history["TYPE"] = type.Type.ToString();
			history["START"] = start.ToString("s");
			history["END"] = end.ToString("s");
			history["REGARDING"] = regarding;
			history["DETAILS"] = details;
			history.Update();
		}
	}
}

namespace Act.Shared.Collections
{
	/// <summary>
	/// A sort order of a list; the stand-in keeps the file's order.
	/// </summary>
	public class SortCriteria
	{
	}
}
