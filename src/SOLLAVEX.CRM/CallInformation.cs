/*
 * Holds one finished call as values fixed by the constructor and exposed only through getters. As
 * a MarshalByRefObject it is reached by reference when it crosses AppDomains.
 */
using System;

namespace SOLLAVEX.CRM
{
	/// <summary>
	/// A finished call as the host hands it to IPlugin.StoreCallInformation.
	/// </summary>
	[Serializable]
	public class CallInformation : MarshalByRefObject
	{
		private Contact contact;
		private CallTypes callType;
		private CallStates callState;
		private DateTime start;
		private DateTime end;

		public CallInformation(Contact contact, CallTypes callType, CallStates callState, DateTime start, DateTime end)
		{
			this.contact = contact;
			this.callType = callType;
			this.callState = callState;
			// Start and end are stored exactly as passed; nothing here relates them to each other
			// or to the call state.
			this.start = start;
			this.end = end;
		}

		public Contact Contact
		{
			get => contact;
		}

		public CallTypes CallType
		{
			get => callType;
		}

		public CallStates CallState
		{
			get => callState;
		}

		public DateTime Start
		{
			get => start;
		}

		public DateTime End
		{
			get => end;
		}
	}
}
