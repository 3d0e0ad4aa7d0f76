using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VALREFEN.AircraftType;
using VALREFEN.Portal;
using VALREFEN.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALREFEN.Tests
{
    [CollectionDefinition("StandIns")]
    public class StandInsCollection : ICollectionFixture<StandIns> { }

    /// <summary>
    /// The portal stand-in on the address the tests' configuration names, a folder for the logs and
    /// reports, and the simulator stand-in's sample state in it.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        public readonly Portal.Portal Portal;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "valrefen-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal-data.json");
        private readonly string[] sampleState = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sim", "state.txt"));

        public StandIns()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // Mono's settings provider reads the entry program's configuration (the test host's);
            // the settings come from this assembly's configuration, as the program's come from its.
            ClientSettingsSection settings = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/VALREFEN.Properties.Settings");
            foreach (SettingElement setting in settings.Settings)
            {
                Settings.Default[setting.Name] = setting.Value.ValueXml.InnerText;
            }
            Directory.CreateDirectory(Path.Combine(Folder, "sim"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sim", "airports.txt"), Path.Combine(Folder, "sim", "airports.txt"));
            Environment.SetEnvironmentVariable("FSUIPC_STATE", StateFile);
            Portal = new Portal.Portal(dataFile, Path.Combine(Folder, "reports"));
            Portal.Start("http://127.0.0.1:8090/");
        }

        public string StateFile => Path.Combine(Folder, "sim", "state.txt");

        public string Reports => Path.Combine(Folder, "reports");

        /// <summary>
        /// Fresh data from the stand-in's file, the program's version as the current one, an empty
        /// call list, the sample simulator state and a new log folder.
        /// </summary>
        public void Reset()
        {
            Newtonsoft.Json.JsonConvert.PopulateObject(File.ReadAllText(dataFile), Portal.Data, new Newtonsoft.Json.JsonSerializerSettings { ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace });
            Portal.Data.CurrentVersion = Portal.Data.OldestAcceptedVersion = Application.ProductVersion.Split('+', '-', ' ')[0];
            lock (Portal.Calls)
            {
                Portal.Calls.Clear();
            }
            Fly();
            Settings.Default.LogDataPath = Path.Combine(Folder, "logs" + Guid.NewGuid().ToString("N"));
            Settings.Default.AutoSend = false;
        }

        /// <summary>
        /// Sets a private static field of the program, for state that one run of it keeps.
        /// </summary>
        public static void SetStatic(Type type, string field, object value) => type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

        public string[] Calls
        {
            get
            {
                lock (Portal.Calls)
                {
                    return Portal.Calls.ToArray();
                }
            }
        }

        /// <summary>
        /// Waits for a call of the program to reach the portal stand-in.
        /// </summary>
        public string Call(string start) => Cockpit.Pump(() => Calls.Any(c => c.StartsWith(start)), 5) ? Calls.First(c => c.StartsWith(start)) : null;

        /// <summary>
        /// Writes the sample state with these raw offset lines ("0x0366 short 0") in place of the
        /// sample's lines at the same addresses.
        /// </summary>
        public void Fly(params string[] lines)
        {
            string Key(string line) => line.Split(' ')[0];
            IEnumerable<string> state = sampleState.Where(l => !lines.Any(n => Key(n) == Key(l))).Concat(lines);
            File.WriteAllText(StateFile, string.Join("\n", state) + "\n");
        }

        /// <summary>
        /// The position lines of a point in FS's raw units.
        /// </summary>
        public static string[] At(double latitude, double longitude) => new[]
        {
            "0x0560 long " + (long)(latitude * 10001750.0 * 65536.0 * 65536.0 / 90.0),
            "0x0568 long " + (long)(longitude / 360.0 * 65536.0 * 65536.0 * 65536.0 * 65536.0),
        };

        public void Dispose()
        {
            Portal.Stop();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The main window as a pilot uses it: shown, its buttons clicked, the message boxes it opens
    /// read and closed.
    /// </summary>
    public sealed class Cockpit : IDisposable
    {
        public readonly MainForm Form = new();
        public readonly List<string> Messages = new();
        private readonly System.Windows.Forms.Timer closer = new() { Interval = 50 };

        public Cockpit()
        {
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            closer.Start();
            Form.Show();
        }

        public T Control<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

        public string Text(string name) => Control<Control>(name).Text;

        public void Click(string name) => Control<Button>(name).PerformClick();

        public void Menu(string name) => Control<MenuStrip>("mnuMain").Items.OfType<ToolStripMenuItem>()
            .SelectMany(item => item.DropDownItems.OfType<ToolStripMenuItem>().Prepend(item)).Single(item => item.Name == name).PerformClick();

        public CFlight Flight => (CFlight)typeof(MainForm).GetField("flight", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public void Login(string password = "volare")
        {
            Control<TextBox>("txtCallsign").Text = "ELT001";
            Control<TextBox>("txtPassword").Text = password;
            Click("btnLogin");
        }

        /// <summary>
        /// Logs in and loads a flight: the booked one, or the row of the list.
        /// </summary>
        public CFlight Load(int row = -1)
        {
            Login();
            Control<ListBox>("lstFlights").SelectedIndex = row;
            Click("btnLoad");
            return Flight;
        }

        /// <summary>
        /// Runs the window's messages until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> until, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        public void Dispose()
        {
            closer.Dispose();
            Form.Dispose();
        }
    }
}
