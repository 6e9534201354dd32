/*
 * Runs a console front end for one plug-in, picked by matching the first argument against each
 * candidate's name, then reads console lines until quit or end of input. Each line is split into
 * words, with quoted runs kept whole, and dispatched by command name and argument count. Call
 * commands go to the phone-system provider, while the other commands call the plug-in inside run,
 * so a plug-in exception is printed and the loop goes on. Handlers subscribed in the constructor
 * track each call by its ID from arrival to end, and the call is stored at its end if the plug-in
 * asks for that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using RALSALIX.CRM;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// The integration program's start: runs one plug-in, relays the phone system's call notices to
    /// it, and takes the phone system's and the user's calls as typed commands.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Printed once at start-up, and again for any unknown command or any known command given
        /// the wrong number of arguments.
        /// </summary>
        private const string usage = "Commands: arrive NUMBER I|O CALLID, connect I|O CALLID, end I|O CALLID, menu TEXT, show NUMBER, create FIRST LAST COMPANY TITLE EMAIL ADDRESS NUMBER TYPE, status, configure, quit";

        /// <summary>
        /// A call between its arrival and its end.
        /// </summary>
        private class Call
        {
            public string Number;
            /// <summary>
            /// Null when the lookup found nobody or threw; the stored call then carries only the
            /// number.
            /// </summary>
            public Contact Contact;
            public CallTypes CallType;
            /// <summary>
            /// Set only by a connect notice for this call ID; it decides Answered or NotAnswered
            /// when the call is stored.
            /// </summary>
            public bool Answered;
            /// <summary>
            /// Taken at arrival, before the lookup, so the lookup's time counts toward the call;
            /// the stored end time is taken when the end notice comes.
            /// </summary>
            public DateTime Start;
        }

        private IPlugin plugin;
        private TextWriter output;
        private CallNotifierServiceProvider phoneSystem = new CallNotifierServiceProvider();
        /// <summary>
        /// Keyed by call ID: a second arrival with the same ID replaces the first entry, and
        /// connect or end notices for an unknown ID are ignored.
        /// </summary>
        private Dictionary<string, Call> calls = new Dictionary<string, Call>();

        public Program(IPlugin plugin, TextWriter output)
        {
            this.plugin = plugin;
            this.output = output;
            // The notification events are static, so these subscriptions outlive the instance
            // until the quit command removes them.
            plugin.OnOutboundCallRequest += plugin_OnOutboundCallRequest;
            CallNotificationManager.OnCallArrived += callArrived;
            CallNotificationManager.OnCallConnected += callConnected;
            CallNotificationManager.OnCallEnded += callEnded;
            CallNotificationManager.OnMenuSelection += menuSelected;
        }

        [STAThread]
        public static void Main(string[] args)
        {
            // The directory of this assembly serves as both the resource path and the recorded
            // install path.
            string installPath = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            LocalizedResourceManager.StartupPath = installPath;
            // Recorded as the installer would, for the ACT! side of the Sage ACT! plug-in.
            Registry.LocalMachine.CreateSubKey(@"Software\3CX\CRM").SetValue("InstallPath", installPath);

            IPlugin plugin = null;
            // Both plug-ins are constructed even though only one is used; plugin stays null when
            // there is no argument or no name matches.
            foreach (IPlugin candidate in new IPlugin[] { new SageActPlugin(), new SugarCrmPlugin() })
            {
                // The name must match exactly and with the same case, e.g. SugarCRM, not sugarcrm.
                if (args.Length > 0 && candidate.GetName() == args[0])
                {
                    plugin = candidate;
                }
            }
            if (plugin == null)
            {
                Console.WriteLine("Usage: CrmIntegration.exe \"Sage ACT!\"|SugarCRM");
                return;
            }

            Program program = new Program(plugin, Console.Out);
            // Started through run, so a failing start is printed and the command loop still
            // begins.
            program.run(plugin.Start);
            Console.WriteLine(usage);
            string line;
            // Ends when Execute returns false after quit, or when ReadLine returns null at end of
            // input.
            while ((line = Console.ReadLine()) != null && program.Execute(line))
            {
            }
            // At end of input, quit still runs so the plug-in stops and the handlers are removed;
            // after a typed quit, line is not null and quit does not run twice.
            if (line == null)
            {
                program.Execute("quit");
            }
        }

        /// <summary>
        /// Runs one typed command; false once the command was quit.
        /// </summary>
        public bool Execute(string line)
        {
            List<string> words = new List<string>();
            // Group 1 is the text inside a pair of quotes and group 2 a run without whitespace, so
            // show "555 1234" gives the words show and 555 1234; "" gives an empty word.
            foreach (Match match in Regex.Matches(line, "\"([^\"]*)\"|(\\S+)"))
            {
                words.Add(match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value);
            }
            // A blank or all-whitespace line does nothing and keeps the loop going.
            if (words.Count == 0)
            {
                return true;
            }
            // The key is the name plus the argument count, so end O 17 gives end/2; a known name
            // with a different count falls to the default case.
            switch (words[0] + "/" + (words.Count - 1))
            {
                case "arrive/3":
                    phoneSystem.NotifyCallArrival(words[1], words[2], words[3]);
                    break;
                case "connect/2":
                    phoneSystem.NotifyCallConnected(words[1], words[2]);
                    break;
                case "end/2":
                    phoneSystem.NotifyCallEnded(words[1], words[2]);
                    break;
                case "show/1":
                    run(() =>
                    {
                        Contact contact = plugin.GetContactInformation(words[1]);
                        if (contact == null)
                        {
                            output.WriteLine("Nobody was found for " + words[1] + ".");
                        }
                        else
                        {
                            plugin.ShowContactRecord(contact);
                        }
                    });
                    break;
                case "create/8":
                    // Arguments map in order to first name, last name, company, title, email and
                    // address, then a phone built from the number and its type word; the last
                    // contact field is left empty.
                    run(() => plugin.CreateContactRecord(new Contact(words[1], words[2], words[3], words[4], words[5], words[6], new Phone(words[7], EnumHelper.GetPhoneType(words[8])), string.Empty)));
                    break;
                case "status/0":
                    run(() =>
                    {
                        // If the check throws, run prints the error and the working line is
                        // skipped.
                        plugin.VerifyPluginState();
                        output.WriteLine("Status: working. " + plugin.GetAdditionalWorkingStatusInformation());
                    });
                    break;
                case "configure/0":
                    // ShowDialog blocks the command loop until the window is closed.
                    CreateConfigurationForm().ShowDialog();
                    break;
                case "quit/0":
                    // The plug-in is stopped first; a failing stop is printed, and the handlers
                    // are removed anyway before false ends the loop.
                    run(plugin.Stop);
                    plugin.OnOutboundCallRequest -= plugin_OnOutboundCallRequest;
                    CallNotificationManager.OnCallArrived -= callArrived;
                    CallNotificationManager.OnCallConnected -= callConnected;
                    CallNotificationManager.OnCallEnded -= callEnded;
                    CallNotificationManager.OnMenuSelection -= menuSelected;
                    return false;
                default:
                    // Any line whose first word is menu and that has text after it lands here,
                    // whatever its word count.
                    if (words[0] == "menu" && words.Count > 1)
                    {
                        // The text after menu is taken from the raw line rather than the words, so
                        // menu  Sales  Report passes Sales  Report with its inner spacing and any
                        // quotes kept.
                        phoneSystem.NotifyMenuSelection(line.Trim().Substring(4).Trim());
                    }
                    else
                    {
                        output.WriteLine(usage);
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// The configuration window: the plug-in's name, icon and configuration control; OK saves
        /// the settings and reloads them.
        /// </summary>
        public Form CreateConfigurationForm()
        {
            Form form = new Form();
            form.Text = plugin.GetName();
            form.Icon = plugin.GetIcon();
            Control control = plugin.GetConfigurationControl();
            // 35 extra pixels below the control hold the button row, whose top is at the control's
            // height plus 6.
            form.ClientSize = new System.Drawing.Size(control.Width, control.Height + 35);
            form.Controls.Add(control);
            Button okButton = new Button();
            okButton.Text = "OK";
            // OK sits 160 pixels left of the control's right edge and Cancel 80, for two buttons
            // side by side.
            okButton.Location = new System.Drawing.Point(control.Width - 160, control.Height + 6);
            okButton.Click += (sender, e) =>
            {
                run(() =>
                {
                    // A failing save skips the reload and is printed, but the window still closes
                    // with OK.
                    plugin.GetConfigurationControl().Save();
                    plugin.ReloadConfiguration();
                });
                // Both buttons detach the plug-in's control before closing, so it is no longer a
                // child of this form once the form closes.
                form.Controls.Remove(control);
                form.DialogResult = DialogResult.OK;
            };
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Location = new System.Drawing.Point(control.Width - 80, control.Height + 6);
            cancelButton.Click += (sender, e) =>
            {
                form.Controls.Remove(control);
                form.DialogResult = DialogResult.Cancel;
            };
            form.Controls.Add(okButton);
            form.Controls.Add(cancelButton);
            // Enter presses OK and Escape presses Cancel.
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;
            return form;
        }

        /// <summary>
        /// Runs a call of the plug-in; its error is printed and the program goes on.
        /// </summary>
        private void run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // Any exception type is caught; the text comes from ErrorHelper rather than the
                // exception's own message.
                output.WriteLine("Error: " + ErrorHelper.GetErrorDescription(ex));
            }
        }

        private void callArrived(string contactNumber, CallTypes callType, string callId)
        {
            Call call = new Call { Number = contactNumber, CallType = callType, Start = DateTime.Now };
            // Stored before the lookup, so a failing lookup still leaves the call tracked and
            // stored at its end with only the number.
            calls[callId] = call;
            run(() =>
            {
                call.Contact = plugin.GetContactInformation(contactNumber);
                output.WriteLine(call.Contact == null ? "Nobody was found for " + contactNumber + "." : "Caller " + contactNumber + ": " + describe(call.Contact));
            });
        }

        private void callConnected(CallTypes callType, string callId)
        {
            // Connect notices for calls never announced, or already ended, are ignored.
            if (calls.ContainsKey(callId))
            {
                calls[callId].Answered = true;
                output.WriteLine("Call " + callId + " answered.");
            }
        }

        private void callEnded(CallTypes callType, string callId)
        {
            Call call;
            // An end without a matching arrival, or a second end for the same ID, is ignored.
            if (!calls.TryGetValue(callId, out call))
            {
                return;
            }
            // Removed before storing, so a failing store does not leave the entry behind.
            calls.Remove(callId);
            output.WriteLine("Call " + callId + " ended.");
            run(() =>
            {
                if (plugin.HasToStoreCallInformation)
                {
                    // With no contact known, every text field is empty and the phone has only the
                    // number.
                    Contact contact = call.Contact ?? new Contact(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, new Phone(call.Number), string.Empty);
                    plugin.StoreCallInformation(new CallInformation(contact, call.CallType, call.Answered ? CallStates.Answered : CallStates.NotAnswered, call.Start, DateTime.Now));
                    output.WriteLine("Call " + callId + " stored.");
                }
            });
        }

        private void menuSelected(string selectedMenu)
        {
            output.WriteLine("Menu selected: " + selectedMenu);
        }

        private void plugin_OnOutboundCallRequest(IPlugin sender, Contact contact)
        {
            output.WriteLine("Dial request: " + contact.Phone.Number + " (" + describe(contact) + ")");
        }

        private static string describe(Contact contact)
        {
            List<string> parts = new List<string>();
            // Empty parts are skipped: first name Ann, empty last name, company Acme and type
            // Business give Ann, Acme, Business.
            foreach (string part in new string[] { (contact.FirstName + " " + contact.LastName).Trim(), contact.Company, contact.Phone.Type.ToString() })
            {
                if (!string.IsNullOrEmpty(part))
                {
                    parts.Add(part);
                }
            }
            return string.Join(", ", parts.ToArray());
        }
    }
}
