/*
 * An ACT! plug-in that, after a user logs on, opens a loopback TCP remoting channel on a port the
 * system picks. On that channel it publishes a single-call service whose methods bring a contact
 * or company record up in the running ACT! window. The logon handler puts the plug-in in a static
 * field, which every service call reads to reach the ActApplication. It also writes the channel
 * URI and a running flag to an ini-backed configuration so that clients can find the service.
 * Logoff undoes all three, and OnLoad must run first to attach both handlers.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Act.UI;
using Act.Framework.Contacts;
using Act.Framework.Companies;
using SOLLAVEX.CRM;
using System.Collections;
using Microsoft.Win32;

namespace RALSALIX.CRM
{
	public class SageActRemotePlugin : Act.UI.IPlugin
	{
		#region IPlugin Members
		/// <summary>
		/// Holds the plug-in section where ChannelUri and IsRemotePluginRunning are written for
		/// callers outside this process.
		/// </summary>
		private SOLLAVEX.CRM.ConfigurationManager configurationManager = new SOLLAVEX.CRM.ConfigurationManager("3CX CRM Integration.ini");
		private TcpChannel channel;
		private ActApplication actApp;
		private void actApp_AfterLogon(object sender, EventArgs e)
		{
			try
			{
				// Set before the service type is registered, so a call arriving over the channel
				// always finds the instance.
				SageActServiceProvider.RemotePluginInstance = this;
				RegistryKey softKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\3CX\CRM");	//We keep this key open, don't close it
				// If the key is missing, setup stops here and the catch below reports it, so no
				// channel is opened.
				if (softKey == null)
					throw new ApplicationException("3CX CRM Integration could not be detected.");
				LocalizedResourceManager.StartupPath = softKey.GetValue("InstallPath") as string;
				BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
				// Low restricts which types the binary formatter will deserialize from incoming
				// requests.
				serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
				IDictionary properties = new Hashtable();
				// Port 0 makes the OS choose a free port; the actual port is known only through
				// the URI published below.
				properties.Add("port", 0);
				properties.Add("name", string.Empty);
				// Binding and machineName on loopback, together with rejectRemoteRequests, keep
				// the listener local and make the URI point at 127.0.0.1.
				properties.Add("bindTo", "127.0.0.1");
				properties.Add("machineName", "127.0.0.1");
				properties.Add("rejectRemoteRequests", true);
				channel = new TcpChannel(properties, null, serverProvider);
				ChannelServices.RegisterChannel(channel, false);
				// SingleCall creates a new provider for each call, so the static
				// RemotePluginInstance is the only state that carries over between calls.
				RemotingConfiguration.RegisterWellKnownServiceType(typeof(SageActServiceProvider), "SageActServiceProvider", WellKnownObjectMode.SingleCall);
				configurationManager.SetValue("SageAct Plug-in", "ChannelUri", (channel.ChannelData as ChannelDataStore).ChannelUris[0]);
				configurationManager.SetValue("SageAct Plug-in", "IsRemotePluginRunning", "True");
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading plug-in for 3CX Phone System:\n\n" + ex.ToString(), "Sage ACT! plug-in for 3CX Phone System", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void actApp_BeforeLogoff(object sender, EventArgs e)
		{
			try
			{
				// Channel is null if logon setup failed or never ran.
				if(channel != null)
				{
					channel.StopListening(null);
					ChannelServices.UnregisterChannel(channel);
				}
				channel = null;
				SageActServiceProvider.RemotePluginInstance = null;
				configurationManager.SetValue("SageAct Plug-in", "IsRemotePluginRunning", "False");
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error unloading plug-in for 3CX Phone System:\n\n" + ex.ToString(), "Sage ACT! plug-in for 3CX Phone System", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public ActApplication GetActApplication()
		{
			return actApp;
		}

		/// <summary>
		/// Only subscribes to the events here; the remoting service starts at logon.
		/// </summary>
		public void OnLoad(ActApplication actApp)
		{
			this.actApp = actApp;
			this.actApp.AfterLogon += new EventHandler(actApp_AfterLogon);
			this.actApp.BeforeLogoff += new EventHandler(actApp_BeforeLogoff);
		}

		public void OnUnLoad()
		{
		}

		#endregion
	}

	public class SageActServiceProvider : MarshalByRefObject
	{
		/// <summary>
		/// Is non-null only between logon and logoff.
		/// </summary>
		internal static SageActRemotePlugin RemotePluginInstance;

		public void ShowContactRecord(string contactId)
		{
			ActApplication application = RemotePluginInstance.GetActApplication();
			ContactManager contactManager = application.ActFramework.Contacts;

			// Setup search to find contact
			ContactList contacts = contactManager.GetContactsByID(null, new Guid[] { new Guid(contactId) });
			// new Guid throws FormatException on a malformed id, while a well-formed but unknown
			// id yields an empty list and this localized error.
			if(contacts.Count == 0)
				throw new ApplicationException(SOLLAVEX.CRM.LocalizedResourceManager.GetString("SageAct Plugin", "SageActRemotePlugin.Error.InvalidContactId"));

			// Show contact record on forms thread
			application.Invoke(new ShowContactHandler(application.UIContactManager.ShowContact), new object[] { contacts[0] });
		}

		public void ShowCompanyRecord(string companyId)
		{
			ActApplication application = RemotePluginInstance.GetActApplication();
			CompanyManager companyManager = application.ActFramework.Companies;

			// Setup search to find company
			CompanyList companies = companyManager.GetCompaniesByID(null, new Guid[] { new Guid(companyId) });
			if(companies.Count == 0)
				throw new ApplicationException(SOLLAVEX.CRM.LocalizedResourceManager.GetString("SageAct Plugin", "SageActRemotePlugin.Error.InvalidCompanyId"));

			// Show company record on forms thread
			application.Invoke(new ShowCompanyHandler(application.UICompanyManager.ShowCompany), new object[] { companies[0] });
		}

		/// <summary>
		/// Matches the ShowContact signature so that Invoke can pass it the single-element argument
		/// array.
		/// </summary>
		delegate void ShowContactHandler(Act.Framework.Contacts.Contact contact);
		delegate void ShowCompanyHandler(Company company);
	}
}
