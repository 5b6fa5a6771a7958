using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using UCClient;
using UCClient.Interfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UCCA.Tests
{
    /// <summary>
    /// Runs Form1 as Program does, on a UI thread of its own, with the saved setup and the client
    /// configs in a new temporary folder, and drives it through its controls as a user would.
    /// </summary>
    public class Ui
    {
        private static Exception uiError;

        public Form1 Form;
        public string Home;

        static Ui()
        {
            Application.ThreadException += (s, e) => uiError = uiError ?? e.Exception;
        }

        public static string NewHome()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ucca-" + Guid.NewGuid())).FullName;
        }

        public static void Run(Action<Ui> body, string home = null)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var ui = new Ui { Home = home ?? NewHome() };
                try
                {
                    uiError = null;
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(ui.Home, "data"));
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.Combine(ui.Home, "config")).FullName);
                    ui.Form = new Form1();
                    ui.Form.Show();
                    ui.Until(() => !ui.Get<Label>("lblWait").Visible);
                    body(ui);
                    if (!ui.Form.IsDisposed)
                        ui.Form.Close();
                    Application.DoEvents();
                    error = uiError;
                }
                catch (Exception ex)
                {
                    error = ex;
                    ui.Form?.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public void Set(string name, string text)
        {
            Get<Control>(name).Text = text;
        }

        public void Click(string name)
        {
            Get<Button>(name).PerformClick();
        }

        public string[] Events
        {
            get { return Get<ListBox>("listBoxEvents").Items.Cast<object>().Select(item => "" + item).ToArray(); }
        }

        public string Errors
        {
            get { return Get<TextBox>("textBoxErrors").Text; }
        }

        /// <summary>The log of the add-in instance that Form1 holds.</summary>
        public string AddinLog()
        {
            var addin = (IComponent)typeof(Form1).GetField("idPlugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
            return ((dbPacket)addin.GetProperty("Log")).OuterXml;
        }

        /// <summary>Pumps the UI until done holds; what a UI handler throws fails the test.</summary>
        public void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                if (uiError != null)
                    ExceptionDispatchInfo.Capture(uiError).Throw();
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Waits for an event that contains text and returns it.</summary>
        public string Logged(string text)
        {
            string found = null;
            Until(() => (found = Events.FirstOrDefault(e => e.Contains(text))) != null);
            return found;
        }

        public static void Raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { e });
        }

        /// <summary>Chooses the add-in that Form1's scan found and creates it.</summary>
        public void Create()
        {
            var addins = Get<ComboBox>("comboBoxAddins");
            addins.SelectedIndex = 0;
            Raise(addins, "OnSelectionChangeCommitted", EventArgs.Empty);
            Click("buttonCreate");
        }

        /// <summary>Creates the add-in over a copy of the shipped data, and loads it.</summary>
        public void Load()
        {
            Create();
            string data = Path.Combine(Home, "contacts.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "contacts.xml"), data, true);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "alice.png"), Path.Combine(Home, "alice.png"), true);
            Set("textBoxConfig", "<Configuration><DataFile>" + data + "</DataFile></Configuration>");
            Click("buttonLoad");
            Logged("<Contacts>3</Contacts>");
        }

        /// <summary>Answers the next visible dialog of type T that fits, once it shows.</summary>
        public static void When<T>(Action<T> act, Func<T, bool> fits = null) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (fits == null || fits(f)));
                if (form == null)
                    return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        /// <summary>Answers the next file dialog with path, as a user types it and opens it.</summary>
        public static void WhenFileDialog(string path)
        {
            When<Form>(dlg =>
            {
                dlg.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
                dlg.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            }, dlg => dlg.GetType().Name == "DialogForm");
        }
    }
}
