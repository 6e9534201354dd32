// Stand-in for the Sage ACT! SDK (a host program's SDK that can't be had): the database is one
// plain text file of records. Each record starts with a line "[Type]" (Database, User, Contact,
// Company or History) followed by its FIELD=value lines; "\n" in a value stands for a new line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Act.Framework
{
	/// <summary>
	/// One record of the database file: its type and its fields by column name.
	/// </summary>
	public class Record
	{
		internal string Type;
		internal Dictionary<string, string> Fields = new Dictionary<string, string>();
		internal Database Database;

		/// <summary>
		/// The record's identifier, from its ID field.
		/// </summary>
		public Guid ID
		{
			get { return new Guid(Fields["ID"]); }
		}

		internal string this[string column]
		{
			get { string value; return Fields.TryGetValue(column, out value) ? value : null; }
			set { Fields[column] = value; }
		}

		/// <summary>
		/// Writes the record back to the database file.
		/// </summary>
		public void Update()
		{
			Database.Save(this);
		}
	}

	/// <summary>
	/// The database file; every query reads it anew, so what another process wrote is seen.
	/// </summary>
	public class Database
	{
		private string path;

		internal Database(string path)
		{
			if (!File.Exists(path))
				throw new ApplicationException("The database " + path + " could not be found.");
			this.path = path;
		}

		internal List<Record> Read(string type)
		{
			List<Record> records = new List<Record>();
			Record current = null;
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					current = new Record();
					current.Type = line.Substring(1, line.Length - 2);
					current.Database = this;
					if (type == null || current.Type == type)
						records.Add(current);
				}
				else if (current != null && line.Contains("="))
				{
					int equals = line.IndexOf('=');
					current.Fields[line.Substring(0, equals)] = line.Substring(equals + 1).Replace("\\n", "\n");
				}
			}
			return records;
		}

		/// <summary>
		/// Replaces the record with the same ID, or adds it.
		/// </summary>
		internal void Save(Record record)
		{
			List<Record> records = Read(null);
			int index = records.FindIndex(r => r.Fields.ContainsKey("ID") && r.Fields["ID"] == record.Fields["ID"]);
			if (index >= 0)
				records[index] = record;
			else
				records.Add(record);
			StringBuilder text = new StringBuilder();
			foreach (Record r in records)
			{
				text.Append("[" + r.Type + "]\n");
				foreach (KeyValuePair<string, string> field in r.Fields)
					text.Append(field.Key + "=" + (field.Value ?? "").Replace("\r", "").Replace("\n", "\\n") + "\n");
			}
			File.WriteAllText(path, text.ToString());
		}

		internal Record Create(string type)
		{
			Record record = new Record();
			record.Type = type;
			record.Database = this;
			record["ID"] = Guid.NewGuid().ToString();
			return record;
		}
	}
}
