/*
 * Connects a phone system to a CRM through one shared CRM session, using settings read from an ini
 * file. The class answers contact lookups, opens and creates records and logs calls through that
 * session. It also runs a small TCP listener that takes HTTP GET requests to dial a CRM account,
 * contact or lead, raises OnOutboundCallRequest with the contact it looked up, and replies with a
 * short HTML page. All session, listener and credential state is guarded by lockObj. Each public
 * CRM call starts the plug-in and logs the session in on demand before using it.
 */
using System;
using SOLLAVEX.CRM;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using RALSALIX.CRM.Properties;
using System.Text;

namespace RALSALIX.CRM
{
    /// <summary>
    /// Public members that are called while lockObj is held call Start, Stop or
    /// ReloadConfiguration, which take the same lock again; this works because a C# lock is
    /// reentrant for the thread that already holds it.
    /// </summary>
    public class SugarCrmPlugin : IPlugin
    {
        /// <summary>
        /// Raised by the HTTP request handler once a contact with a phone number is found; if
        /// nothing is subscribed, the request is answered with the not-a-GET error instead.
        /// </summary>
        public event OutboundCallRequestHandler OnOutboundCallRequest;
        /// <summary>
        /// Handles raw text from the listener connection numbered index, dials at most what its GET
        /// lines ask for, and always writes back one HTTP 200 response whose page holds either the
        /// progress message or the error text.
        /// </summary>
        private void tcpServer_OnDataArrival(int index, string data)
        {
            string callResult = string.Empty;

            try
            {
                bool isProcessed = false;
                // Each line is checked on its own, so header lines that don't start with GET are
                // skipped without error.
                string[] requests = data.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string request in requests)
                {
                    if (request.StartsWith("GET"))
                    {
                        string[] items = request.Split(' ');
                        if (items.Length == 3)
                        {
                            // For "GET /?type=contact&phone_type=mobile&id=42 HTTP/1.1", items[1]
                            // is "/?type=contact&phone_type=mobile&id=42", which splits on '?' and
                            // '&' into "/", "type=contact", "phone_type=mobile" and "id=42". That
                            // is four pieces, so the request is accepted; the leading path piece
                            // is never checked.
                            string[] parameters = items[1].Split(new char[] { '&', '?' });
                            if (parameters.Length == 4)
                            {
                                string srcPhoneType = string.Empty;
                                string dstEntityType = string.Empty;
                                string dstEntityId = string.Empty;

                                // Keys may come in any order and unknown pieces are ignored; a
                                // missing type leaves dstEntityType empty, so it reaches the
                                // switch's default case and throws.
                                foreach (string param in parameters)
                                {
                                    if (param.StartsWith("type="))
                                    {
                                        if (param.Length > 5)
                                        {
                                            dstEntityType = param.Substring(5);
                                        }
                                    }
                                    else if (param.StartsWith("phone_type="))
                                    {
                                        if (param.Length > 11)
                                        {
                                            srcPhoneType = param.Substring(11);
                                        }
                                    }
                                    else if (param.StartsWith("id="))
                                    {
                                        if (param.Length > 3)
                                        {
                                            // Only the id is percent-decoded; the type and phone
                                            // type values are used exactly as sent.
                                            dstEntityId = Uri.UnescapeDataString(param.Substring(3));
                                        }
                                    }
                                }

                                if (OnOutboundCallRequest != null)
                                {
                                    Contact contact = null;
                                    // the session is shared with the plug-in's calls, which hold the lock while they use it
                                    lock (lockObj)
                                    {
                                        switch (dstEntityType)
                                        {
                                            case "account":
                                                contact = session.GetContactInformationByAccountId(srcPhoneType, dstEntityId);
                                                break;
                                            case "contact":
                                                contact = session.GetContactInformationByContactId(srcPhoneType, dstEntityId);
                                                break;
                                            case "lead":
                                                contact = session.GetContactInformationByLeadId(srcPhoneType, dstEntityId);
                                                break;
                                            default:
                                                throw new ApplicationException(string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.InvalidEntityType"), dstEntityType));
                                        }
                                    }

                                    if (contact == null)
                                    {
                                        throw new ApplicationException(string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.ContactNotFound"), dstEntityType));
                                    }

                                    if(string.IsNullOrEmpty(contact.Phone.Number))
                                    {
                                        throw new ApplicationException(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.DestinationIsEmpty"));
                                    }

                                    LogHelper.Log("SugarCRM.log", "Requesting outbound call to destination: " + contact.Phone.Number);
                                    // The event is raised after the lock is released, so
                                    // subscribers don't run while holding lockObj.
                                    OnOutboundCallRequest(this, contact);

                                    callResult = string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Information.OutboundCallInProgress"), contact.Phone.Number);
                                    isProcessed = true;
                                }
                            }
                            else
                            {
                                throw new ApplicationException(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.InvalidRequestFormat"));
                            }
                        }
                        else
                        {
                            throw new ApplicationException(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.InvalidRequestFormat"));
                        }
                    }
                }

                // This error is also reached when the request is a valid GET but no handler is
                // subscribed to OnOutboundCallRequest.
                if (!isProcessed)
                {
                    throw new ApplicationException(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.RequestShouldBeGet"));
                }
            }
            catch (Exception ex)
            {
                // Any failure in parsing, lookup or the event handler becomes the page text, so
                // the client still receives a 200 response carrying the error description.
                callResult = string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.ProcessingOutboundCall"), ErrorHelper.GetErrorDescription(ex));
            }

            // The message is HTML-encoded so that entity types or phone numbers echoed from the
            // request appear as text rather than markup.
            string htmlText = string.Format("<html><head><title>3CX SugarCRM API</title></head><body>" +
                "<div style=\"font-size: 10pt; color: darkblue; font-family: Tahoma\">{0}</div>" +
                "</body></html>",
                WebUtility.HtmlEncode(callResult));

            // The "R" (RFC 1123) format used for the Date and Last-Modified headers expects a UTC
            // time, hence the conversion.
            DateTime utcNow = DateTime.Now.ToUniversalTime();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("HTTP/1.1 200 OK");
            sb.AppendLine(string.Format("Content-Length: {0}", htmlText.Length));
            sb.AppendLine("Content-Type: text/html");
            sb.AppendLine("Cache-Control: no-cache");
            sb.AppendLine("Cache-Control: no-store");
            sb.AppendLine(string.Format("Last-Modified: {0}", utcNow.ToString("R")));
            sb.AppendLine("Accept-Ranges: bytes");
            sb.AppendLine(string.Format("Date: {0}", utcNow.ToString("R")));
            sb.AppendLine();
            sb.AppendLine(htmlText);

            // The response goes back over the same connection index the request came in on.
            tcpServer.Send(index, sb.ToString());
        }

        LicenseManager licenseManager = new LicenseManager("CRMSUG", "{390395AC-728D-4BDE-8666-D91C9B7AA66B}", 30);
        ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");
        SugarCrmPluginConfigurationControl sugarCrmPluginConfigurationControl = new SugarCrmPluginConfigurationControl();

        /// <summary>
        /// Guards tcpServer, session, isStarted, lastConnectivityTestDt and the stored credentials
        /// against concurrent use by the plug-in calls and the request handler.
        /// </summary>
        object lockObj = new object();

        string server = string.Empty;
        int port = 80;
        string userName = string.Empty;
        string password = string.Empty;
        TcpServer tcpServer = null;
        /// <summary>
        /// Becomes true only after the listener is listening, so a failed Start leaves it false and
        /// the next CRM call tries Start again.
        /// </summary>
        bool isStarted = false;
        SugarCrmSession session = new SugarCrmSession();
        /// <summary>
        /// Set only by ReloadConfiguration, which is why Start calls ReloadConfiguration before
        /// Listen.
        /// </summary>
        int outboundCallsPort;
        /// <summary>
        /// MinValue makes the first VerifyPluginState run a connectivity test straight away.
        /// </summary>
        DateTime lastConnectivityTestDt = DateTime.MinValue;

        public SugarCrmPlugin()
        {
            sugarCrmPluginConfigurationControl.SetLicenseManager(licenseManager);
        }

        #region IPlugin Members

        /// <summary>
        /// Restarts the plug-in from scratch: it stops, checks the license, reloads settings and
        /// logs in, then opens the listener. Any error other than a busy port is rethrown wrapped
        /// in an ApplicationException with a localized message.
        /// </summary>
        public void Start()
        {
            try
            {
                lock (lockObj)
                {
                    isStarted = false;
                    // Stop always clears tcpServer, so the null check below passes on every Start.
                    Stop();

                    licenseManager.VerifyLicense();
                    if (licenseManager.IsLicensed)
                    {
                        sugarCrmPluginConfigurationControl.SetRegistered();
                    }

                    if (tcpServer == null)
                    {
                        ReloadConfiguration();

                        tcpServer = new TcpServer();
                        tcpServer.OnDataArrival += new AbsTcpServer.DataArrivalHandler(tcpServer_OnDataArrival);
                        tcpServer.Listen(outboundCallsPort);
                        isStarted = true;
                    }
                }
            }
            catch (SocketException ex)
            {
                // A busy port is reported in a message box naming the port and the ini path
                // instead of being thrown; isStarted stays false.
                if (ex.SocketErrorCode == SocketError.AddressAlreadyInUse)
                {
                    MessageBox.Show(string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.Starting.PortBusy"), outboundCallsPort, configurationManager.FilePath), "SugarCRM plug-in", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    throw new ApplicationException(string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.Starting.SocketError"), ErrorHelper.GetErrorDescription(ex)));
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.Error.Starting"), ErrorHelper.GetErrorDescription(ex)));
            }
        }

        /// <summary>
        /// Closes the listener, logs the session out and resets the credentials to their starting
        /// values.
        /// </summary>
        public void Stop()
        {
            lock (lockObj)
            {
                if (tcpServer != null)
                {
                    tcpServer.OnDataArrival -= new AbsTcpServer.DataArrivalHandler(tcpServer_OnDataArrival);
                    tcpServer.Dispose();
                    tcpServer = null;
                }

                if (session.IsActive)
                {
                    session.Logout();
                }

                // After this reset, the next ReloadConfiguration sees any configured values that
                // differ from these defaults as changed and logs in again.
                server = string.Empty;
                port = 80;
                userName = string.Empty;
                password = string.Empty;
            }
        }

        /// <summary>
        /// This function returns the name of the plugin.
        /// </summary>
        public string GetName()
        {
            return "SugarCRM";
        }

        /// <summary>
        /// This function returns an icon to place in the 3CX Phone System Control Panel.
        /// </summary>
        public Icon GetIcon()
        {
            return Resources.SugarCRM;
        }

        /// <summary>
        /// This function returns the plugin configuration control
        /// </summary>
        public PluginConfigurationControl GetConfigurationControl()
        {
            return sugarCrmPluginConfigurationControl;
        }

        /// <summary>
        /// Reads connection settings and the outbound-calls port from the ini file. It logs the
        /// session out and back in only when the server, port, user name or password differs from
        /// the values held.
        /// </summary>
        public void ReloadConfiguration()
        {
            lock (lockObj)
            {
                string readServer = configurationManager.GetValue("SugarCRM Plug-in", "SugarCrmUrl", "");
                int readPort = 80;
                // If the text is not a number, int.TryParse sets readPort to 0 rather than keeping
                // 80; the same applies to outboundCallsPort below.
                int.TryParse(configurationManager.GetValue("SugarCRM Plug-in", "Port", "80"), out readPort);
                string readUserName = configurationManager.GetValue("SugarCRM Plug-in", "UserName", "");
                string readPassword = configurationManager.GetCryptedValue("SugarCRM Plug-in", "Password", "");
                // A new outbound-calls port takes effect only at the next Start, because the
                // listener is not reopened here.
                int.TryParse(configurationManager.GetValue("SugarCRM Plug-in", "OutboundCallsPort", "5536"), out outboundCallsPort);

                // If the values are unchanged, the current session is kept, even when it is not
                // active; callers below log in on demand in that case.
                if (server != readServer || port != readPort || userName != readUserName || password != readPassword)
                {
                    server = readServer;
                    port = readPort;
                    userName = readUserName;
                    password = readPassword;


                    if (session.IsActive)
                    {
                        session.Logout();
                    }
                    session.Login(server, port, userName, password);
                }
            }
        }

        /// <summary>
        /// Missing values count as enabled. The stored text must equal "True" exactly, so any other
        /// spelling, such as "true", reads as false.
        /// </summary>
        public bool HasToStoreCallInformation
        {
            get
            {
                return (configurationManager.GetValue("SugarCRM Plug-in", "StoreCallInformation", "True") == "True");
            }
            set
            {
                configurationManager.SetValue("SugarCRM Plug-in", "StoreCallInformation", value ? "True" : "False");
            }
        }

        /// <summary>
        /// Like the other session calls below, this starts the plug-in if needed and logs in if the
        /// session is inactive, all under lockObj, so the request handler cannot use the session at
        /// the same time.
        /// </summary>
        public Contact GetContactInformation(string contactNumber)
        {
            lock (lockObj)
            {
                if (!isStarted)
                {
                    Start();
                }

                if (!session.IsActive)
                {
                    session.Login(server, port, userName, password);
                }

                return session.GetContactInformation(contactNumber, false);
            }
        }

        public void ShowContactRecord(Contact contact)
        {
            lock (lockObj)
            {
                if (!isStarted)
                {
                    Start();
                }

                if (!session.IsActive)
                {
                    session.Login(server, port, userName, password);
                }

                session.ShowContactRecord(contact);
            }
        }

        public void CreateContactRecord(Contact contact)
        {
            lock (lockObj)
            {
                if (!isStarted)
                {
                    Start();
                }

                if (!session.IsActive)
                {
                    session.Login(server, port, userName, password);
                }

                session.CreateContactRecord(contact);
            }
        }

        public void StoreCallInformation(CallInformation callInformation)
        {
            lock (lockObj)
            {
                if (!isStarted)
                {
                    Start();
                }

                if (!session.IsActive)
                {
                    session.Login(server, port, userName, password);
                }

                session.StoreCallInformation(callInformation);
            }
        }

        public void VerifyPluginState()
        {
            lock (lockObj)
            {
                if (!isStarted)
                {
                    Start();
                }

                if (!session.IsActive)
                {
                    session.Login(server, port, userName, password);
                }

                // At most one test runs every 10 minutes. Because the timestamp is set before the
                // test, a failing test is not retried until the interval has passed again; for
                // example, after a test at 12:00, calls at 12:05 and 12:10 skip it and a call at
                // 12:11 runs it.
                TimeSpan connectivityTestInterval = DateTime.Now - lastConnectivityTestDt;
                if (connectivityTestInterval.TotalMinutes > 10)
                {
                    lastConnectivityTestDt = DateTime.Now;
                    session.ConnectivityTest();
                }
            }
        }

        /// <summary>
        /// Runs without lockObj. It returns the licensed text, the trial text with its expiry, or
        /// an empty string when neither applies.
        /// </summary>
        public string GetAdditionalWorkingStatusInformation()
        {
            if (licenseManager.IsLicensed)
            {
                return LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.AdditionalWorkingStatusInformation.ProductLicensed");
            }
            else
            {
                string trialDate = licenseManager.TrialExpiration;
                if (!string.IsNullOrEmpty(trialDate))
                {
                    return string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPlugin.AdditionalWorkingStatusInformation.TrialActive"), trialDate);
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #endregion
    }
}
