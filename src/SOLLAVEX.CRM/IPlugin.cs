/*
 * Contract a CRM plugin fulfils for its host: name, icon and configuration control, a start, stop
 * and reload lifecycle, contact lookup, display and creation, call-record storage, and state
 * checks.
 */
using System.Drawing;

namespace SOLLAVEX.CRM
{
	/// <summary>
	/// Raised by a plugin, passing itself and the contact, to request an outbound call.
	/// </summary>
	public delegate void OutboundCallRequestHandler(IPlugin sender, Contact contact);

	public interface IPlugin
	{
	
		string GetName();
		Icon GetIcon();
		PluginConfigurationControl GetConfigurationControl();

		void Start();
		void Stop();
		void ReloadConfiguration();

		bool HasToStoreCallInformation { get; set; }
		Contact GetContactInformation(string contactNumber);
		void ShowContactRecord(Contact contact);
		void CreateContactRecord(Contact contact);
		void StoreCallInformation(CallInformation callInformation);

		event OutboundCallRequestHandler OnOutboundCallRequest;

		void VerifyPluginState();
		string GetAdditionalWorkingStatusInformation();

	}
}
