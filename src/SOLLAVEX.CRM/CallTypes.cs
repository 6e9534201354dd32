/*
 * Two serializable call directions; EnumHelper maps every string except "Inbound" to Outbound.
 */
using System;

namespace SOLLAVEX.CRM
{
	[Serializable]
	public enum CallTypes
	{
		Inbound,
		Outbound
	}
}
