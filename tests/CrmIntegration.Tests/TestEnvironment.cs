/*
 * Prepares a shared test setup and helpers for driving the integration program. The static
 * constructor runs once per test run. It walks up from the output folder to the folder holding the
 * solution file, keeps a copy of the user's settings file to put back at process exit, and records
 * the install path in the registry. Each test instance gets its own temp folder and starts with no
 * settings file. Parallel test runs are off because every test uses the same settings file and
 * registry value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SOLLAVEX.CRM;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CrmIntegration.Tests
{
    /// <summary>
    /// Each test class starts from here: settings and logs in a folder of their own, the install
    /// folder recorded as the integration program records it, and helpers for the stand-ins.
    /// </summary>
    public abstract class TestEnvironment : IDisposable
    {
        public static readonly string RepositoryRoot;
        public static readonly string AppData;
        public static readonly string InstallPath = AppDomain.CurrentDomain.BaseDirectory;

        static TestEnvironment()
        {
            string folder = InstallPath;
            // The tests must run from inside the repository tree, since the loop climbs one folder
            // per pass until the solution file appears.
            while (!File.Exists(Path.Combine(folder, "CrmIntegration.slnx")))
            {
                folder = Path.GetDirectoryName(folder);
            }
            RepositoryRoot = folder;
            AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The user's own settings come back when the tests end.
            string settingsFile = new ConfigurationManager("3CX CRM Integration.ini").FilePath;
            // Null means there was no settings file, so at exit the file is only deleted and not
            // written back.
            string[] userSettings = File.Exists(settingsFile) ? File.ReadAllLines(settingsFile) : null;
            // Runs once, after all tests, and removes whatever settings the tests left before
            // restoring the saved lines.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                File.Delete(settingsFile);
                if (userSettings != null)
                {
                    File.WriteAllLines(settingsFile, userSettings);
                }
            };
            // Writing under LocalMachine needs administrative rights.
            Registry.LocalMachine.CreateSubKey(@"Software\3CX\CRM").SetValue("InstallPath", InstallPath);
        }

        protected ConfigurationManager Settings = new ConfigurationManager("3CX CRM Integration.ini");
        protected string TempFolder = Path.Combine(Path.GetTempPath(), "crm-test-" + Guid.NewGuid().ToString("N"));

        protected TestEnvironment()
        {
            Directory.CreateDirectory(TempFolder);
            // Deleting the file means each test starts from default settings.
            File.Delete(Settings.FilePath);
        }

        public virtual void Dispose()
        {
        }

        protected static string describe(SOLLAVEX.CRM.Contact contact)
        {
            // Gives text such as "First Last/Company/Number/Type" that tests can compare in one
            // assertion, and gives null for a null contact.
            return contact == null ? null : contact.FirstName + " " + contact.LastName + "/" + contact.Company + "/" + contact.Phone.Number + "/" + contact.Phone.Type;
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read back and then released for
            // the caller to bind.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static Process StartProcess(string fileName, string arguments, string waitForLine)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            Process process = Process.Start(info);
            string line;
            // Reads output until a line contains waitForLine. If the output ends first, line is
            // null and the assertion below fails the test.
            while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains(waitForLine))
            {
            }
            Assert.NotNull(line);
            return process;
        }

        public static string LastLogLine(string fileName)
        {
            string[] lines = File.ReadAllLines(Path.Combine(AppData, "Northwind CRM Integration", "Logs", fileName));
            // An empty log file throws here, because the index becomes -1.
            return lines[lines.Length - 1];
        }

        /// <summary>
        /// Shows the control in a form, so its buttons can be clicked.
        /// </summary>
        public static Form Show(Control control)
        {
            Form form = new Form();
            form.ClientSize = control.Size;
            form.Controls.Add(control);
            form.Show();
            // Lets the form handle its pending messages, so it is laid out before any click.
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and takes the first match. It throws if no control has that
            // name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs modal: calls step on each tick of a timer, with the forms then open, until it
        /// returns true or ten seconds pass.
        /// </summary>
        public static void WhileModal(Func<bool> step, Action modal)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            DateTime deadline = DateTime.Now.AddSeconds(10);
            timer.Tick += (sender, e) =>
            {
                if (DateTime.Now > deadline)
                {
                    timer.Stop();
                    // The open forms are copied first because closing a form changes
                    // Application.OpenForms during the loop. Closing them ends the modal loop, so
                    // modal returns.
                    foreach (Form form in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>()))
                    {
                        form.Close();
                    }
                }
                else if (step())
                {
                    timer.Stop();
                }
            };
            timer.Start();
            modal();
            // Stops the timer when modal returns before step has succeeded.
            timer.Stop();
        }
    }
}
