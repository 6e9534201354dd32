using System;
using System.Text;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Security;
using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
	/// <summary>
	/// Plugin exposed to 3CX CRM Integration.
	/// </summary>
	public class SageActPlugin : IPlugin
	{
		/// <summary>
		/// The integration checks this licence at each Start; the configuration control is given it
		/// so it can show the registration state.
		/// </summary>
		private LicenseManager licenseManager = new LicenseManager("CRMACT", "{455C9293-561C-44A3-93C0-C1C540E72229}", 30);
		private ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");
		private SageActPluginConfigurationControl sageActPluginConfigurationControl = new SageActPluginConfigurationControl();
		private object lockObj = new object();

		private bool isLocalLogin = true;
		private string databaseServer = string.Empty;
		private string databaseName = string.Empty;
		private string xmlPADFile = string.Empty;
		private string userName = string.Empty;
		private string password = string.Empty;

		private SageActSession session = new SageActSession();

		private DateTime lastConnectivityTestDt = DateTime.MinValue;

		public event OutboundCallRequestHandler OnOutboundCallRequest;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SageActPlugin()
		{
			sageActPluginConfigurationControl.SetLicenseManager(licenseManager);
		}

		private bool isStarted = false;

		/// <summary>
		/// Start the plug-in.
		/// </summary>
		public void Start()
		{
			try
			{
				lock (lockObj)
				{
					// Cleared first so a failure anywhere below leaves the plugin marked as not
					// started, and the next call tries Start again.
					isStarted = false;

					// Logging out and clearing the settings here makes ReloadConfiguration see
					// every value as changed and log in again.
					Stop();

					licenseManager.VerifyLicense();
					if (licenseManager.IsLicensed)
						sageActPluginConfigurationControl.SetRegistered();

					ReloadConfiguration();

					isStarted = true;
				}
			}
			catch (Exception ex)
			{
				// Every start failure is rethrown as one localized error that carries the inner
				// description.
				throw new ApplicationException(string.Format(LocalizedResourceManager.GetString("SageAct Plugin", "SageActPlugin.Error.Starting"), ErrorHelper.GetErrorDescription(ex)));
			}
		}


		/// <summary>
		/// Stop the plug-in.
		/// </summary>
		public void Stop()
		{
			lock (lockObj)
			{
				// Disconnect from Sage ACT!, if needed.
				if (session.IsActive)
					session.Logout();

				// Clear base properties...
				isLocalLogin = true;
				// Resetting to empty forces the next ReloadConfiguration to treat the stored
				// settings as new.
				databaseServer = string.Empty;
				databaseName = string.Empty;
				xmlPADFile = string.Empty;
				userName = string.Empty;
				password = string.Empty;
			}
		}

		/// <summary>
		/// Retrieve the name of the plugin.
		/// </summary>
		public string GetName()
		{
			return "Sage ACT!";
		}

		/// <summary>
		/// Retrieve the integration icon.
		/// </summary>
		/// <returns>Icon.</returns>
		public Icon GetIcon()
		{
			return Properties.Resources.SageAct;
		}

		/// <summary>
		/// Retrieve the control used to configure the plug-in.
		/// </summary>
		/// <returns>Control.</returns>
		public PluginConfigurationControl GetConfigurationControl()
		{
			return sageActPluginConfigurationControl;
		}

		/// <summary>
		/// Reload the plugin configuration.
		/// </summary>
		public void ReloadConfiguration()
		{
			lock (lockObj)
			{
				// Any value other than "T" selects a server login with database server and name.
				bool isNewLocalLogin = configurationManager.GetValue("SageAct Plug-in", "IsLocalLogin", "T") == "T";
				string newDatabaseServer = configurationManager.GetValue("SageAct Plug-in", "DatabaseServer", "");
				string newDatabaseName = configurationManager.GetValue("SageAct Plug-in", "DatabaseName", "");
				string newXmlPADFile = configurationManager.GetValue("SageAct Plug-in", "XmlPADFile", "");
				string newUserName = configurationManager.GetValue("SageAct Plug-in", "UserName", "");
				string newPassword = configurationManager.GetCryptedValue("SageAct Plug-in", "Password", "");
				// The session is restarted only when a setting changed, so repeated reloads with
				// the same file do not log in again.
				if ((isLocalLogin != isNewLocalLogin) ||
					(databaseServer != newDatabaseServer) ||
					(databaseName != newDatabaseName) ||
					(xmlPADFile != newXmlPADFile) ||
					(userName != newUserName) ||
					(password != newPassword))
				{
					isLocalLogin = isNewLocalLogin;
					databaseServer = newDatabaseServer;
					databaseName = newDatabaseName;
					xmlPADFile = newXmlPADFile;
					userName = newUserName;
					password = newPassword;
					if (session.IsActive)
						session.Logout();
					// A failed login throws here after the fields were already updated, so the
					// same settings will not trigger a new login on the next reload; the callers'
					// IsActive check then logs in again.
					session.Login(isLocalLogin, databaseServer, databaseName, xmlPADFile, userName, password);
				}
			}
		}

		/// <summary>
		/// Specify if 3CX CRM Integration has to store the call information.
		/// </summary>
		public bool HasToStoreCallInformation
		{
			get { return configurationManager.GetValue("SageAct Plug-in", "StoreCallInformation", "True") == "True"; }
			set { configurationManager.SetValue("SageAct Plug-in", "StoreCallInformation", value ? "True" : "False"); }
		}

		/// <summary>
		/// Retrieve the information regarding a contact.
		/// </summary>
		/// <param name="contactNumber">Phone number.</param>
		/// <returns>Contact information.</returns>
		public Contact GetContactInformation(string contactNumber)
		{
			Contact contact;
			lock (lockObj)
			{
				// Each entry point starts and logs in on demand under the lock, so a call made
				// after a failure retries the connection.
				if (!isStarted)
					Start();
				if (!session.IsActive)
					session.Login(isLocalLogin, databaseServer, databaseName, xmlPADFile, userName, password);
				// Callers of the plugin always get a loose match on the trailing digits, never an
				// exact one.
				contact = session.GetContactInformation(contactNumber, false);
			}
			return contact;
		}

		/// <summary>
		/// Show the contact record within the application.
		/// </summary>
		/// <param name="contact">Contact.</param>
		public void ShowContactRecord(Contact contact)
		{
			lock (lockObj)
			{
				if (!isStarted)
					Start();
				if (!session.IsActive)
					session.Login(isLocalLogin, databaseServer, databaseName, xmlPADFile, userName, password);
				session.ShowContactRecord(contact);
			}
		}

		/// <summary>
		/// Create a new contact record within the application.
		/// </summary>
		/// <param name="contact">Contact.</param>
		public void CreateContactRecord(Contact contact)
		{
			lock (lockObj)
			{
				if (!isStarted)
					Start();
				if (!session.IsActive)
					session.Login(isLocalLogin, databaseServer, databaseName, xmlPADFile, userName, password);
				session.CreateContactRecord(contact);
			}
		}

		/// <summary>
		/// Store the call information within the application.
		/// </summary>
		/// <param name="callInformation">Call information.</param>
		public void StoreCallInformation(CallInformation callInformation)
		{
			lock (lockObj)
			{
				if (!isStarted)
					Start();
				if (!session.IsActive)
					session.Login(isLocalLogin, databaseServer, databaseName, xmlPADFile, userName, password);
				session.StoreCallInformation(callInformation);
			}
		}

		/// <summary>
		/// Verify the plugin integrity and condition, with potentially a reload of the plugin.
		/// </summary>
		public void VerifyPluginState()
		{
			lock (lockObj)
			{
				if (!isStarted)
					Start();
				if (!session.IsActive)
					session.Login(isLocalLogin, databaseServer, databaseName, xmlPADFile, userName, password);

				// The first call always tests, since the last test time starts at
				// DateTime.MinValue; after that at most once every ten minutes.
				TimeSpan ts = DateTime.Now - lastConnectivityTestDt;
				if (ts.TotalMinutes > 10)
				{
					// Recorded before the test, so a failing test is not retried until ten more
					// minutes have passed.
					lastConnectivityTestDt = DateTime.Now;
					session.ConnectivityTest();
				}
			}
		}

		public string GetAdditionalWorkingStatusInformation()
		{
			if (licenseManager.IsLicensed)
				return LocalizedResourceManager.GetString("SageAct Plugin", "SageActPlugin.AdditionalWorkingStatusInformation.ProductLicensed");
			else
			{
				// An empty trial expiration yields no status text at all.
				string trialExpiration = licenseManager.TrialExpiration;
				if (!string.IsNullOrEmpty(trialExpiration))
					return string.Format(LocalizedResourceManager.GetString("SageAct Plugin", "SageActPlugin.AdditionalWorkingStatusInformation.TrialActive"), trialExpiration);
				else
					return string.Empty;
			}
		}
	}
}
