using System;
using System.Collections.Generic;
using System.Text;
using Act.Framework;
using Act.Framework.Lookups;

namespace RALSALIX.CRM
{
	/// <summary>
	/// Base for one lookup in one Sage ACT! table: the value searched for and the match mode are
	/// held here, the columns and the record conversion are left to subclasses.
	/// </summary>
	public abstract class AbsLookupInfo
	{
		/// <summary>
		/// The whole number for an exact lookup, its comparable part for a loose one, or a record ID.
		/// </summary>
		private string value;
		private bool exactMatch;

		/// <summary>
		/// Constructor.
		/// </summary>
		public AbsLookupInfo(string value, bool exactMatch)
		{
			this.value = value;
			this.exactMatch = exactMatch;
		}

		protected abstract List<CriteriaColumn> getCriteriaColumns(ActFramework actFramework);

		protected abstract ExtendedContact lookup(ActFramework actFramework, List<Criteria> criteriaList);

		/// <summary>
		/// Looks the value up in every criteria column: equal when exact, ending with it when loose.
		/// </summary>
		public ExtendedContact Lookup(ActFramework actFramework)
		{
			return lookup(actFramework, getCriteria(getCriteriaColumns(actFramework)));
		}

		/// <summary>
		/// Looks the value up as the record's ID, in the given ID column.
		/// </summary>
		public ExtendedContact LookupById(ActFramework actFramework, CriteriaColumn idColumn)
		{
			return lookup(actFramework, getCriteria(new List<CriteriaColumn>(new CriteriaColumn[] { idColumn })));
		}

		/// <summary>
		/// One criterion per column on the value, joined by OR.
		/// </summary>
		private List<Criteria> getCriteria(List<CriteriaColumn> columns)
		{
			List<Criteria> criteriaList = new List<Criteria>();
			foreach (CriteriaColumn column in columns)
				criteriaList.Add(new Criteria(LogicalOperator.Or, column, exactMatch ? OperatorEnum.EqualTo : OperatorEnum.EndsWith, value));
			return criteriaList;
		}

		/// <summary>
		/// Joins the non-empty parts with newlines, so line 1 "1 Main St", city "Springfield" and
		/// an empty state give "1 Main St\nSpringfield".
		/// </summary>
		protected string getAddressText(string line1, string line2, string line3, string city, string state, string postalCode, string country)
		{
			StringBuilder address = new StringBuilder();
			foreach (string part in new string[] { line1, line2, line3, city, state, postalCode, country })
			{
				if (!string.IsNullOrEmpty(part))
					address.Append(address.Length == 0 ? part : "\n" + part);
			}
			return address.ToString();
		}

		/// <summary>
		/// A short number must equal the stored telephone; a longer one only has to be the end of
		/// it, its comparable part.
		/// </summary>
		protected bool telephoneMatches(bool shortNumberLookup, string comparablePart, string telephone)
		{
			if (string.IsNullOrEmpty(telephone))
				return false;
			return shortNumberLookup ? telephone == comparablePart : telephone.EndsWith(comparablePart);
		}
	}
}
