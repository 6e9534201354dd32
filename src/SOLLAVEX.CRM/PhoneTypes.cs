/*
 * Four serializable phone categories; EnumHelper maps unknown names to Other.
 */
using System;

namespace SOLLAVEX.CRM
{
	[Serializable]
	public enum PhoneTypes
	{
		Business,
		Mobile,
		Home,
		Other
	}
}
