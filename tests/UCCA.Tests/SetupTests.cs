/*
 * Checks the harness's setup tools: the Connect config dialog built from the add-in's config
 * pages, and translation of that dialog. It also covers creating an instance from a device in the
 * user's Settings.xml, the -genxml catalogue written by a separate process, timing creation of
 * each listed class, and the double-click search on the telephone label. Dialogs are answered by
 * handlers registered, through ConnectConfig or Ui.When, before the click that opens them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace UCCA.Tests
{
    public class SetupTests
    {
        // Opens Connect config..., lets look read the dialog, and closes it with the button named.
        private static void ConnectConfig(Ui ui, Action<FormConfigPages> look, string button)
        {
            // The handler is registered before the click so it is in place when the dialog opens.
            // It reads first and presses the button last, because the button closes the dialog.
            Ui.When<FormConfigPages>(dlg =>
            {
                look(dlg);
                ((Button)dlg.Controls.Find(button, true)[0]).PerformClick();
            });
            ui.Click("buttonConfigNew");
        }

        [Fact]
        public void ConnectConfigGathersEveryPage()
        {
            Ui.Run(ui =>
            {
                ui.Create();
                string[] tabs = null;
                string caption = null;
                Func<FormConfigPages, string[]> pages = dlg => ((TabControl)dlg.Controls.Find("tabControlPages", true)[0]).TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                ConnectConfig(ui, dlg =>
                {
                    tabs = pages(dlg);
                    caption = dlg.Text + dlg.Icon.Width;
                    // The first page holds a single text box and the second a single check box.
                    // Changing both shows that OK gathers every page into the config.
                    dlg.Controls.OfType<TabControl>().Single().TabPages[0].Controls[0].Controls.OfType<TextBox>().Single().Text = "other.xml";
                    dlg.Controls.OfType<TabControl>().Single().TabPages[1].Controls[0].Controls.OfType<CheckBox>().Single().Checked = false;
                }, "buttonOK");
                // Worked case: the box set to other.xml and the unticked check box come back as
                // DataFile other.xml and ShowAppointments 0, ahead of ShortName. The same values
                // are saved to UCCA.config in the test home.
                Assert.Equal(new[] { "Data file", "Display" }, tabs);
                Assert.Equal("Local CRM addin configuration32", caption);
                string config = ui.Get<TextBox>("textBoxConfig").Text;
                Assert.StartsWith("<Configuration><DataFile>other.xml</DataFile><ShowAppointments>0</ShowAppointments><ShortName>Addins.LocalCrm.ContactsAddin</ShortName>", config);
                Assert.Contains("<ShowAppointments>0</ShowAppointments>", File.ReadAllText(Path.Combine(ui.Home, "data", "UCCA", "UCCA.config")));

                ConnectConfig(ui, dlg => { }, "buttonCancel");
                ui.Logged("Cancel");

                // With ill-formed config text the dialog still opens, with no tabs, and the
                // XmlException is logged as thrown.
                ui.Set("textBoxConfig", "<Configuration><DataFile>");
                ConnectConfig(ui, dlg => tabs = pages(dlg), "buttonCancel");
                ui.Logged("THREW System.Xml.XmlException");
                Assert.Empty(tabs);
            });
        }

        [Fact]
        public void LanguageTranslatesTheConfigDialogUntilCleared()
        {
            Ui.Run(ui =>
            {
                ui.Create();
                var languages = ui.Get<ComboBox>("comboBoxLanguage");
                // Adding DE and selecting it switches translation; the Translation class then
                // reads DE.dct from the output folder.
                languages.Items.Add("DE");
                languages.SelectedItem = "DE";
                ui.Logged("Set translation to DE");
                string texts = null;
                Func<FormConfigPages, string> read = dlg => dlg.Controls.Find("buttonCancel", true)[0].Text + " " + dlg.Controls.Find("tabControlPages", true)[0].Controls[0].Text;
                ConnectConfig(ui, dlg => texts = read(dlg), "buttonCancel");
                Assert.Equal("Abbrechen Datendatei", texts);

                // Clearing the language is expected to bring back the untranslated captions.
                languages.Text = "";
                ConnectConfig(ui, dlg => texts = read(dlg), "buttonCancel");
                Assert.Equal("Cancel Data file", texts);
            });
        }

        [Fact]
        public void ClientConfigCreatesItsAddinWithItsDevice()
        {
            string home = Ui.NewHome();
            string device = "<CRM1><Name>Office CRM</Name><ShortName>Addins.LocalCrm.ContactsAddin</ShortName><DataFile>contacts.xml</DataFile></CRM1>";
            Directory.CreateDirectory(Path.Combine(home, "config", "Phone"));
            // Settings.xml holds two devices. The second has no ShortName and is not listed; the
            // first is captioned with its Name and the folder name.
            File.WriteAllText(Path.Combine(home, "config", "Phone", "Settings.xml"), "<User><Devices>" + device + "<Other><Name>x</Name></Other></Devices></User>");
            Ui.Run(ui =>
            {
                var configs = ui.Get<ComboBox>("comboBoxClientConfig");
                Assert.Equal(new[] { "Office CRM (Phone)" }, configs.Items.Cast<string>());
                // Choosing the device creates its instance, and the config box gets the device
                // element unchanged, keeping its own element name.
                configs.SelectedIndex = 0;
                ui.Logged("Created instance of Addins.LocalCrm.ContactsAddin");
                Assert.Equal("Local CRM (CLEAM-)", ui.Get<ComboBox>("comboBoxAddins").Text);
                Assert.Equal(device, ui.Get<TextBox>("textBoxConfig").Text);
            }, home);
        }

        [Fact]
        public void GenxmlWritesTheAddinCatalogueToTheDesktop()
        {
            string home = Ui.NewHome();
            Directory.CreateDirectory(Path.Combine(home, "Desktop"));
            // UCCA.exe runs under mono as a separate process, with HOME and the XDG folders
            // pointed into the fresh home, so the Desktop it writes to is the one created above.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UCCA.exe") + "\" -genxml") { UseShellExecute = false };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Directory.CreateDirectory(Path.Combine(home, ".config")).FullName;
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, "data");
            string fn = Path.Combine(home, "Desktop", "addins.xml");
            var doc = new XmlDocument();
            using (var ucca = Process.Start(start))
            {
                try
                {
                    // The file is polled every 100 ms for up to 200 tries, about 20 seconds. Read
                    // and parse errors while it is absent or half written are ignored until it
                    // loads.
                    for (int i = 0; i < 200 && doc.DocumentElement == null; i++)
                    {
                        Thread.Sleep(100);
                        try { doc.Load(fn); } catch (IOException) { } catch (XmlException) { }
                    }
                }
                finally
                {
                    // Killing the process in finally stops it even when polling times out or
                    // throws.
                    ucca.Kill();
                }
            }
            Assert.Equal("<addins><App><Name>Addins.LocalCrm.ContactsAddin</Name><Filename>Addins.LocalCrm.dll</Filename><Description>Local CRM</Description>" +
                "<Capabilities><Live>1</Live><Cache>1</Cache><Dial>1</Dial></Capabilities><Status>Standard</Status><Manufacturer>(Unknown)</Manufacturer><Market>(Unknown)</Market></App></addins>",
                doc.OuterXml);
        }

        [Fact]
        public void TimeCreatesEachClassOrLogsWhyNot()
        {
            Ui.Run(ui =>
            {
                ui.Create();
                // A class name the dll does not contain is added, to show that a failed creation
                // is logged and timing goes on to the rest.
                ui.Get<ComboBox>("comboBoxClass").Items.Add("Addins.LocalCrm.Missing");
                // as under a debugger: a control touched off its own thread throws
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    ui.Click("buttonTime");
                    // Each class gets one log line: a millisecond count for the real class, and
                    // the error message for the missing one.
                    Assert.Matches("^Addins.LocalCrm.ContactsAddin: [0-9]+ milliseconds$", ui.Logged("Addins.LocalCrm.ContactsAddin: "));
                    Assert.Equal("Addins.LocalCrm.Missing: Object reference not set to an instance of an object", ui.Logged("Addins.LocalCrm.Missing: "));
                }
                finally
                {
                    // The flag is static, so it is reset here to keep it from affecting later
                    // tests.
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
            });
        }

        [Fact]
        public void DoubleClickOnTelRunsFindSql()
        {
            Ui.Run(ui =>
            {
                ui.Load();
                ui.Set("textBoxFindTel", "+44 20 7946 0002");
                ui.Set("textBoxFindWho", "5");
                // A double-click on label3 is expected to search with the telephone and who texts.
                // The matching contact's XML becomes the first event, and the error list reports 1
                // found.
                Ui.Raise(ui.Get<Label>("label3"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Contains("<Name>Bob Baker</Name>", ui.Events[0]);
                Assert.Contains("Search: 1 found", ui.Errors);
            });
        }
    }
}
