/*
 * Checks the shared library pieces one behaviour at a time through their public members.
 * CallNotifierServiceProvider calls must reach the static CallNotificationManager events, with
 * call-type letters turned into CallTypes names. EnumHelper must map exact names and fall back
 * otherwise. LicenseManager must start, reject or refuse licences, using a registry key tied to a
 * product id that only these tests use. ConfigurationManager instances must share one settings
 * file, and LogHelper must stamp each line it appends. The licence tests read and write the trial
 * key in trialKeyPath directly, deleting it before or after use.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _3CXLicenseWrapper;
using Microsoft.Win32;
using SOLLAVEX.CRM;
using Xunit;

namespace CrmIntegration.Tests
{
    public class LibraryTests : TestEnvironment
    {
        /// <summary>
        /// Product id passed to every LicenseManager here; it also forms the registry path of the
        /// trial.
        /// </summary>
        private const string testProductId = "{6B1E0C52-3A47-4D0B-9C0F-7E2A1B3C4D5E}";
        /// <summary>
        /// Current-user registry path where LicenseManager is expected to keep the encrypted trial
        /// end; the tests clear or fill it directly to set up each case.
        /// </summary>
        private const string trialKeyPath = @"Software\Classes\CLSID\" + testProductId;

        [Fact]
        public void CallNoticesReachTheManagersEvents()
        {
            string seen = "";
            // Each handler appends its event name and arguments to seen, so the one final
            // assertion checks both the order of the four events and the values passed through.
            CallNotificationManager.CallArrivedNotificationHandler arrived = (number, type, id) => seen += "arrived " + number + " " + type + " " + id + ";";
            CallNotificationManager.CallConnectedNotificationHandler connected = (type, id) => seen += "connected " + type + " " + id + ";";
            CallNotificationManager.CallEndedNotificationHandler ended = (type, id) => seen += "ended " + type + " " + id + ";";
            CallNotificationManager.MenuSelectionNotificationHandler menu = text => seen += "menu " + text + ";";
            // The manager's events are static, so the handlers are removed in finally; otherwise
            // they would keep firing in any later test that raises these events.
            CallNotificationManager.OnCallArrived += arrived;
            CallNotificationManager.OnCallConnected += connected;
            CallNotificationManager.OnCallEnded += ended;
            CallNotificationManager.OnMenuSelection += menu;
            try
            {
                CallNotifierServiceProvider provider = new CallNotifierServiceProvider();
                // The expected text shows 'I' arriving as Inbound while both 'i' and 'O' come out
                // as Outbound, so a lower-case i is not read as inbound.
                provider.NotifyCallArrival("555", "I", "c1");
                provider.NotifyCallConnected("i", "c1");
                provider.NotifyCallEnded("O", "c1");
                provider.NotifyMenuSelection("Sales");
            }
            finally
            {
                CallNotificationManager.OnCallArrived -= arrived;
                CallNotificationManager.OnCallConnected -= connected;
                CallNotificationManager.OnCallEnded -= ended;
                CallNotificationManager.OnMenuSelection -= menu;
            }
            Assert.Equal("arrived 555 Inbound c1;connected Outbound c1;ended Outbound c1;menu Sales;", seen);
        }

        [Fact]
        public void EnumHelperMapsExactTextAndFallsBack()
        {
            // Matching is case-sensitive: 'Mobile' gives Mobile, while 'mobile' falls back to
            // Other.
            Assert.Equal(PhoneTypes.Mobile, EnumHelper.GetPhoneType("Mobile"));
            Assert.Equal(PhoneTypes.Other, EnumHelper.GetPhoneType("mobile"));
            Assert.Equal(CallStates.Answered, EnumHelper.GetCallState("Answered"));
            // null gives NotAnswered and an unknown name such as 'Incoming' gives Outbound, so
            // each helper returns its own fallback instead of throwing.
            Assert.Equal(CallStates.NotAnswered, EnumHelper.GetCallState(null));
            Assert.Equal(CallTypes.Inbound, EnumHelper.GetCallType("Inbound"));
            Assert.Equal(CallTypes.Outbound, EnumHelper.GetCallType("Incoming"));
        }

        [Fact]
        public void FirstVerificationStartsA30DayTrial()
        {
            // Deleting the key makes this a first run; passing false keeps DeleteSubKeyTree from
            // throwing when the key is already absent.
            Registry.CurrentUser.DeleteSubKeyTree(trialKeyPath, false);
            LicenseManager licenseManager = new LicenseManager("TEST", testProductId, 30);

            licenseManager.VerifyLicense();

            // TrialExpiration is text in yyyy-MM-dd HH:mm:ss form, so it is parsed back before
            // being compared.
            DateTime expiration = DateTime.ParseExact(licenseManager.TrialExpiration, "yyyy-MM-dd HH:mm:ss", null);
            // The window is one minute wide and ends at now plus the 30 days given to the
            // constructor; an end written to whole seconds just before this line still falls
            // inside it.
            Assert.InRange(expiration, DateTime.Now.AddDays(30).AddMinutes(-1), DateTime.Now.AddDays(30));
            Assert.False(licenseManager.IsLicensed);
        }

        [Theory]
        [InlineData("expired")]
        [InlineData("unreadable")]
        public void ExpiredOrUnreadableTrialFailsVerification(string storedTrial)
        {
            // The expired case stores an RsaCrypter-encrypted yyyyMMddHHmmss time one minute in
            // the past; the other case stores text that isn't an encrypted value at all.
            string value = storedTrial == "expired" ? new RsaCrypter().Encrypt(DateTime.Now.AddMinutes(-1).ToString("yyyyMMddHHmmss")) : "not encrypted";
            // SetValue with a null name writes the key's default value, which is where the trial
            // is expected to be read from.
            Registry.CurrentUser.CreateSubKey(trialKeyPath).SetValue(null, value);
            LicenseManager licenseManager = new LicenseManager("TEST", testProductId, 30);

            ApplicationException error = Assert.Throws<ApplicationException>(() => licenseManager.VerifyLicense());

            // An unreadable value is reported with exactly the same message as an expired one.
            Assert.Equal("The trial period has expired. Please activate a license.", error.Message);
            Registry.CurrentUser.DeleteSubKeyTree(trialKeyPath, false);
        }

        [Fact]
        public void ActivationIsRefusedAndTheFormStaysOpen()
        {
            LicenseManager licenseManager = new LicenseManager("TEST", testProductId, 30);
            LicenseActivationForm activationForm = null;
            string shownError = null;
            bool? stayedOpen = null;
            bool clicked = false;
            bool result = true;

            // The callback keeps its progress in the captured locals, so successive calls walk
            // through the steps: read and close any message box, wait for the activation form,
            // fill it in once and click, wait for the error, then record whether the form stayed
            // open and cancel it, returning true only after that last step.
            WhileModal(() =>
            {
                Form messageBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (messageBox != null)
                {
                    // The box's text is read by reflection from the non-public msgbox_text field,
                    // so this step depends on that field in the Windows Forms implementation the
                    // tests run on.
                    shownError = messageBox.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(messageBox) as string;
                    messageBox.Close();
                    return false;
                }
                activationForm = Application.OpenForms.OfType<LicenseActivationForm>().FirstOrDefault();
                if (activationForm == null)
                {
                    return false;
                }
                Button activate = Find<Button>(activationForm, "activateButton");
                if (!clicked)
                {
                    // The activate button follows the fields: it stays disabled with the key and
                    // text boxes filled, enables once a country is picked, and disables again when
                    // the telephone is cleared, so both are required.
                    Assert.False(activate.Enabled);
                    Find<MaskedTextBox>(activationForm, "txtLicenseKey").Text = "ABCD1234EFGH5678";
                    foreach (string name in new[] { "txtCompany", "txtContactName", "txtEMail", "txtTelephone" })
                    {
                        Find<TextBox>(activationForm, name).Text = "x";
                    }
                    Assert.False(activate.Enabled);
                    Find<ComboBox>(activationForm, "comboCountries").SelectedIndex = 3;
                    Assert.True(activate.Enabled);
                    Find<TextBox>(activationForm, "txtTelephone").Text = "";
                    Assert.False(activate.Enabled);
                    Find<TextBox>(activationForm, "txtTelephone").Text = "555";
                    clicked = true;
                    // The click is posted with BeginInvoke instead of being performed here, so
                    // this callback returns before the activation runs.
                    activationForm.BeginInvoke((Action)activate.PerformClick);
                    return false;
                }
                if (shownError == null)
                {
                    return false;
                }
                stayedOpen = activationForm.Visible;
                Find<Button>(activationForm, "cancelButton").PerformClick();
                return true;
            }, () => result = licenseManager.ShowActivationForm());

            // The refusal from the licence server appears in a message box while the form stays
            // visible, and cancelling afterwards makes ShowActivationForm return false.
            Assert.StartsWith("The license could not be activated: The licence server refused", shownError);
            Assert.True(stayedOpen);
            Assert.False(result);
        }

        [Fact]
        public void SettingsWrittenByOneManagerAreReadByAnother()
        {
            // The reader is created before any write, so its later reads show that SetValue writes
            // through to the file rather than only to the writer's own state.
            ConfigurationManager writer = new ConfigurationManager("test.ini");
            ConfigurationManager reader = new ConfigurationManager("test.ini");

            writer.SetValue("A", "Key", "one");
            writer.SetValue("B", "Key", "two");
            // Writing A/Key a second time replaces 'one' with 'three', while the key of the same
            // name in section B stays separate.
            writer.SetValue("A", "Key", "three");
            writer.SetCryptedValue("A", "Password", "secret");

            Assert.Equal("three", reader.GetValue("A", "Key", "default"));
            Assert.Equal("two", reader.GetValue("B", "Key", "default"));
            Assert.Equal("default", reader.GetValue("B", "Missing", "default"));
            Assert.Equal("secret", reader.GetCryptedValue("A", "Password", ""));
            // The crypted value reads back as plain text, yet that text never appears in the file
            // itself.
            Assert.DoesNotContain("secret", File.ReadAllText(reader.FilePath));
        }

        [Fact]
        public void LogAppendsATimestampedLine()
        {
            // Two lines are logged so the check shows LastLogLine returns the newest line, not the
            // first.
            LogHelper.Log("test.log", "first");
            LogHelper.Log("test.log", "second");

            string line = LastLogLine("test.log");
            Assert.EndsWith(" - second", line);
            // The line has the form timestamp, ' - ', message; removing the known suffix leaves a
            // time that must parse and fall within the last minute.
            Assert.InRange(DateTime.Parse(line.Substring(0, line.Length - " - second".Length)), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }
    }
}
