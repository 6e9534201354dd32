/*
 * Exercises SageActPlugin against copies of a sample .adb database and its .pad file in the test's
 * temp folder, with the plug-in settings pointed at those copies. Logon, contact lookup, record
 * creation, call history, state checks, the configuration control and the console Program wrapper
 * are each driven through the plug-in's public members. Effects are checked by reading the
 * database file's text, the log or the settings back. Tests that show records first start a
 * separate ActHost process that loads the plug-in and prints what it is asked to show, then quit
 * it. The constructor builds a new plugin for each test and Dispose stops it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Act.Framework;
using RALSALIX.CRM;
using SOLLAVEX.CRM;
using Xunit;

namespace CrmIntegration.Tests
{
    public class SageActTests : TestEnvironment
    {
        /// <summary>
        /// Record id of the first sample contact; history sections and the host's output name the
        /// contact by this id.
        /// </summary>
        private const string annId = "6f1c2b0e-2d7a-4c1e-9a51-1f3b8f0c0a01";
        /// <summary>
        /// Full path of this test's copy of the database, which tests read back as text or move
        /// away.
        /// </summary>
        private string database;
        private SageActPlugin plugin;

        public SageActTests()
        {
            // The sample files are copied so tests write to the copy rather than to the
            // repository's samples.
            database = Path.Combine(TempFolder, "ActSample.adb");
            File.Copy(Path.Combine(RepositoryRoot, "stubs", "ActHost", "ActSample.adb"), database);
            File.Copy(Path.Combine(RepositoryRoot, "stubs", "ActHost", "ActSample.pad"), Path.Combine(TempFolder, "ActSample.pad"));
            // The plug-in finds the database through this .pad path and logs on as this user.
            Settings.SetValue("SageAct Plug-in", "XmlPADFile", Path.Combine(TempFolder, "ActSample.pad"));
            Settings.SetValue("SageAct Plug-in", "UserName", "Chris Huffman");
            plugin = new SageActPlugin();
        }

        public override void Dispose()
        {
            // Runs after every test, including those that never called Start, so Stop is called on
            // plug-ins that were never started.
            plugin.Stop();
        }

        /// <summary>
        /// The ACT! stand-in with this plug-in, logged on to the test's database.
        /// </summary>
        private Process startAct()
        {
            // Runs ActHost.exe under mono with the plug-in dll, the .pad file, the user name and
            // an empty password; the last argument is the ready text given to StartProcess.
            return StartProcess("mono", "\"" + Path.Combine(InstallPath, "ActHost.exe") + "\" \"" + Path.Combine(InstallPath, "RALSALIX.CRM.SageAct.dll") + "\" \"" + Path.Combine(TempFolder, "ActSample.pad") + "\" \"Chris Huffman\" \"\"", "ACT! is running");
        }

        [Fact]
        public void StartLogsOnByPadFileOrByServerAndDatabase()
        {
            // The first lookup logs on through the .pad file; the settings that follow switch to a
            // server and database name, with ACT_DATABASES pointing at the temp folder holding the
            // copy, and the same contact must still be found.
            plugin.Start();
            Assert.Equal("Ann Lee/Acme Inc/5551234567/Business", describe(plugin.GetContactInformation("5551234567")));

            Settings.SetValue("SageAct Plug-in", "IsLocalLogin", "F");
            Settings.SetValue("SageAct Plug-in", "DatabaseServer", "localhost");
            Settings.SetValue("SageAct Plug-in", "DatabaseName", "ActSample");
            Environment.SetEnvironmentVariable("ACT_DATABASES", TempFolder);
            plugin.ReloadConfiguration();
            Assert.Equal("Ann Lee/Acme Inc/5551234567/Business", describe(plugin.GetContactInformation("5551234567")));

            Settings.SetValue("SageAct Plug-in", "DatabaseServer", "elsewhere");
            // An unknown server makes ReloadConfiguration throw ApplicationException.
            Assert.Throws<ApplicationException>(() => plugin.ReloadConfiguration());
        }

        [Fact]
        public void WrongPasswordEndsInTheStartError()
        {
            // The wrong password is stored encrypted like any other, and Start puts its own prefix
            // in front of the logon failure's message.
            Settings.SetCryptedValue("SageAct Plug-in", "Password", "wrong");

            ApplicationException error = Assert.Throws<ApplicationException>(() => plugin.Start());

            Assert.Equal("Error starting the Sage ACT! plug-in: Invalid user name or password.", error.Message);
        }

        [Fact]
        public void LookupFindsContactsAndCompaniesInTheConfiguredOrder()
        {
            // None of these lookups calls Start first; only the last digits are compared, so
            // 15551234567 finds the contact stored as 5551234567, and the phone reported is the
            // number that was asked for.
            Assert.Equal("Ann Lee/Acme Inc/15551234567/Business", describe(plugin.GetContactInformation("15551234567")));
            Assert.Equal("Ann Lee/Acme Inc/5559876543/Mobile", describe(plugin.GetContactInformation("5559876543")));
            Assert.Equal("Bob Stone/Stone & Sons/4441112222/Home", describe(plugin.GetContactInformation("4441112222")));
            Assert.Equal("Bob Stone/Stone & Sons/4443334444/Other", describe(plugin.GetContactInformation("4443334444")));
            // A stored number shorter than the compare length must match whole: 2001 finds its
            // record but 12001 does not.
            Assert.Equal("Eva Short//2001/Business", describe(plugin.GetContactInformation("2001")));
            Assert.Null(plugin.GetContactInformation("12001"));
            // A company's own phone gives a record with a blank name and the company filled in,
            // which the expected text shows as ' /'.
            Assert.Equal(" /Acme Inc/5550001111/Business", describe(plugin.GetContactInformation("5550001111")));
            Assert.Equal("Gil Bates/Globex/3337778888/Business", describe(plugin.GetContactInformation("3337778888")));

            // With the default settings 3337778888 gives the contact; putting companies at 0
            // before contacts at 1 gives the company instead, -1 turns a kind of lookup off, and
            // with both off nothing is found.
            Settings.SetValue("SageAct Plug-in", "LookupContactsOrder", "1");
            Settings.SetValue("SageAct Plug-in", "LookupCompaniesOrder", "0");
            Assert.Equal(" /Globex/3337778888/Business", describe(plugin.GetContactInformation("3337778888")));
            Settings.SetValue("SageAct Plug-in", "LookupCompaniesOrder", "-1");
            Assert.Equal("Gil Bates/Globex/3337778888/Business", describe(plugin.GetContactInformation("3337778888")));
            Settings.SetValue("SageAct Plug-in", "LookupContactsOrder", "-1");
            Assert.Null(plugin.GetContactInformation("3337778888"));
        }

        [Fact]
        public void MaxCompareLengthIsAtLeastFive()
        {
            // With the default compare length 77734567 matches nothing; the setting 3 is raised to
            // 5 (the configuration control also shows 5 for it), so the last five digits 34567 now
            // match the contact's 5551234567.
            Assert.Null(plugin.GetContactInformation("77734567"));

            Settings.SetValue("SageAct Plug-in", "MaxCompareLength", "3");

            Assert.Equal("Ann Lee/Acme Inc/77734567/Business", describe(plugin.GetContactInformation("77734567")));
        }

        [Fact]
        public void ExactAndIdLookupsReportTheAskedPhone()
        {
            // ContactFinder is used directly on its own logged-on ActFramework, without the
            // plug-in.
            ActFramework actFramework = new ActFramework();
            actFramework.LogOn(Path.Combine(TempFolder, "ActSample.pad"), "Chris Huffman", "");
            ContactFinder finder = new ContactFinder(actFramework);

            // The second argument asks for an exact match, so 15551234567 no longer finds the
            // 5551234567 contact.
            Assert.Equal("Ann Lee/Acme Inc/5551234567/Business", describe(finder.GetContactInformation("5551234567", true).Contact));
            Assert.Null(finder.GetContactInformation("15551234567", true));
            // Lookups by id take a phone field name and report that field's number and type, so
            // MOBILE_PHONE on annId yields the mobile number.
            Assert.Equal("Ann Lee/Acme Inc/5559876543/Mobile", describe(finder.GetContactInformationByContactId("MOBILE_PHONE", annId).Contact));
            Assert.Equal(" /Globex/8005550199/Business", describe(finder.GetContactInformationByCompanyId("TOLL-FREE_PHONE", "9a7d3e21-5b8c-4f2a-8e11-2c4d6e8f0b02").Contact));
            // A name that isn't a contact phone field throws, and the message repeats the name.
            ApplicationException error = Assert.Throws<ApplicationException>(() => finder.GetContactInformationByContactId("PHONE", annId));
            Assert.Equal("Invalid contact phone type: PHONE", error.Message);
        }

        [Fact]
        public void ShowRecordReachesActOverRemoting()
        {
            // The host process must be running before ShowContactRecord reaches it; each show
            // makes it print one line, read back from its standard output.
            Process act = startAct();
            try
            {
                plugin.ShowContactRecord(plugin.GetContactInformation("5551234567"));
                Assert.Equal("ACT! shows contact Ann Lee (" + annId + ")", act.StandardOutput.ReadLine());
                // A company record is shown as a company, under the company's own id.
                plugin.ShowContactRecord(plugin.GetContactInformation("5550001111"));
                Assert.Equal("ACT! shows company Acme Inc (9a7d3e21-5b8c-4f2a-8e11-2c4d6e8f0b01)", act.StandardOutput.ReadLine());
            }
            finally
            {
                // quit is sent in finally so a failed assertion doesn't leave the host running;
                // once it has exited, showing a record throws the not-running error.
                act.StandardInput.WriteLine("quit");
                act.WaitForExit(20000);
            }

            ApplicationException error = Assert.Throws<ApplicationException>(() => plugin.ShowContactRecord(plugin.GetContactInformation("5551234567")));
            Assert.Equal("Sage ACT! is not running.", error.Message);
        }

        [Fact]
        public void CreatedContactIsWrittenWithItsPhoneInTheColumnOfItsType()
        {
            // The phone type picks the column: Home goes to HOME_PHONE and Other to
            // ALTERNATE_PHONE.
            plugin.CreateContactRecord(new SOLLAVEX.CRM.Contact("Zoe", "Quinn", "Qco", "CEO", "zoe@q.example", "2 High St", new Phone("7778889999", PhoneTypes.Home), string.Empty));
            plugin.CreateContactRecord(new SOLLAVEX.CRM.Contact("Max", "Other", "", "", "", "", new Phone("6665554444", PhoneTypes.Other), string.Empty));

            string text = File.ReadAllText(database);
            // The database is text made of key=value lines ended by \n, so field names and their
            // order are checked as written.
            Assert.Contains("FIRSTNAME=Zoe\nLASTNAME=Quinn\nCOMPANYNAME=Qco\nJOBTITLE=CEO\nBUSINESS_EMAIL=zoe@q.example\nBUSINESS_LINE1=2 High St\nHOME_PHONE=7778889999\n", text);
            Assert.Contains("ALTERNATE_PHONE=6665554444\n", text);
            // The new contact is found again through the normal lookup, with its phone type
            // intact.
            Assert.Equal("Zoe Quinn/Qco/7778889999/Home", describe(plugin.GetContactInformation("7778889999")));
        }

        [Fact]
        public void CallHistoryIsStoredForContactsOnly()
        {
            // A fixed start makes the START and END values predictable; the answered call lasts
            // five minutes.
            DateTime start = new DateTime(2026, 3, 1, 9, 30, 0);
            plugin.StoreCallInformation(new CallInformation(plugin.GetContactInformation("5551234567"), CallTypes.Inbound, CallStates.Answered, start, start.AddMinutes(5)));
            plugin.StoreCallInformation(new CallInformation(plugin.GetContactInformation("5559876543"), CallTypes.Outbound, CallStates.NotAnswered, start, start));
            // The third call belongs to a company record, so it is logged instead of written.
            plugin.StoreCallInformation(new CallInformation(plugin.GetContactInformation("5550001111"), CallTypes.Inbound, CallStates.Answered, start, start));

            string text = File.ReadAllText(database);
            Assert.Contains("[History]\nID=", text);
            Assert.Contains("CONTACTID=" + annId + "\nTYPE=InboundPhoneCall\nSTART=2026-03-01T09:30:00\nEND=2026-03-01T09:35:00\n", text);
            Assert.Contains("CONTACTID=" + annId + "\nTYPE=OutboundPhoneCall\n", text);
            // Splitting on [History] counts the sections: exactly two, one for each contact call.
            Assert.Equal(2, text.Split(new[] { "[History]" }, StringSplitOptions.None).Length - 1);
            Assert.EndsWith("Call history for company can't be inserted (only contacts), ignoring insertion...", LastLogLine("SageAct.log"));
        }

        [Fact]
        public void StateIsVerifiedAtMostEveryTenMinutesAndTheTrialIsShown()
        {
            // The first check passes with the database in place; the file is then moved away and
            // the second check still passes, because checks on one plug-in are at least ten
            // minutes apart.
            plugin.VerifyPluginState();
            File.Move(database, database + ".moved");

            plugin.VerifyPluginState();

            // During a trial the extra status information begins with the trial's expiry text.
            Assert.StartsWith("Trial version, it expires on ", plugin.GetAdditionalWorkingStatusInformation());
            // A new plug-in has made no check yet, so it verifies at once and fails on the missing
            // database.
            Assert.Throws<ApplicationException>(() => new SageActPlugin().VerifyPluginState());
        }

        [Fact]
        public void ConfigurationControlLoadsMovesAndSavesTheSettings()
        {
            // Server login, a password, a compare length below five and companies ordered before
            // contacts are stored so loading can be checked against them.
            Settings.SetValue("SageAct Plug-in", "IsLocalLogin", "F");
            Settings.SetCryptedValue("SageAct Plug-in", "Password", "pw");
            Settings.SetValue("SageAct Plug-in", "MaxCompareLength", "3");
            Settings.SetValue("SageAct Plug-in", "LookupContactsOrder", "1");
            Settings.SetValue("SageAct Plug-in", "LookupCompaniesOrder", "0");
            Control control = new SageActPlugin().GetConfigurationControl();
            Form form = Show(control);
            ListBox order = Find<ListBox>(control, "lookupOrderListBox");

            // Loading shows server login as index 1, decrypts the password, shows 3 raised to 5
            // and lists the lookup kinds by order, Companies (0) before Contacts (1).
            Assert.Equal(1, Find<ComboBox>(control, "comboLoginType").SelectedIndex);
            Assert.Equal("pw", Find<TextBox>(control, "txtPassword").Text);
            Assert.Equal("5", Find<MaskedTextBox>(control, "txtMaxCompareLength").Text);
            Assert.Equal(new[] { "Companies", "Contacts" }, order.Items.Cast<string>());

            Find<TabControl>(control, "mainTabControl").SelectedIndex = 1;
            order.SelectedIndex = 1;
            // Moving Contacts up puts it first; moving it down and up again leaves it first.
            Find<Button>(control, "moveUpButton").PerformClick();
            Assert.Equal(new[] { "Contacts", "Companies" }, order.Items.Cast<string>());
            Find<Button>(control, "moveDownButton").PerformClick();
            Find<Button>(control, "moveUpButton").PerformClick();
            Find<CheckBox>(control, "chkLookupCompanies").Checked = false;
            // With companies unchecked, moving down is disabled.
            Assert.False(Find<Button>(control, "moveDownButton").Enabled);
            // A blank compare length is saved as 7.
            Find<MaskedTextBox>(control, "txtMaxCompareLength").Text = "";
            Find<TabControl>(control, "mainTabControl").SelectedIndex = 0;
            Find<ComboBox>(control, "comboLoginType").SelectedIndex = 0;
            Find<TextBox>(control, "txtPassword").Text = "secret";
            ((PluginConfigurationControl)control).Save();

            // Save wrote local login as T, the new password encrypted, order 0 for contacts and -1
            // for the unchecked companies.
            Assert.Equal("T", Settings.GetValue("SageAct Plug-in", "IsLocalLogin", ""));
            Assert.Equal("secret", Settings.GetCryptedValue("SageAct Plug-in", "Password", ""));
            Assert.Equal("7", Settings.GetValue("SageAct Plug-in", "MaxCompareLength", ""));
            Assert.Equal("0", Settings.GetValue("SageAct Plug-in", "LookupContactsOrder", ""));
            Assert.Equal("-1", Settings.GetValue("SageAct Plug-in", "LookupCompaniesOrder", ""));

            bool activationFormOpened = false;
            // The register button opens the activation form; the callback closes it once it
            // appears so the click can return.
            WhileModal(() =>
            {
                LicenseActivationForm activation = Application.OpenForms.OfType<LicenseActivationForm>().FirstOrDefault();
                if (activation == null)
                {
                    return false;
                }
                activationFormOpened = true;
                activation.Close();
                return true;
            }, () => Find<Button>(control, "registerButton").PerformClick());
            Assert.True(activationFormOpened);
            form.Close();
        }

        [Fact]
        public void ProgramRelaysCallsToThePlugin()
        {
            // Program writes its replies to the writer it is given, so the output is captured in a
            // StringWriter and checked line by line.
            StringWriter output = new StringWriter();
            SOLLAVEX.CRM.Program program = new SOLLAVEX.CRM.Program(plugin, output);
            // A full inbound call for a known number, then an outbound call to an unknown one;
            // Execute returns true for each of these lines and false for quit.
            foreach (string line in new[] { "arrive 5551234567 I c1", "connect I c1", "end I c1", "arrive 999 O c2", "end O c2", "menu Sales queue" })
            {
                Assert.True(program.Execute(line));
            }
            Assert.False(program.Execute("quit"));

            // Ending the unknown caller's call prints both the end and an error, since there is no
            // contact to store the call for.
            Assert.Equal(new[] { "Caller 5551234567: Ann Lee, Acme Inc, Business", "Call c1 answered.", "Call c1 ended.", "Call c1 stored.",
                                 "Nobody was found for 999.", "Call c2 ended.", "Error: The contact could not be found in Sage ACT!.", "Menu selected: Sales queue" },
                         output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            // Call c1 was stored as inbound history on the contact's record.
            Assert.Contains("CONTACTID=" + annId + "\nTYPE=InboundPhoneCall\n", File.ReadAllText(database));
        }

        [Fact]
        public void ProgramShowsCreatesReportsAndConfigures()
        {
            StringWriter output = new StringWriter();
            SOLLAVEX.CRM.Program program = new SOLLAVEX.CRM.Program(plugin, output);
            // show needs the host process, which is quit in finally before the remaining commands
            // run.
            Process act = startAct();
            try
            {
                program.Execute("show 5551234567");
                Assert.Equal("ACT! shows contact Ann Lee (" + annId + ")", act.StandardOutput.ReadLine());
            }
            finally
            {
                act.StandardInput.WriteLine("quit");
                act.WaitForExit(20000);
            }
            // Quotes keep '2 High St' as one address argument; the last word is the phone type,
            // which decides the MOBILE_PHONE column.
            program.Execute("create Zoe Quinn Qco CEO zoe@q.example \"2 High St\" 7778889999 Mobile");
            program.Execute("status");
            // The form wraps the plug-in's control, and its accept button saves, as the stored 9
            // shows.
            Form form = program.CreateConfigurationForm();
            form.Show();
            Find<MaskedTextBox>(form, "txtMaxCompareLength").Text = "9";
            ((Button)form.AcceptButton).PerformClick();
            program.Execute("quit");

            Assert.Equal("Sage ACT!", form.Text);
            Assert.Equal("9", Settings.GetValue("SageAct Plug-in", "MaxCompareLength", ""));
            Assert.Contains("BUSINESS_LINE1=2 High St\nMOBILE_PHONE=7778889999\n", File.ReadAllText(database));
            // The captured output starts with the status line, so show and create printed nothing.
            Assert.StartsWith("Status: working. Trial version, it expires on ", output.ToString());
        }

        [Fact]
        public void ProgramAnswersATypingMistakeWithTheUsage()
        {
            StringWriter output = new StringWriter();
            SOLLAVEX.CRM.Program program = new SOLLAVEX.CRM.Program(plugin, output);

            // An unknown command, too few arguments, a menu without text and an empty line all
            // keep the program running, and three usage texts are expected for these four lines.
            Assert.True(program.Execute("dial 555"));
            Assert.True(program.Execute("arrive 555 I"));
            Assert.True(program.Execute("menu"));
            Assert.True(program.Execute(""));
            program.Execute("quit");

            Assert.Equal(3, output.ToString().Split(new[] { "Commands: arrive NUMBER I|O CALLID" }, StringSplitOptions.None).Length - 1);
        }
    }
}
