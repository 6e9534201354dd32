/*
 * Two serializable call outcomes; EnumHelper maps every string except "Answered" to NotAnswered.
 */
using System;

namespace SOLLAVEX.CRM
{
	[Serializable]
	public enum CallStates
	{
		Answered,
		NotAnswered
	}
}
