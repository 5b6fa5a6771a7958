/*
 * Drives the harness window through the add-in in Addins.LocalCrm.dll, one scenario per test, and
 * checks its controls, event list, error list and files under the test home. Each test runs inside
 * Ui.Run, which hands it a ui object. Most steps set a named control, click a named button, then
 * read or wait on ui.Events, ui.Errors or ui.Logged. Most tests call ui.Load first, and later
 * assertions rely on the data it reads: the count of three contacts, and ids 1 to 3.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UCCA.Tests
{
    public class ContactsTests
    {
        [Fact]
        public void ChoosingOrBrowsingToTheAddinListsItsClass()
        {
            Ui.Run(ui =>
            {
                var classes = ui.Get<ComboBox>("comboBoxClass");
                // The path is handed to Ui.WhenFileDialog before the browse click, so the dialog
                // that click opens already has its answer. The class list then fills with the one
                // add-in class found in that dll.
                Ui.WhenFileDialog(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Addins.LocalCrm.dll"));
                ui.Click("buttonBrowse");
                ui.Until(() => classes.Items.Count == 1);
                Assert.Equal("Addins.LocalCrm.ContactsAddin", classes.Items[0]);
                // Browsing alone lists the class but leaves Create disabled. Only after ui.Create
                // does the combo show the class as its text and the Create button turn on.
                Assert.False(ui.Get<Button>("buttonCreate").Enabled);

                ui.Create();
                Assert.Equal("Addins.LocalCrm.ContactsAddin", classes.Text);
                Assert.True(ui.Get<Button>("buttonCreate").Enabled);
            });
        }

        [Fact]
        public void CreateHandsOnTheCommonDeviceAndRestoresTheSavedConfig()
        {
            Ui.Run(ui =>
            {
                ui.Create();
                // Creating an instance is expected to log the hand-over of the common device. It
                // also fills the config box with a Configuration element that starts with the
                // class, the dll file name and the display name.
                ui.Logged("Set common device");
                Assert.StartsWith("<Configuration><ShortName>Addins.LocalCrm.ContactsAddin</ShortName><Filename>Addins.LocalCrm.dll</Filename><Name>Local CRM</Name>", ui.Get<TextBox>("textBoxConfig").Text);
                Assert.True(ui.Get<Button>("buttonEvent").Enabled);

                ui.Load();
                // Clicking Create again over a loaded instance must first destroy it. The config
                // restored afterwards names a DataFile inside ui.Home, so the config saved for the
                // class comes back rather than a fresh one.
                ui.Click("buttonCreate");
                ui.Logged("Destroying existing instance");
                Assert.Contains("<DataFile>" + ui.Home, ui.Get<TextBox>("textBoxConfig").Text);
            });
        }

        [Fact]
        public void PhoneConfigCompletesTheDataFileOrShowsWhyNot()
        {
            Ui.Run(ui =>
            {
                ui.Create();
                // With no DataFile in the config, Configure fills in contacts.xml from the program
                // folder. The result is both shown in the box and written to UCCA.config under the
                // data folder of the test home.
                ui.Click("buttonConfigure");
                string dataFile = "<DataFile>" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "contacts.xml") + "</DataFile>";
                Assert.Contains(dataFile, ui.Get<TextBox>("textBoxConfig").Text);
                Assert.Contains(dataFile, File.ReadAllText(Path.Combine(ui.Home, "data", "UCCA", "UCCA.config")));

                ui.Set("textBoxConfig", "<Configuration><DataFile>missing.xml</DataFile></Configuration>");
                // A DataFile that does not exist makes Configure return an Error packet. Its
                // Reason is logged and also added to the error list with a "Configure failed"
                // prefix.
                ui.Click("buttonConfigure");
                ui.Logged("<Error><Reason>data file not found: ");
                Assert.Contains("Configure failed: data file not found: ", ui.Errors);

                ui.Set("textBoxConfig", "<Configuration><DataFile>");
                // Ill-formed config text is not turned into a failed result; the XmlException from
                // parsing it is logged as thrown by Configure.
                ui.Click("buttonConfigure");
                ui.Logged("CONFIGURE THREW System.Xml.XmlException");
            });
        }

        [Fact]
        public void InitLoadRunsOnClickAndOnTheThreadPool()
        {
            Ui.Run(ui =>
            {
                ui.Load();
                Assert.Contains("Load: 3 contacts read", ui.Errors);

                // Clearing the list first means Logged can only match entries from the
                // right-button load. OnMouseUp is protected, so Ui.Raise is given its name to send
                // a right-button release. This path logs that it runs on the thread pool before
                // the Load result with the contact count appears.
                ui.Get<ListBox>("listBoxEvents").Items.Clear();
                Ui.Raise(ui.Get<Button>("buttonLoad"), "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                ui.Logged("Will load on threadpool...");
                ui.Logged("<Contacts>3</Contacts>");
            });
        }

        [Fact]
        public void SearchFindsByTelephoneAndFieldsWithinMax()
        {
            Ui.Run(ui =>
            {
                ui.Load();
                // Each search clears the event list, so Events[0] and Events[1] are the two lines
                // this click adds. Joining them lets one Contains check match either line.
                Func<string> search = () =>
                {
                    ui.Get<ListBox>("listBoxEvents").Items.Clear();
                    ui.Click("buttonSearch");
                    return ui.Events[0] + ui.Events[1];
                };
                ui.Set("textBoxFindTel", "020 7946 0002");
                Assert.Contains("Search done (1 results)", search());
                Assert.Contains("<Name>Bob Baker</Name>", ui.Events[0]);

                ui.Set("textBoxFindTel", "");
                // Worked case: two contacts match the where text whatever its case. A limit of 1
                // cuts the result to one, and an empty limit gives both.
                ui.Set("textBoxFindWhere", "LONDON");
                ui.Set("textBoxFindLimit", "1");
                Assert.Contains("Search done (1 results)", search());
                ui.Set("textBoxFindLimit", "");
                Assert.Contains("Search done (2 results)", search());

                // A who text that matches no contact is expected to report a second search with
                // three results rather than none.
                ui.Set("textBoxFindWho", "nobody");
                Assert.Contains("Second search (3 results)", search());
            });
        }

        [Fact]
        public void CachingCountsEachContactUntilEofOrStop()
        {
            Ui.Run(ui =>
            {
                ui.Load();
                var count = ui.Get<Label>("labelCacheCount");
                // Caching with no stop runs through every contact to the eof marker, so the count
                // label ends at the three contacts loaded.
                ui.Click("buttonCacheStart");
                ui.Logged("<eof />");
                Assert.Equal("3", count.Text);

                ui.Click("buttonCacheStart");
                ui.Click("buttonCacheStop");
                // Waiting for CacheStop in the error list makes sure the stop has been handled
                // before the label is read; the counter is then expected to be back at 0.
                ui.Until(() => ui.Errors.Contains("CacheStop"));
                Assert.Equal("0", count.Text);
            });
        }

        [Fact]
        public void GetAsksForPropertyPictureContactActionsAndMessages()
        {
            Ui.Run(ui =>
            {
                ui.Load();
                // textBoxContactId serves each kind of get: a property name, a picture id, a
                // contact id or filter XML.
                Action<string, string> get = (what, value) =>
                {
                    ui.Set("comboBoxGet", what);
                    ui.Set("textBoxContactId", value);
                    ui.Click("buttonGet");
                };
                get("property", "Name");
                ui.Logged("Local CRM");
                get("property", "NoSuchValue");
                // An unknown property shows as the text (null) at the top of the event list.
                Assert.Equal("(null)", ui.Events[0]);

                var picture = ui.Get<PictureBox>("pictureBoxPicture");
                get("picture", "1");
                Assert.Equal(32, picture.Image.Width);
                get("picture", "2");
                Assert.Null(picture.Image);
                Assert.Equal(System.Drawing.Color.Black, picture.BackColor);

                get("contact data", "3");
                ui.Logged("<Name>Carla Cruz</Name>");

                get("actions", "1");
                // The actions for contact 1 fill comboBoxAction in this order, and
                // DoActionRunsEachActionAndLogsFailures uses these names.
                Assert.Equal(new[] { "ShowContact", "AddPhoneActivity", "CreateAppointment", "ShowAppointment", "CreateContact" },
                    ui.Get<ComboBox>("comboBoxAction").Items.Cast<string>());

                get("messages", "<Filter><From>bob</From></Filter>");
                // The filter goes through dbFilter, where each filter value must be contained,
                // ignoring case, in the message's value. So the lower-case sender keeps the
                // matching message and drops the rest.
                string messages = ui.Logged("<Messages>");
                Assert.Contains("Bob Baker", messages);
                Assert.DoesNotContain("Alice", messages);
            });
        }

        [Fact]
        public void DoActionRunsEachActionAndLogsFailures()
        {
            Ui.Run(ui =>
            {
                ui.Load();
                // Each act clears the events and ticks checkBoxActionVars only when values are
                // given. It then answers the FormEvent the action opens by typing the values and
                // pressing Send. The first event line is the action's result.
                Func<string, string, string, string> act = (action, value, values) =>
                {
                    ui.Get<ListBox>("listBoxEvents").Items.Clear();
                    ui.Get<CheckBox>("checkBoxActionVars").Checked = values != null;
                    if (values != null)
                        Ui.When<FormEvent>(fe =>
                        {
                            fe.Controls.Find("textBoxEvent", true)[0].Text = values;
                            ((Button)fe.Controls.Find("buttonSend", true)[0]).PerformClick();
                        });
                    ui.Set("comboBoxAction", action);
                    ui.Set("textBoxContactId", value);
                    ui.Click("buttonDoAction");
                    return ui.Events[0];
                };
                Assert.Contains("<Name>Alice Archer</Name>", act("ShowContact", "1", null));
                // Worked case: the typed Activity with Note "called", run on contact 2, comes back
                // with Id 2 put ahead of the Note.
                Assert.Equal("<Activity><Id>2</Id><Note>called</Note></Activity>", act("AddPhoneActivity", "2", "<Activity><Note>called</Note></Activity>"));
                // A date and time separated by a space comes back as an ISO-style Date with
                // seconds added.
                Assert.Contains("<Date>2026-12-24T09:30:00</Date>", act("CreateAppointment", "2026-12-24 09:30", null));
                Assert.Contains("<Appointments><Appointment><Id>1</Id>", act("ShowAppointment", "1", null));
                // A new contact takes the next id, 4, after the three loaded, and is written to
                // contacts.xml in the test home.
                Assert.StartsWith("<Contact><Id>4</Id><Name>Dan Dyer</Name>", act("CreateContact", "", "<Contact><Name>Dan Dyer</Name></Contact>"));
                Assert.Contains("Dan Dyer", File.ReadAllText(Path.Combine(ui.Home, "contacts.xml")));

                // A text that is not a date, and an action on an unknown contact id, each return
                // an Error packet. Each also adds "<action> failed: <reason>" to the error list.
                Assert.StartsWith("<Error>", act("CreateAppointment", "soon", null));
                Assert.StartsWith("<Error>", act("CreatePhoneActivity", "99", null));
                Assert.Contains("CreateAppointment failed: not a date: soon", ui.Errors);
                Assert.Contains("CreatePhoneActivity failed: unknown contact 99", ui.Errors);
            });
        }

        [Fact]
        public void UnloadAndClosingUnloadAndSave()
        {
            Ui.Run(ui =>
            {
                ui.Load();
                // Unload logs an Unload packet and disables Load until an instance is created
                // again.
                ui.Click("buttonUnload");
                ui.Logged("<Unload />");
                Assert.False(ui.Get<Button>("buttonLoad").Enabled);

                ui.Create();
                ui.Set("textBoxConfig", "<Configuration><Saved>on close</Saved></Configuration>");
                // Closing the form unloads the instance, as the add-in's own log shows. It also
                // saves the text in the config box to UCCA.config, though Configure was never
                // clicked for it.
                ui.Form.Close();
                Assert.Contains("Unload", ui.AddinLog());
                Assert.Contains("<Saved>on close</Saved>", File.ReadAllText(Path.Combine(ui.Home, "data", "UCCA", "UCCA.config")));
            });
        }

        [Fact]
        public void EventListShowsDetailTreeAndValues()
        {
            Ui.Run(ui =>
            {
                ui.Load();
                var events = ui.Get<ListBox>("listBoxEvents");
                var tree = ui.Get<TreeView>("treeViewDetail");
                // A plain-text event shows in tbEventDetail with the tree hidden.
                events.SelectedIndex = events.Items.IndexOf("Support for TLS 1.2 enabled");
                Assert.Equal("Support for TLS 1.2 enabled", ui.Get<TextBox>("tbEventDetail").Text);
                Assert.False(tree.Visible);

                events.SelectedIndex = 0;
                Assert.True(tree.Visible);
                Assert.StartsWith("<Load>", tree.Nodes[0].Text);
                // The first event is the Load packet, shown as a tree. Selecting its second child,
                // the Contacts count, copies the value 3 into textBoxContactId.
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                Assert.Equal("3", ui.Get<TextBox>("textBoxContactId").Text);
                // Ctrl+C on the tree copies the selected node's XML to the clipboard.
                Ui.Raise(tree, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                Assert.Equal("<Contacts>3</Contacts>", Clipboard.GetText());

                var picture = ui.Get<PictureBox>("pictureBoxPicture");
                // Each click toggles the picture's size mode: the first gives Normal, and the
                // second gives StretchImage again.
                Ui.Raise(picture, "OnClick", EventArgs.Empty);
                Assert.Equal(PictureBoxSizeMode.Normal, picture.SizeMode);
                Ui.Raise(picture, "OnClick", EventArgs.Empty);
                Assert.Equal(PictureBoxSizeMode.StretchImage, picture.SizeMode);
            });
        }
    }
}
