// Stand-in for Sage ACT!'s user interface (a host program that can't be had): the application
// that loads plug-ins, logs on and shows records; showing a record prints it.
using System;
using Act.Framework;
using Act.Framework.Companies;
using Act.Framework.Contacts;

namespace Act.UI
{
	/// <summary>
	/// A plug-in that ACT! loads.
	/// </summary>
	public interface IPlugin
	{
		void OnLoad(ActApplication actApp);
		void OnUnLoad();
	}

	public class UIContactManager
	{
		public void ShowContact(Contact contact)
		{
			Console.WriteLine("ACT! shows contact " + contact.FullName + " (" + contact.ID + ")");
		}
	}

	public class UICompanyManager
	{
		public void ShowCompany(Company company)
		{
			Console.WriteLine("ACT! shows company " + company.Name + " (" + company.ID + ")");
		}
	}

	public class ActApplication
	{
		private ActFramework actFramework = new ActFramework();
		private object formsThreadLock = new object();

		public event EventHandler AfterLogon;
		public event EventHandler BeforeLogoff;

		public ActFramework ActFramework
		{
			get { return actFramework; }
		}

		public UIContactManager UIContactManager
		{
			get { return new UIContactManager(); }
		}

		public UICompanyManager UICompanyManager
		{
			get { return new UICompanyManager(); }
		}

		/// <summary>
		/// Runs the method as the forms thread would: one call at a time.
		/// </summary>
		public object Invoke(Delegate method, object[] args)
		{
			lock (formsThreadLock)
				return method.DynamicInvoke(args);
		}

		/// <summary>
		/// Logs on by PAD file, then raises AfterLogon.
		/// </summary>
		public void LogOn(string xmlPADFile, string userName, string password)
		{
			actFramework.LogOn(xmlPADFile, userName, password);
			if (AfterLogon != null)
				AfterLogon(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises BeforeLogoff, then logs off.
		/// </summary>
		public void LogOff()
		{
			if (BeforeLogoff != null)
				BeforeLogoff(this, EventArgs.Empty);
			actFramework.LogOff();
		}
	}
}
