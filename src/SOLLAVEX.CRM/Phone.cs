/*
 * Serializable phone number with a type, handed across application domains by reference through
 * MarshalByRefObject; the type is Other unless given.
 */
using System;

namespace SOLLAVEX.CRM
{
	[Serializable]
	public class Phone : MarshalByRefObject
	{
		private string number;
		private PhoneTypes type;

		/// <summary>
		/// Starts with an empty, non-null number.
		/// </summary>
		public Phone()
		{
			number = String.Empty;
			type = PhoneTypes.Other;
		}

		public Phone(string number)
		{
			this.number = number;
			type = PhoneTypes.Other;
		}

		public Phone(string number, PhoneTypes type)
		{
			this.number = number;
			this.type = type;
		}

		public string Number
		{
			get => number;
			set => number = value;
		}

	    public PhoneTypes Type
		{
			get => type;
			set => type = value;
	    }

	}
}
