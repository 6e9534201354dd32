using System;

namespace SOLLAVEX.CRM
{
	/// <summary>
	/// A caller's record as a plug-in found it or is asked to create it. Like Phone, it is
	/// accessed by proxy when passed across AppDomains.
	/// </summary>
	[Serializable]
	public class Contact : MarshalByRefObject
	{
		private string firstName;
		private string lastName;
		private string company;
		private string jobTitle;
		private string email;
		private string address;
		private Phone phone;
		private string notes;

		public Contact(string firstName, string lastName, string company, string jobTitle, string email, string address, Phone phone, string notes)
		{
			this.firstName = firstName;
			this.lastName = lastName;
			this.company = company;
			this.jobTitle = jobTitle;
			this.email = email;
			this.address = address;
			this.phone = phone;
			this.notes = notes;
		}

		public string FirstName
		{
			get => firstName;
		}

		public string LastName
		{
			get => lastName;
		}

		public string Company
		{
			get => company;
		}

		public string JobTitle
		{
			get => jobTitle;
		}

		public string Email
		{
			get => email;
		}

		public string Address
		{
			get => address;
		}

		public Phone Phone
		{
			get => phone;
		}
	}
}
