/*
 * Exercises SugarCrmPlugin against a local server process started from a script on a free port,
 * with the plug-in set to open URLs through a custom browser script whose URLs are read back from
 * the file named in URL_LOG. Lookups, record display and creation, call logging, the click-to-call
 * listener on outboundCallsPort, the configuration control and the console Program are each driven
 * through the plug-in's public members. Results are read from returned contacts, the URL file, the
 * log or the settings. The constructor starts the server and writes the settings before building
 * the plugin; Dispose stops the plug-in and kills the server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using RALSALIX.CRM;
using SOLLAVEX.CRM;
using Xunit;

namespace CrmIntegration.Tests
{
    public class SugarCrmTests : TestEnvironment
    {
        /// <summary>
        /// This test's server process, killed in Dispose.
        /// </summary>
        private Process server;
        private string urlLog;
        /// <summary>
        /// Port the plug-in listens on for click-to-call requests once started; it is picked when
        /// the test class is built so the settings and the requests agree on it.
        /// </summary>
        private int outboundCallsPort = FreePort();
        private SugarCrmPlugin plugin;

        public SugarCrmTests()
        {
            int port = FreePort();
            server = startServer(port, "");
            urlLog = Path.Combine(TempFolder, "urls.txt");
            Environment.SetEnvironmentVariable("URL_LOG", urlLog);
            // The plug-in builds the record and call URLs it opens on this address, as the
            // index.php paths in the assertions show.
            Settings.SetValue("SugarCRM Plug-in", "SugarCrmUrl", "http://localhost:" + port + "/index.php");
            Settings.SetValue("SugarCRM Plug-in", "UserName", "sally");
            Settings.SetCryptedValue("SugarCRM Plug-in", "Password", "sugar");
            Settings.SetValue("SugarCRM Plug-in", "OutboundCallsPort", outboundCallsPort.ToString());
            // With the default browser off, every URL goes to CustomBrowser, and that script's
            // record is what openedUrls reads.
            Settings.SetValue("SugarCRM Plug-in", "UseDefaultBrowser", "F");
            Settings.SetValue("SugarCRM Plug-in", "CustomBrowser", Path.Combine(RepositoryRoot, "stubs", "record-url.sh"));
            plugin = new SugarCrmPlugin();
        }

        public override void Dispose()
        {
            plugin.Stop();
            server.Kill();
        }

        private static Process startServer(int port, string arguments)
        {
            // arguments is appended right after the port, so it must bring its own leading space.
            return StartProcess("python3", "\"" + Path.Combine(RepositoryRoot, "stubs", "sugarcrm", "sugarcrm_server.py") + "\" --port " + port + arguments, "SugarCRM stand-in");
        }

        /// <summary>
        /// The URLs the browser stand-in opened, once there are count of them.
        /// </summary>
        private string[] openedUrls(int count)
        {
            // Polls up to 100 times, 100 ms apart (about ten seconds), until the file exists and
            // holds count lines; with count 0 it returns at once if the file exists, and only
            // after the full wait if it doesn't.
            for (int i = 0; i < 100 && (!File.Exists(urlLog) || File.ReadAllLines(urlLog).Length < count); i++)
            {
                Thread.Sleep(100);
            }
            // Whatever is there after the wait is returned, so callers check the number of lines
            // themselves.
            return File.Exists(urlLog) ? File.ReadAllLines(urlLog) : new string[0];
        }

        [Fact]
        public void StartLogsInAndListensForClickToCall()
        {
            // While started the listener accepts a TCP connection, and after Stop the connection
            // is refused.
            plugin.Start();
            new TcpClient("127.0.0.1", outboundCallsPort).Close();
            // Digits are compared without formatting, and the returned phone keeps the record's
            // own form, 555-123-4567 for the asked 5551234567.
            Assert.Equal("Ann Lee/Acme Inc/555-123-4567/Business", describe(plugin.GetContactInformation("5551234567")));
            plugin.Stop();
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", outboundCallsPort));

            // With the plain-text password option on, both Start and ReloadConfiguration must
            // still log in.
            Settings.SetValue("SugarCRM Plug-in", "SendPassworkInPlainText", "True");
            plugin.Start();
            plugin.ReloadConfiguration();
            Assert.Equal("Ann Lee/Acme Inc/555-123-4567/Business", describe(plugin.GetContactInformation("5551234567")));
        }

        [Fact]
        public void ReloadWithAChangedUrlLooksUpOnTheNewServer()
        {
            plugin.Start();
            string data = Path.Combine(TempFolder, "other.json");
            // The second server gets its own data with one user and one contact, so a result can
            // only come from the new URL.
            File.WriteAllText(data, "{\"users\": {\"sally\": \"sugar\"}, \"contacts\": [{\"id\": \"c-zed\", \"first_name\": \"Zed\", \"last_name\": \"Ray\", \"phone_work\": \"222-333-4444\"}]}");
            int port = FreePort();
            Process other = startServer(port, " --data \"" + data + "\"");
            try
            {
                Settings.SetValue("SugarCRM Plug-in", "SugarCrmUrl", "http://localhost:" + port + "/index.php");
                // After reloading, lookups go to the new server: its contact is found and the
                // first server's is not.
                plugin.ReloadConfiguration();
                Assert.Equal("Zed Ray//222-333-4444/Business", describe(plugin.GetContactInformation("2223334444")));
                Assert.Null(plugin.GetContactInformation("5551234567"));
            }
            finally
            {
                // The plug-in is stopped before the second server is killed; Dispose stops it
                // again afterwards.
                plugin.Stop();
                other.Kill();
            }
        }

        [Fact]
        public void WrongPasswordEndsInTheStartError()
        {
            Settings.SetCryptedValue("SugarCRM Plug-in", "Password", "wrong");

            ApplicationException error = Assert.Throws<ApplicationException>(() => plugin.Start());

            Assert.Equal("Error starting the SugarCRM plug-in: Login attempt failed please check the username and password", error.Message);
        }

        [Fact]
        public void LookupSearchesTheModulesInTheConfiguredOrder()
        {
            // Formatting in stored numbers is ignored: spaces, dots, a +1 (444) prefix and the 04
            // prefix all match the plain digits asked for.
            Assert.Equal("Ann Lee/Acme Inc/555 987 6543/Mobile", describe(plugin.GetContactInformation("5559876543")));
            Assert.Equal("Bob Stone/Stone & Sons/04 11 12 22 33/Home", describe(plugin.GetContactInformation("0411122233")));
            Assert.Equal("Kim Park/Initech/+1 (444) 555-6666/Mobile", describe(plugin.GetContactInformation("4445556666")));
            Assert.Equal("Gil Bates/Initech/444-555-0000/Business", describe(plugin.GetContactInformation("4445550000")));
            Assert.Null(plugin.GetContactInformation("13337778888"));
            Assert.Null(plugin.GetContactInformation("99"));

            // Leads at 0, accounts at 1 and contacts at 2 change which record wins: 4445550000 now
            // gives the lead, and 13337778888, found by nothing with the defaults, is now found as
            // an account.
            Settings.SetValue("SugarCRM Plug-in", "LookupContactsOrder", "2");
            Settings.SetValue("SugarCRM Plug-in", "LookupLeadsOrder", "0");
            Settings.SetValue("SugarCRM Plug-in", "LookupAccountsOrder", "1");
            Assert.Equal("Kim Park/Initech/4445550000/Business", describe(plugin.GetContactInformation("4445550000")));
            Assert.Equal(" /Globex/333.777.8888/Business", describe(plugin.GetContactInformation("13337778888")));
            // A plain lookup opens no URL while the call-log option is off.
            Assert.Empty(openedUrls(0));

            Settings.SetValue("SugarCRM Plug-in", "OpenCallLogOnCallStart", "T");
            plugin.GetContactInformation("4445556666");
            // With OpenCallLogOnCallStart set, a lookup opens an inbound call log for the lead it
            // found, with a 15-minute duration and the start as dd-MM-yyyy, then %20 and the time.
            Assert.Matches(@"/index\.php\?module=Calls&action=EditView&return_module=Calls&return_action=DetailView&direction=Inbound&date_start=\d\d-\d\d-\d{4}%20\d\d:\d\d&duration_hours=0&duration_minutes=15&parent_type=Leads&parent_name=Kim\+Park&parent_id=l-kim$", openedUrls(1).Single());
        }

        [Fact]
        public void ShowRecordOpensItsDetailView()
        {
            plugin.ShowContactRecord(plugin.GetContactInformation("5551234567"));
            // Accounts get an order so 3337778888 resolves to the account, whose DetailView is
            // then opened.
            Settings.SetValue("SugarCRM Plug-in", "LookupAccountsOrder", "2");
            plugin.ShowContactRecord(plugin.GetContactInformation("3337778888"));

            string[] urls = openedUrls(2);
            Assert.EndsWith("/index.php?module=Contacts&offset=1&return_module=Contacts&action=DetailView&record=c-ann", urls[0]);
            Assert.EndsWith("/index.php?module=Accounts&offset=1&return_module=Accounts&action=DetailView&record=a-globex", urls[1]);
            // A contact built by hand rather than returned by a lookup can't be shown and throws.
            ApplicationException error = Assert.Throws<ApplicationException>(() => plugin.ShowContactRecord(new SOLLAVEX.CRM.Contact("", "", "", "", "", "", new Phone("99"), "")));
            Assert.Equal("The contact could not be found in SugarCRM.", error.Message);
        }

        [Fact]
        public void CreatedContactFollowsTheFieldMapping()
        {
            // Job title is mapped to the custom field department; the lookup still returns CEO as
            // JobTitle, so the mapping is applied when writing and when reading.
            Settings.SetValue("SugarCRM Plug-in", "FieldMappingJobTitle", "custom field");
            Settings.SetValue("SugarCRM Plug-in", "FieldMappingCustomJobTitle", "department");

            plugin.CreateContactRecord(new SOLLAVEX.CRM.Contact("Zoe", "Quinn", "Qco", "CEO", "zoe@q.example", "2 High St", new Phone("7778889999", PhoneTypes.Home), ""));

            // Creating opens the new record's edit view, with a 36-character id made of hex digits
            // and dashes.
            Assert.Matches(@"/index\.php\?module=Contacts&action=EditView&return_module=Contacts&return_action=index&record=[0-9a-f-]{36}$", openedUrls(1).Single());
            SOLLAVEX.CRM.Contact created = plugin.GetContactInformation("7778889999");
            Assert.Equal("Zoe Quinn/Qco/7778889999/Home", describe(created));
            Assert.Equal("CEO", created.JobTitle);
            Assert.Equal("2 High St", created.Address);
        }

        [Fact]
        public void StoredCallOpensTheCallLogWithItsRoundedDuration()
        {
            DateTime start = new DateTime(2026, 3, 1, 9, 5, 0);
            // The outbound call lasts 98 minutes, and the expected URL carries duration_hours=1
            // and duration_minutes=30.
            plugin.StoreCallInformation(new CallInformation(plugin.GetContactInformation("5551234567"), CallTypes.Outbound, CallStates.Answered, start, start.AddMinutes(98)));
            // An unknown number is logged instead of thrown and opens no URL, since exactly one
            // URL is expected.
            plugin.StoreCallInformation(new CallInformation(new SOLLAVEX.CRM.Contact("", "", "", "", "", "", new Phone("99"), ""), CallTypes.Inbound, CallStates.NotAnswered, start, start));

            // date_start is dd-MM-yyyy followed by %20 and the time, and the parent is the contact
            // found for the number.
            Assert.EndsWith("?module=Calls&action=EditView&return_module=Calls&return_action=DetailView&direction=Outbound&date_start=01-03-2026%2009:05&duration_hours=1&duration_minutes=30&parent_type=Contacts&parent_name=Ann+Lee&parent_id=c-ann", openedUrls(1).Single());
            Assert.EndsWith("Error storing call information: contact with phone number '99' could not be found.", LastLogLine("SugarCRM.log"));
        }

        [Fact]
        public void ClickToCallRaisesTheOutboundCallRequest()
        {
            SOLLAVEX.CRM.Contact requested = null;
            // The plug-in raises OnOutboundCallRequest with the contact named in a browser
            // request.
            plugin.OnOutboundCallRequest += (sender, contact) => requested = contact;
            plugin.Start();
            WebClient browser = new WebClient();
            string url = "http://localhost:" + outboundCallsPort + "/";

            // Each request names a record type, a phone field and an id; the reply page states
            // which number is being called or why the call failed.
            Assert.Contains("Calling 555-123-4567...", browser.DownloadString(url + "?type=contact&phone_type=phone_work&id=c-ann"));
            Assert.Equal("Ann Lee/Acme Inc/555-123-4567/Business", describe(requested));
            Assert.Contains("Calling 333.777.8888...", browser.DownloadString(url + "?type=account&phone_type=phone_office&id=a-globex"));
            // A bad type, an unknown id, an empty phone field and a missing parameter each come
            // back as a distinct error text.
            Assert.Contains("Error making the call: Invalid record type: bogus", browser.DownloadString(url + "?type=bogus&phone_type=phone_work&id=c-ann"));
            Assert.Contains("Error making the call: The contact record could not be found.", browser.DownloadString(url + "?type=contact&phone_type=phone_work&id=nobody"));
            Assert.Contains("Error making the call: The record has no number for this phone.", browser.DownloadString(url + "?type=lead&phone_type=phone_fax&id=l-kim"));
            Assert.Contains("Error making the call: Invalid request format.", browser.DownloadString(url + "?type=contact"));

            Settings.SetCryptedValue("SugarCRM Plug-in", "Password", "wrong");
            // A failed reload leaves the listener answering but logged out, so requests then
            // report that nobody is logged in.
            Assert.Throws<ApplicationException>(() => plugin.ReloadConfiguration());
            Assert.Contains("Error making the call: Not logged in to SugarCRM.", browser.DownloadString(url + "?type=contact&phone_type=phone_work&id=c-ann"));
        }

        [Fact]
        public void StateIsVerifiedAndTheTrialIsShown()
        {
            // Verification succeeds against the running server without Start being called first.
            plugin.VerifyPluginState();

            Assert.StartsWith("Trial version, it expires on ", plugin.GetAdditionalWorkingStatusInformation());
        }

        [Fact]
        public void ConfigurationControlLoadsAndSavesItsSettings()
        {
            // Orders 0, 1 and 2 list Accounts, Contacts and Leads in that order, and the email
            // mapping shows both the custom-field choice and the field name.
            Settings.SetValue("SugarCRM Plug-in", "LookupAccountsOrder", "0");
            Settings.SetValue("SugarCRM Plug-in", "LookupContactsOrder", "1");
            Settings.SetValue("SugarCRM Plug-in", "LookupLeadsOrder", "2");
            Settings.SetValue("SugarCRM Plug-in", "FieldMappingEMail", "custom field");
            Settings.SetValue("SugarCRM Plug-in", "FieldMappingCustomEMail", "email2");
            Control control = new SugarCrmPlugin().GetConfigurationControl();
            Form form = Show(control);

            Assert.Equal("sugar", Find<TextBox>(control, "txtPassword").Text);
            Assert.Equal(new[] { "Accounts", "Contacts", "Leads" }, Find<ListBox>(control, "lookupOrderListBox").Items.Cast<string>());
            Assert.False(Find<CheckBox>(control, "chkBoxUseDefaultBrowser").Checked);
            Assert.Equal("custom field", Find<ComboBox>(control, "comboMapEMail").SelectedItem);
            Assert.Equal("email2", Find<TextBox>(control, "txtMapCustomEMail").Text);

            // Unchecking accounts and leads leaves only contacts, with moving down disabled; leads
            // is then checked again and saved after contacts.
            Find<CheckBox>(control, "chkLookupAccounts").Checked = false;
            Find<ListBox>(control, "lookupOrderListBox").SelectedIndex = 0;
            Find<CheckBox>(control, "chkLookupLeads").Checked = false;
            Assert.False(Find<Button>(control, "moveDownButton").Enabled);
            Find<CheckBox>(control, "chkLookupLeads").Checked = true;
            // Blank compare length and timeout are saved as 7 and 20.
            Find<MaskedTextBox>(control, "txtMaxCompareLength").Text = "";
            Find<MaskedTextBox>(control, "txtTimeout").Text = "";
            Find<CheckBox>(control, "chkSendPasswordInPlainText").Checked = true;
            Find<CheckBox>(control, "chkBoxOpenCallLog").Checked = true;
            // Choosing email1 replaces the custom mapping, yet the stored custom field name email2
            // is kept.
            Find<ComboBox>(control, "comboMapEMail").SelectedItem = "email1";
            Find<TextBox>(control, "txtPassword").Text = "new";
            ((PluginConfigurationControl)control).Save();
            form.Close();

            Assert.Equal("new", Settings.GetCryptedValue("SugarCRM Plug-in", "Password", ""));
            Assert.Equal("True", Settings.GetValue("SugarCRM Plug-in", "SendPassworkInPlainText", ""));
            Assert.Equal("T", Settings.GetValue("SugarCRM Plug-in", "OpenCallLogOnCallStart", ""));
            Assert.Equal("7", Settings.GetValue("SugarCRM Plug-in", "MaxCompareLength", ""));
            Assert.Equal("20", Settings.GetValue("SugarCRM Plug-in", "ConnectionTimeout", ""));
            Assert.Equal("-1", Settings.GetValue("SugarCRM Plug-in", "LookupAccountsOrder", ""));
            Assert.Equal("0", Settings.GetValue("SugarCRM Plug-in", "LookupContactsOrder", ""));
            Assert.Equal("1", Settings.GetValue("SugarCRM Plug-in", "LookupLeadsOrder", ""));
            Assert.Equal("email1", Settings.GetValue("SugarCRM Plug-in", "FieldMappingEMail", ""));
            Assert.Equal("email2", Settings.GetValue("SugarCRM Plug-in", "FieldMappingCustomEMail", ""));
            // CustomBrowser is left untouched in the control and saved unchanged.
            Assert.Equal(Path.Combine(RepositoryRoot, "stubs", "record-url.sh"), Settings.GetValue("SugarCRM Plug-in", "CustomBrowser", ""));
        }

        [Fact]
        public void ProgramRelaysCallsAndDialRequestsToThePlugin()
        {
            StringWriter output = new StringWriter();
            SOLLAVEX.CRM.Program program = new SOLLAVEX.CRM.Program(plugin, output);
            plugin.Start();
            // The listener must be running for the dial request below, so Start comes first; the
            // commands cover an outbound call, an unknown caller, show, create and status.
            foreach (string line in new[] { "arrive 5551234567 O c1", "connect O c1", "end O c1", "arrive 99 I c2", "show 5551234567", "create Zoe Quinn Qco CEO zoe@q.example \"2 High St\" 7778889999 Mobile", "status" })
            {
                Assert.True(program.Execute(line));
            }
            // A dial request arriving on the listener is printed by Program as a line of its own,
            // after the status line.
            new WebClient().DownloadString("http://localhost:" + outboundCallsPort + "/?type=lead&phone_type=phone_mobile&id=l-kim");
            Form form = program.CreateConfigurationForm();
            form.Show();
            Find<MaskedTextBox>(form, "txtTimeout").Text = "30";
            ((Button)form.AcceptButton).PerformClick();
            program.Execute("quit");

            string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Caller c2 is never ended, so only five call lines come before the status.
            Assert.Equal(new[] { "Caller 5551234567: Ann Lee, Acme Inc, Business", "Call c1 answered.", "Call c1 ended.", "Call c1 stored.", "Nobody was found for 99." }, lines.Take(5));
            Assert.StartsWith("Status: working. Trial version, it expires on ", lines[5]);
            Assert.Equal("Dial request: +1 (444) 555-6666 (Kim Park, Initech, Mobile)", lines[6]);
            // Three URLs in order: the outbound call log, the contact's detail view and the new
            // contact's edit view.
            string[] urls = openedUrls(3);
            Assert.Contains("&direction=Outbound&", urls[0]);
            Assert.EndsWith("&action=DetailView&record=c-ann", urls[1]);
            Assert.Contains("module=Contacts&action=EditView", urls[2]);
            // The form's title names the CRM, and its accept button saved the timeout.
            Assert.Equal("SugarCRM", form.Text);
            Assert.Equal("30", Settings.GetValue("SugarCRM Plug-in", "ConnectionTimeout", ""));
        }
    }
}
