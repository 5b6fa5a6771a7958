/*
 * Hosts contact plug-ins for manual testing. A background scan fills the addin list, and the
 * chosen assembly is loaded from the path box. Its IDeviceContacts types fill the class box, and
 * one of them is created into idPlugin, which the other buttons then call for configure,
 * init/load, search, caching, get and actions. Results are logged as packet XML in the event list,
 * and the plug-in's "Log" property is shown in the error box. The addin, path, class and config
 * text are kept in a profile file under local application data: save() writes it, and create and
 * the addin scan read it back. An optional HttpListener passes incoming requests to the plug-in as
 * device events through the shared FakeCommon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using UCClient;
using UCClient.Interfaces;

namespace UCCA
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created when the HTTPS relay box is checked, using the prefix in the port box; closed
        /// when the box is unchecked and in Dispose.
        /// </summary>
        private HttpListener httpServer;

        /// <summary>
        /// Runs parallel to comboBoxClientConfig's items: entry i holds the outer XML of the CRM
        /// element whose Name produced item i, so both lists must be filled together.
        /// </summary>
        private List<string> clientConfigs;

        /// <summary>
        /// Current plug-in instance, or null when none is created; most handlers call it without a
        /// null check and rely on create (or configure) having run first.
        /// </summary>
        private IDeviceContacts idPlugin;
        /// <summary>
        /// Assembly loaded from the path box; setPlugin creates its instances from this assembly,
        /// so it must be set before any class can be created.
        /// </summary>
        private Assembly aPlugin;

        /// <summary>
        /// Configuration packet passed to Initialize. Init/load parses the config box only while
        /// this is null, so it is cleared on class change and unload to force a fresh parse.
        /// </summary>
        private dbPacket cfg;

        /// <summary>
        /// Filled by getAddins on its background thread and sorted by display text; the addin combo
        /// and the client-config lookup both read it.
        /// </summary>
        private List<addinInfo> curdirAddins;

        /// <summary>
        /// Handed to each new instance as "devCommon"; the custom event, simulator and HTTP relay
        /// paths raise their events through it, and it stays null until the first create.
        /// </summary>
        private FakeCommon common;
        /// <summary>
        /// Static translation chosen in the language box; passed to every new instance and applied
        /// to the connect config dialog.
        /// </summary>
        private static Translation trans;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null or empty name resets the title and disables init/load; otherwise a new instance
        /// of the named type replaces idPlugin without the old one being unloaded, so callers
        /// unload first where they need to.
        /// </summary>
        private void setPlugin(string className)
        {
            if (string.IsNullOrEmpty(className))
            {
                idPlugin = null;

                this.Text = "UC Contacts Addins";
                buttonLoad.Enabled = false;
                return;
            }

            // The lookup is case-sensitive (ignoreCase false) and uses the default constructor, so
            // the name must match a type's full name exactly, as listed in the class box.
            idPlugin = (IDeviceContacts)aPlugin.CreateInstance(className, false, BindingFlags.ExactBinding, null, null, null, null);
            this.Text = "UC Contacts Addins - " + idPlugin.GetType().AssemblyQualifiedName;

            buttonLoad.Enabled = true;
        }

        private void buttonConfigure_Click(object sender, EventArgs e)
        {
            // Creates an instance on demand, so configure works before create was pressed; unlike
            // create, no translation or devCommon is set and no profile config is read.
            if (idPlugin == null)
            {
                setPlugin(comboBoxClass.Text);
            }

            // The config box is parsed on every press, and cfg is replaced by the plug-in's packet
            // only when Configure reports success. On failure the parsed input stays, and it is
            // still written back and saved. Text that is not well-formed XML is logged.
            try
            {
                cfg = new dbPacket(XmlHelper.StringToElement(textBoxConfig.Text));
                dbResult res = idPlugin.Configure(cfg);

                if (res.Success)
                {
                    cfg = res.Packet;
                }

                // The returned packet is logged whether Configure succeeded or not.
                logEvent(res.Packet.OuterXml);
                SetErrorList();

                if (cfg != null)
                {
                    textBoxConfig.Text = cfg.OuterXml;
                    // Writes the profile with the current addin, path, class and the new config
                    // text.
                    save();
                }
            }
            catch (Exception ex)
            {
                logEvent("CONFIGURE THREW " + ex.ToString());
            }
        }

        /// <summary>
        /// Starts caching of "contact" records, resets the counter and enables the timer, whose
        /// ticks then pull records one at a time until an end is reported.
        /// </summary>
        private void buttonCacheStart_Click(object sender, EventArgs e)
        {
            try
            {
                logEvent("Cache Start: " + idPlugin.CacheStart("contact").Packet.OuterXml);
                SetErrorList();

                labelCacheCount.Text = "0";
                // Sleep(0) gives up the rest of the thread's time slice before polling starts.
                Thread.Sleep(0);
                timer1.Enabled = true;
            }
            catch (Exception ex)
            {
                logEvent("CACHESTART THREW " + ex.ToString());
            }
        }

        private void buttonCacheStop_Click(object sender, EventArgs e)
        {
            try
            {
                logEvent(idPlugin.CacheStop().Packet.OuterXml);
                SetErrorList();

                // Stopping here ends polling even when the timer has not yet seen an end record.
                timer1.Enabled = false;
            }
            catch (Exception ex)
            {
                logEvent("CACHESTOP THREW " + ex.ToString());
            }
        }

        /// <summary>
        /// Loads the plug-in, then searches "contact" with a packet built from the search boxes;
        /// when nothing is found it repeats with an empty search packet, and the final result is
        /// logged.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (idPlugin == null)
                return;

            dbResult res = null;
            DateTime start = DateTime.Now;
            logEvent("About to load at " + start.ToString("HH:mm:ss.fffffff"));

            try
            {
                // Load runs before every search; a failure here is logged and the search still
                // goes ahead.
                res = idPlugin.Load();
                logEvent(res.Packet.OuterXml);
            }
            catch (Exception ex)
            {
                logEvent("LOAD THREW " + ex.ToString());
            }

            var packet = new dbPacket("search");
            packet.set_Value("Telephone", null, textBoxFindTel.Text);
            // The area box is split on ';' into at most three trimmed parts. With "44; 00; 0" this
            // sets CountryCallingCode "44", InternationalAccess "00" and StdAccess "0"; parts
            // after the third are ignored, and an empty box yields one empty CountryCallingCode.
            var cci = textBoxArea.Text.Split(';');
            if (cci.Length > 0) packet.set_Value("CountryCallingCode", null, cci[0].Trim());
            if (cci.Length > 1) packet.set_Value("InternationalAccess", null, cci[1].Trim());
            if (cci.Length > 2) packet.set_Value("StdAccess", null, cci[2].Trim());
            packet.set_Value("Who", null, textBoxFindWho.Text);
            packet.set_Value("Where", null, textBoxFindWhere.Text);
            packet.set_Value("What", null, textBoxFindWhat.Text);
            packet.set_Value("Email", null, textBoxFindEmail.Text);
            // The row limit is passed as raw text; it is not parsed here.
            packet.set_Value("MaxRows", null, textBoxFindLimit.Text);

            start = DateTime.Now;
            logEvent("About to search at " + start.ToString("HH:mm:ss.fffffff"));
            try
            {
                res = idPlugin.Search("contact", packet);

                DateTime end = DateTime.Now;
                // The result count is logged only when the Entities sub-packet has children.
                if (res != null && res.Packet != null && res.Packet.get_SubPacket("Entities").SubPackets.Count > 0)
                    logEvent("Search done (" + res.Packet.get_SubPacket("Entities").SubPackets.Count + " results) at " + end.ToString("HH:mm:ss.fffffff"));
                else
                    logEvent("Search done at " + end.ToString("HH:mm:ss.fffffff"));

                // With zero results the search is repeated with an empty "search" packet, i.e. no
                // criteria; that second result replaces res and is the one logged below.
                if (res.Packet.get_SubPacket("Entities").SubPackets.Count == 0)
                {
                    res = idPlugin.Search("contact", new dbPacket("search"));
                    if (res != null && res.Packet != null && res.Packet.get_SubPacket("Entities").SubPackets.Count > 0)
                        logEvent("Second search (" + res.Packet.get_SubPacket("Entities").SubPackets.Count + " results)");
                    else logEvent("Second search still failed.");
                }

                logEvent(res.Packet.OuterXml);
                SetErrorList();
            }
            catch (Exception ex)
            {
                logEvent("SEARCH THREW " + ex.ToString());
            }
        }

        /// <summary>
        /// Calls from other threads (HTTP callback, thread-pool load) are re-posted to the UI
        /// thread with BeginInvoke, so such callers return before the message is in the list.
        /// </summary>
        private void logEvent(string message)
        {
            if (listBoxEvents.InvokeRequired)
            {
                listBoxEvents.BeginInvoke((Action<string>)logEvent, message);
                return;
            }

            // The newest message is inserted at the top, a null one as "(null)", and the oldest is
            // dropped from the bottom.
            // Removal starts once Count - 1 exceeds 9999, so the list levels off at about 10,001
            // entries, plus the one just inserted.
            if (9999 < listBoxEvents.Items.Count - 1)
            {
                listBoxEvents.Items.RemoveAt(listBoxEvents.Items.Count - 1);
            }

            listBoxEvents.Items.Insert(0, message ?? "(null)");
        }

        /// <summary>
        /// Builds one text line per log sub-packet from its DebugOutput, with "Time=" removed and
        /// ", Data=" replaced by a space; a null packet gives an empty string.
        /// </summary>
        private static string GetLogRows(dbPacket log)
        {
            if (log == null) return "";
            var sb = new StringBuilder();
            foreach (var item in log.SubPackets)
            {
                sb.AppendLine(item.DebugOutput("").Replace("Time=", "").Replace(", Data=", " "));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs the action named in the action box on the id in the value box; the result, if any,
        /// is logged and the error list refreshed.
        /// </summary>
        private void buttonDoAction_Click(object sender, EventArgs e)
        {
            dbResult res = null;

            // Matching is case-insensitive, but the text exactly as typed is what DoAction
            // receives.
            switch (comboBoxAction.Text.ToUpperInvariant())
            {
                // For this action the value box is sent twice: as the id argument and as the
                // request's Date value.
                case "CREATEAPPOINTMENT":
                    dbPacket request = new dbPacket();
                    request.set_Value("Date", null, textBoxContactId.Text);

                    try
                    {
                        res = idPlugin.DoAction(comboBoxAction.Text, textBoxContactId.Text, request);
                    }
                    catch (Exception ex)
                    {
                        logEvent("DOACTION(CreateAppt) THREW " + ex.ToString());
                    }
                    break;

                case "SHOWCONTACT":
                case "CREATEPHONEACTIVITY":
                case "SHOWAPPOINTMENT":
                // The named cases share the default path, so every action other than the
                // appointment one goes here.
                default:
                    dbPacket request2 = null;
                    // With "with values" checked, the request comes from the event dialog and
                    // cancelling it skips the call; otherwise the request is null.
                    if (checkBoxActionVars.Checked)
                    {
                        FormEvent fe = new FormEvent();
                        if (fe.ShowDialog(this) == DialogResult.Cancel)
                            return;
                        request2 = fe.Event;
                    }
                    try
                    {
                        res = idPlugin.DoAction(comboBoxAction.Text, textBoxContactId.Text, request2);
                    }
                    catch (Exception ex)
                    {
                        logEvent("DOACTION THREW " + ex.ToString());
                    }
                    break;
            }

            // res stays null when DoAction threw, and then nothing more is logged.
            if (res != null)
            {
                logEvent(res.Packet.OuterXml);
                SetErrorList();
            }
        }

        /// <summary>
        /// Pulls one cached record per tick and decides from it whether to keep polling; the log
        /// rows are refreshed on every tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool keepPolling = true;
            // The timer stays off while the calls run and is re-enabled only at the end; if
            // anything throws, the catch leaves it off, so polling stops.
            timer1.Enabled = false;
            try
            {
                dbResult res = idPlugin.CacheRecord();

                // look at log rows?
                string logRows = GetLogRows(idPlugin.GetProperty("Log") as dbPacket);
                if (textBoxErrors.Text != logRows) // changed
                {
                    textBoxErrors.Text = logRows;
                    keepPolling = true;
                }

                // A result with no packet leaves keepPolling true, so the next tick tries again.
                if (res.Packet != null)
                {
                    logEvent(res.Packet.OuterXml);
                    if (res.Success && !res.Packet.HasSubPacket("eof"))
                    {
                        // The counter is parsed back from the label and counts records that
                        // succeeded without an "eof" sub-packet; after three such records it shows
                        // "3".
                        labelCacheCount.Text = (int.Parse(labelCacheCount.Text) + 1).ToString();
                    }
                    else
                    {
                        // A failure or an "eof" record ends polling, unless the result's Result
                        // value is "IGNORE", which keeps it going.
                        if (!"IGNORE".Equals(res.get_Value("Result", null)))
                            keepPolling = false;
                    }
                }
                timer1.Enabled = keepPolling;
            }
            catch (Exception ex)
            {
                logEvent("CACHERECORD THREW " + ex.ToString());
            }
        }

        /// <summary>
        /// Initializes the plug-in with cfg and then loads it; the profile is saved only when Load
        /// returns packet XML. A right-click runs this on a thread-pool thread, and logEvent, save
        /// and SetErrorList marshal back to the UI thread for it.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // A cfg left by configure or by an earlier load is reused, so edits to the config
                // box since then are ignored until cfg is cleared by class change or unload.
                if (cfg == null)
                {
                    cfg = new dbPacket(XmlHelper.StringToElement(textBoxConfig.Text));
                }

                var result = idPlugin.Initialize(cfg);
                logEvent(result?.Packet?.OuterXml);

                result = idPlugin.Load();

                if (!string.IsNullOrEmpty(result?.Packet?.OuterXml))
                {
                    logEvent(result.Packet.OuterXml);
                    save();
                }
                else
                {
                    logEvent("LOAD RETURNED NULL!");
                }
            }
            catch (Exception ex)
            {
                logEvent("INITIALIZE || LOAD THREW " + ex.ToString());
            }
            // Runs even after a failure, so the plug-in's own log is shown next to the exception.
            SetErrorList();
        }

        /// <summary>
        /// Shows the plug-in's "Log" property in the error box on the UI thread; any failure,
        /// including a null idPlugin, is swallowed and leaves the box unchanged.
        /// </summary>
        private void SetErrorList()
        {
            string log;
            try
            {
                log = GetLogRows(idPlugin.GetProperty("Log") as dbPacket);
                if (textBoxErrors.InvokeRequired)
                    textBoxErrors.BeginInvoke((MethodInvoker)(() => { textBoxErrors.Text = log; }));
                else textBoxErrors.Text = log;
            }
            catch { }
        }

        /// <summary>
        /// Shows the selected message both as raw text and, when it parses as XML, as a tree.
        /// </summary>
        private void listBoxEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxEvents.SelectedItem != null)
            {
                tbEventDetail.Text = listBoxEvents.SelectedItem.ToString();
                showTree(listBoxEvents.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// The tree and the text box share the same location and size, with the tree on top, so
        /// hiding the tree for text that is not XML reveals the raw text beneath it.
        /// </summary>
        private void showTree(string xml)
        {
            XmlDocument xdoc = new XmlDocument();
            try
            {
                xdoc.LoadXml(xml);
                treeViewDetail.Visible = true;
            }
            catch
            {
                treeViewDetail.Visible = false;
            }

            if (treeViewDetail.Visible)
            {
                treeViewDetail.Nodes.Clear();
                // The root node's label is only the element's opening tag, cut by getNodeText.
                TreeNode trNode = treeViewDetail.Nodes.Add(getNodeText(xdoc.DocumentElement.OuterXml));
                addChildNode(xdoc.DocumentElement, trNode, true);
                trNode.Expand();
            }
        }

        /// <summary>
        /// An element with child elements becomes a node labelled by its opening tag, and its
        /// children are added below it; a leaf element is added with its full outer XML.
        /// addedParent true means the node for this element already exists, as for the root.
        /// </summary>
        private void addChildNode(XmlElement xmlNode, TreeNode parentTreeNode, bool addedParent)
        {
            if (xmlNode.SelectNodes("*").Count > 0)
            {
                TreeNode thisNode = null;
                if (!addedParent)
                    thisNode = parentTreeNode.Nodes.Add(getNodeText(xmlNode.OuterXml));
                else
                    thisNode = parentTreeNode;
                foreach (XmlElement xn in xmlNode.ChildNodes)
                {
                    addChildNode(xn, thisNode, false);
                    thisNode.Expand();
                }
            }
            else
                parentTreeNode.Nodes.Add(xmlNode.OuterXml);
        }

        /// <summary>
        /// Returns the text up to and including the first '&gt;' outside quotes. For &lt;a
        /// x="1&gt;2"&gt;&lt;b/&gt;&lt;/a&gt; the quoted '&gt;' is skipped and the result is &lt;a
        /// x="1&gt;2"&gt;; a string with no such '&gt;' is returned whole.
        /// </summary>
        private static string getNodeText(string outerXML)
        {
            string txt = "";
            char q = '\0';
            foreach (char c in outerXML)
            {
                txt += c;
                if (q != '\0')
                {
                    if (q == c)
                        q = '\0';
                    continue;
                }

                switch (c)
                {
                    case '\'':
                    case '"':
                        q = c;
                        break;
                    case '>':
                        return txt;
                }
            }
            return txt;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The filter is set again because the simulator button replaces it with its own.
            openFileDialog1.Filter = "Addins|addin*.dll|All files|*.*";
            if (DialogResult.OK == openFileDialog1.ShowDialog(this))
                textBoxAddin.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// When the text is a path to an existing file, loads it as an assembly and lists its
        /// exported types that implement IDeviceContacts (matched by interface name) in the class
        /// box. Partial paths typed by hand leave the previous list alone.
        /// </summary>
        private void textBoxAddin_TextChanged(object sender, EventArgs e)
        {
            if (File.Exists(textBoxAddin.Text))
            {
                comboBoxClass.Items.Clear();
                // Each distinct path loaded this way stays loaded for the life of the process.
                aPlugin = Assembly.LoadFile(textBoxAddin.Text);
                this.Text = "UC Contacts Addins - " + aPlugin.FullName;
                // The addin's folder becomes the current directory, so relative paths used later
                // by the plug-in resolve there.
                Environment.CurrentDirectory = Path.GetDirectoryName(textBoxAddin.Text);

                Type[] aTypes = aPlugin.GetExportedTypes();
                for (int i = 0; i < aTypes.Length; i++)
                {
                    if (aTypes[i].GetInterface("IDeviceContacts") != null)
                        comboBoxClass.Items.Add(aTypes[i].FullName);
                }
            }
        }

        /// <summary>
        /// Shows the plug-in's own configuration pages in a dialog. On OK it stores the dialog's
        /// config, with fixed defaults added, into cfg, the config box and the profile.
        /// </summary>
        private void buttonConfigNew_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(comboBoxClass.Text))
            {
                return;
            }

            using (var cfgDlg = new FormConfigPages())
            {
                IntPtr hIcon = IntPtr.Zero; // released in finally

                // ensure loaded
                if (idPlugin != null && idPlugin.ToString() != comboBoxClass.Text)
                {
                    // Unless the plug-in overrides ToString, it returns the type's full name,
                    // which is compared with the class box to spot an instance of another class.
                    try
                    {
                        idPlugin.Unload();
                    }
                    catch (Exception ex)
                    {
                        logEvent("UNLOAD THREW " + ex.ToString());
                    }
                    setPlugin(null); // won't dispose
                }

                if (this.idPlugin == null)
                {
                    setPlugin(comboBoxClass.Text);
                }

                this.Text = "UC Contacts Addins - " + idPlugin.GetType().AssemblyQualifiedName;

                try
                {
                    // Config text that is not well-formed XML is logged, and the dialog shows
                    // without pages.
                    cfg = new dbPacket(XmlHelper.StringToElement(textBoxConfig.Text));

                    // The ConfigurationControls packet lists the pages: each sub-packet's Id names
                    // a property that returns a Control, and its Name is the page title. A page
                    // that fails is logged and skipped.
                    dbPacket controls = (dbPacket)idPlugin.GetProperty("ConfigurationControls");
                    if (controls != null)
                    {
                        foreach (var item in controls.SubPackets)
                        {
                            try
                            {
                                var control = (Control)idPlugin.GetProperty(item.get_Value("Id", "").ToString());
                                if (control != null)
                                {
                                    control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                                    control.Visible = true;
                                    cfgDlg.AddPage(control, item.get_Value("Name", null).ToString());

                                    // Called by name through reflection, so the control needs a
                                    // public SetValues method taking the config packet.
                                    control.GetType().InvokeMember("SetValues", BindingFlags.InvokeMethod, null, control, new object[] { cfg });
                                }
                            }
                            catch (Exception ex)
                            {
                                logEvent("GETPROPERTY THREW " + ex.ToString());
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logEvent("GETPROPERTY(CfgCtls) THREW " + ex.ToString());
                }

                // Without a chosen translation the dialog is forced to left-to-right layout.
                if (trans != null)
                {
                    trans.TranslateComponent(cfgDlg);
                }
                else
                {
                    cfgDlg.RightToLeft = RightToLeft.No;
                    cfgDlg.RightToLeftLayout = false;
                }

                try
                {
                    // The icon's handle comes from a bitmap copy. Icon.FromHandle does not take
                    // ownership, so the handle is freed in finally; with no picture a zero handle
                    // is passed there.
                    Image img = idPlugin.GetPicture("ICON32");
                    if (img != null)
                    {
                        Bitmap bmp = new Bitmap(img);
                        hIcon = bmp.GetHicon();
                        bmp.Dispose();
                        cfgDlg.Icon = System.Drawing.Icon.FromHandle(hIcon);
                    }
                    string name = idPlugin.GetProperty("NAME") as string;
                    if (name != null)
                        cfgDlg.Text = name + " addin configuration";

                    if (cfgDlg.ShowDialog() == DialogResult.OK)
                    {
                        cfg = cfgDlg.Config;

                        // Needs a selected addin: with none, the cast gives null, reading its Path
                        // throws, and the error is logged as CONFIG THREW before anything is
                        // saved.
                        var addin = (addinInfo)comboBoxAddins.SelectedItem;

                        // set static defaults (that are only ever saved by this config)
                        cfg.set_Value("ShortName", null, idPlugin.GetType().FullName);
                        cfg.set_Value("Filename", null, Path.GetFileName(addin.Path));

                        cfg.set_Value("Name", null, idPlugin.GetProperty("Name"));
                        cfg.set_Value("Cached", null, "0");
                        cfg.set_Value("Frequency", null, "0");

                        cfg.set_Value("ActivityCreate", null, "0");
                        cfg.set_Value("ActivityShow", null, "0");

                        // Id is set to the empty GUID, and the fixed fields above overwrite
                        // whatever the dialog returned for them.
                        cfg.set_Value("Id", null, Guid.Empty);
                        cfg.set_Value("Disabled", null, "0");

                        logEvent("OK");
                        SetErrorList();

                        if (cfg != null)
                        {
                            textBoxConfig.Text = cfg.OuterXml;
                            save();
                        }
                    }
                    else
                    {
                        logEvent("Cancel");
                        SetErrorList();
                    }
                }
                catch (Exception ex)
                {
                    logEvent("CONFIG THREW " + ex.ToString());
                }
                finally
                {
                    DestroyIcon(hIcon);
                }
            }
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// Changing the class unloads and drops the current instance and clears cfg; create is
        /// enabled whenever a class is selected.
        /// </summary>
        private void comboBoxClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (idPlugin != null)
            {
                try
                {
                    idPlugin.Unload();
                }
                catch (Exception ex)
                {
                    logEvent("UNLOAD THREW " + ex.ToString());
                }
                setPlugin(null);

                cfg = null;
            }
            buttonCreate.Enabled = comboBoxClass.SelectedIndex != -1;
        }

        /// <summary>
        /// Runs the request chosen in the get box; the value box serves as the property name, the
        /// contact id or the message filter XML, depending on the choice.
        /// </summary>
        private void buttonGet_Click(object sender, EventArgs e)
        {
            switch (comboBoxGet.Text.ToUpperInvariant())
            {
                case "PROPERTY":
                    try
                    {
                        var result = idPlugin.GetProperty(textBoxContactId.Text);
                        logEvent(result?.ToString());
                    }
                    catch (Exception ex)
                    {
                        logEvent("GETPROPERTY THREW " + ex.ToString());
                    }
                    break;

                case "CONTACT DATA":
                    try
                    {
                        dbResult res = idPlugin.GetContactData("contact", textBoxContactId.Text);
                        logEvent(res.Packet.OuterXml);
                        SetErrorList();
                    }
                    catch (Exception ex)
                    {
                        logEvent("GETCONTACTDATA THREW " + ex.ToString());
                    }
                    break;

                case "PICTURE":
                        try
                        {
                            // With no picture, the box shows a black background.
                            pictureBoxPicture.Image = idPlugin.GetPicture("PHOTO", textBoxContactId.Text);
                            if (pictureBoxPicture.Image == null)
                            {
                                pictureBoxPicture.BackColor = Color.Black;
                            }
                        }
                        catch (Exception ex)
                        {
                            logEvent("GETPICTURE THREW " + ex.ToString());
                        }
                    break;

                // Rebuilds the action list: ShowContact is always listed, and the rest depends on
                // the selected addin's capabilities. The plug-in is asked for actions only when
                // ActivityShow is "Yes"; with no addin selected, only ShowContact is listed.
                case "ACTIONS":
                    comboBoxAction.Items.Clear();
                    comboBoxAction.Items.Add("ShowContact");
                    var addin = (addinInfo)comboBoxAddins.SelectedItem;
                    if (addin == null)
                        break;
                    if (((string)addin.Capabilities.get_Value("ActivityCreate", "No")).Equals("Yes"))
                    {
                        comboBoxAction.Items.Add("AddPhoneActivity");
                    }
                    if (((string)addin.Capabilities.get_Value("ActivityShow", "No")).Equals("Yes"))
                    {
                        var p = new dbPacket("Contact");
                        p.set_Value("Id", null, textBoxContactId.Text);
                        try
                        {
                            var actions = idPlugin.GetActions(p, "contact");
                            logEvent(actions.OuterXml);
                            foreach (var child in actions.SubPackets)
                            {
                                comboBoxAction.Items.Add(child.get_Value("Action", null));
                            }
                        }
                        catch (Exception ex)
                        {
                            logEvent("GETACTIONS THREW " + ex.ToString());
                        }
                    }
                    if (((string)addin.Capabilities.get_Value("CreateContact", "No")).Equals("Yes"))
                    {
                        comboBoxAction.Items.Add("CreateContact");
                    }
                    break;

                case "MESSAGES":
                    try
                    {
                        // The value box must hold the filter XML; at most 100 messages are
                        // requested, and a plug-in that is not IDeviceMessaging fails the cast,
                        // which is logged.
                        dbFilter filter = new dbFilter(new dbPacket(XmlHelper.StringToElement(textBoxContactId.Text)));
                        dbResult res = ((IDeviceMessaging)idPlugin).GetMessages(filter, 100);
                        logEvent(res.OuterXml);
                    }
                    catch (Exception ex)
                    {
                        logEvent("GETMESSAGES THREW " + ex.ToString());
                    }
                    break;
            }
        }

        private void buttonTime_Click(object sender, EventArgs e)
        {
            var sw = new System.Diagnostics.Stopwatch();

            // Each class is instantiated in turn on the UI thread, once this handler returns, with
            // its index as the state. The logged milliseconds are measured from the stopwatch's
            // restart to the point where the instance exists.
            for (int i = 0; i < comboBoxClass.Items.Count; i++)
            {
                // Runs in the loop before any queued delegate, so each pass only clears; once all
                // delegates have run, idPlugin holds the instance of the last class in the list.
                setPlugin(null); // won't dispose

                try
                {
                    // The index is passed as the delegate's argument rather than captured, so each
                    // delegate works on its own class.
                    BeginInvoke((WaitCallback)((state) =>
                    {
                        int index = (int)state;
                        try
                        {
                            sw.Restart();
                            setPlugin(comboBoxClass.Items[index].ToString());
                            sw.Stop();

                            logEvent(string.Format("{0}: {1} milliseconds", comboBoxClass.Items[index], sw.ElapsedMilliseconds));
                        }
                        catch (Exception ex)
                        {
                            logEvent(string.Format("{0}: {1}", comboBoxClass.Items[index], ex.Message));
                        }
                    }), i);
                }
                catch (Exception ex)
                {
                    logEvent(string.Format("{0}: {1}", comboBoxClass.Items[i], ex.Message));
                }
            }
        }

        /// <summary>
        /// Unloads any existing instance, creates one of the selected class and equips it with
        /// translation and a new FakeCommon. The config box then gets the profile's config when its
        /// class matches, otherwise a default, and the profile is saved.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            if (idPlugin != null)
            {
                // can happen if tried to create before, but already had one (with diff class)
                logEvent("Destroying existing instance");
                buttonUnload_Click(sender, e);
            }

            if (idPlugin == null)
            {
                setPlugin(comboBoxClass.Text);

                // "messages" is offered in the get box only for instances that implement
                // IDeviceMessaging.
                if (idPlugin is IDeviceMessaging)
                {
                    if (-1 == comboBoxGet.FindStringExact("messages"))
                        comboBoxGet.Items.Add("messages");
                }
                else
                {
                    // FindString matches by prefix, unlike the exact lookup above.
                    int index = comboBoxGet.FindString("messages");
                    if (-1 != index)
                        comboBoxGet.Items.RemoveAt(index);
                }

                this.Text = "UC Contacts Addins - " + idPlugin.GetType().AssemblyQualifiedName;
                logEvent("Created instance of " + comboBoxClass.Text);

                if (trans != null)
                {
                    try
                    {
                        idPlugin.SetProperty("translation", trans);
                        logEvent("Set translation to " + comboBoxLanguage.Text);
                    }
                    catch (Exception ex)
                    {
                        logEvent("SETPROPERTY(trans) THREW " + ex.ToString());
                    }
                }

                // Each create makes a fresh FakeCommon, and the event, simulator and HTTP relay
                // paths use the one given to the latest instance.
                common = new FakeCommon();
                if (common != null)
                {
                    try
                    {
                        idPlugin.SetProperty("devCommon", common);
                        logEvent("Set common device");

                        // The event buttons are enabled only after the plug-in accepted devCommon.
                        buttonEvent.Enabled = buttonSimulator.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        logEvent("SETPROPERTY(devCommon) THREW " + ex.ToString());
                    }
                }

                // Cleared first so that only a matching profile or the default below can fill it.
                textBoxConfig.Text = "";
                var fn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UCCA\\UCCA.config");
                if (File.Exists(fn))
                {

                    XmlDocument doc = new XmlDocument();
                    doc.Load(fn);
                    // The profile's class is compared case-insensitively, and the inner XML of its
                    // config element is restored.
                    if (doc.SelectSingleNode("config/class").InnerText.ToLower() == comboBoxClass.Text.ToLower())
                    {
                        textBoxConfig.Text = doc.SelectSingleNode("config/config").InnerXml;
                    }
                }

                // provide a config string for the addin - really they should cope with being passed an empty string though
                // and if they are creating a config in the host system, they don't really need one
                if (string.IsNullOrEmpty(textBoxConfig.Text))
                    textBoxConfig.Text = "<Configuration>" +
                        "<ShortName>" + comboBoxClass.Text + "</ShortName>" +
                        "<Filename>" + Path.GetFileName(this.textBoxAddin.Text) + "</Filename>" +
                        string.Format("<Name>{0}</Name>", idPlugin.GetProperty("NAME")) +
                        "<Cached>0</Cached>" +
                        "<Frequency>60</Frequency>" +
                        "<ActivityCreate>0</ActivityCreate>" +
                        string.Format("<ActivityShow>1</ActivityShow>" +
                        "<Id>{0}</Id>" +
                        "<Disabled>0</Disabled>", Guid.Empty) +
                        "<ShowAppointments Type=\"Number\">1</ShowAppointments>" +
                        "</Configuration>";
                // Saving now records this class in the profile, so the next create of the same
                // class reads this config back.
                save();
            }
        }

        /// <summary>
        /// Unloads and disposes the instance, logging each failure on its own so that one failure
        /// does not skip the other step, then clears cfg and the instance.
        /// </summary>
        private void buttonUnload_Click(object sender, EventArgs e)
        {
            if (idPlugin != null)
            {
                try
                {
                    logEvent(idPlugin.Unload().Packet.OuterXml);
                }
                catch (Exception ex)
                {
                    logEvent("UNLOAD THREW " + ex.ToString());
                }

                try
                {
                    (idPlugin as IDisposable)?.Dispose();
                }
                catch (Exception ex)
                {
                    logEvent("DISPOSE THREW " + ex.ToString());
                }

                cfg = null;
                // Runs before the instance is dropped, so the final log is still read from it.
                SetErrorList();
                setPlugin(null); // won't dispose
                this.Text = "UC Contacts Addins - " + aPlugin.FullName;
            }
        }

        private void pictureBoxPicture_Click(object sender, EventArgs e)
        {
            pictureBoxPicture.SizeMode = pictureBoxPicture.SizeMode == PictureBoxSizeMode.StretchImage ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.StretchImage;
        }

        /// <summary>
        /// One entry in the addin combo. Its constructor creates a throwaway instance with the
        /// default constructor and reads Name, Capabilities and the 16-pixel icon through
        /// late-bound calls, so a type whose constructor or calls throw is skipped by getAddins.
        /// </summary>
        private class addinInfo : IComparable
        {
            public Image Icon = null;
            public Type Addin;
            public string Name = "";
            public string Path = "";
            public dbPacket Capabilities = new dbPacket("Capabilities");

            // note: activate addin to get its name & capabilities & icon
            internal addinInfo(Type type)
            {
                Addin = type;
                var addin = Activator.CreateInstance(Addin);
                Name = (string)Addin.InvokeMember("GetProperty", BindingFlags.InvokeMethod, null, addin, new string[] { "Name" });
                Capabilities = (dbPacket)Addin.InvokeMember("GetProperty", BindingFlags.InvokeMethod, null, addin, new string[] { "Capabilities" });
                Path = Addin.Assembly.Location;
                Icon = (Image)Addin.InvokeMember("GetPicture", BindingFlags.InvokeMethod, null, addin, new string[] { "ICON16", "" });
            }

            // display text in the combobox
            public override string ToString()
            {
                // Missing Cache and Live entries count as "Yes". An addin named X with an empty
                // capability packet and neither interface shows "X (CL----)"; Beta adds "[BETA] "
                // in front. This text is also the sort key and the value saved and matched as the
                // last addin.
                string beta = "";
                string cache = "-";
                string live = "-";
                string events = "-";
                string activity = "-";
                string msgs = "-";
                string calendar = "-";

                if (((string)Capabilities.get_Value("Beta", "")).Equals("Yes")) beta = "[BETA] ";
                if (((string)Capabilities.get_Value("Cache", "Yes")).Equals("Yes")) cache = "C";
                if (((string)Capabilities.get_Value("Live", "Yes")).Equals("Yes")) live = "L";
                if (((string)Capabilities.get_Value("Events", "")).Equals("Yes")) events = "E";
                if (((string)Capabilities.get_Value("ActivityCreate", "")).Equals("Yes") ||
                    ((string)Capabilities.get_Value("ActivityShow", "")).Equals("Yes")) activity = "A";
                // Interfaces are matched by name, not by type identity.
                if (Addin.GetInterfaces().Any((Type i) => { return i.Name.Equals("IDeviceMessaging"); })) msgs = "M";
                if (Addin.GetInterfaces().Any((Type i) => { return i.Name.Equals("IDeviceCalendar"); })) calendar = "D";
                return beta + Name + " (" + cache + live + events + activity + msgs + calendar + ")";
            }

            /// <summary>
            /// Orders entries by display text with the culture-aware string comparison; any entry
            /// sorts before null.
            /// </summary>
            public int CompareTo(object o)
            {
                if (o == null)
                    return -1;
                return ToString().CompareTo(o.ToString());
            }
        }

        /// <summary>
        /// Runs on a background thread started by Form1_Load. Each concrete IDeviceContacts type in
        /// the addin DLLs becomes an addinInfo, and errors are swallowed per file and per type.
        /// With -genxml on the command line, addins.xml is written to the desktop. The list is then
        /// shown on the UI thread, and the last addin from the profile is reselected.
        /// </summary>
        private void getAddins()
        {
            curdirAddins = new List<addinInfo>();

            bool createAddinsXML = Environment.GetCommandLineArgs().Contains("-genxml", StringComparer.OrdinalIgnoreCase);
            XmlDocument addinsDoc = null;
            if (createAddinsXML)
            {
                addinsDoc = new XmlDocument();
                XmlElement xmlNode = addinsDoc.CreateElement("addins");
                addinsDoc.AppendChild(xmlNode);
            }

            // A fixed file name comes first, followed by every Addins.*.dll in the base directory;
            // a missing or unloadable file throws inside the try and is skipped.
            string[] addinFiles = new string[] { AppDomain.CurrentDomain.BaseDirectory + "\\devOutlook.dll" }
                    .Concat(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Addins.*.dll"))
                    .ToArray();

            var ignoreDeviceTypes = new[] { "IDeviceAll", "Device" };

            foreach (string fn in addinFiles)
            {
                try
                {
                    if (fn.EndsWith("\\Addins.References.dll", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    Assembly aPlugin = Assembly.LoadFile(fn);
                    foreach (Type t in aPlugin.GetExportedTypes())
                    {
                        try
                        {
                            if (!t.IsAbstract && t.GetInterface("IDeviceContacts") != null)
                            {
                                // Types named IDeviceAll or Device are skipped, except a type
                                // named Device in the fixed first DLL, which is kept.
                                if (!(fn.EndsWith("\\devOutlook.dll", StringComparison.OrdinalIgnoreCase) && t.Name.Equals("Device")) &&
                                    ignoreDeviceTypes.Any(t.Name.Equals))
                                    continue;

                                addinInfo ai = new addinInfo(t);
                                curdirAddins.Add(ai);

                                if (createAddinsXML)
                                {
                                    StringBuilder appxml = new StringBuilder(
                                        "<App>" +
                                        "<Name>" + t.FullName + "</Name>" +
                                        "<Filename>" + Path.GetFileName(fn) + "</Filename>" +
                                        "<Description>" + ai.Name + "</Description>" +
                                        "<Capabilities>");

                                    // Live, Cache and Dial are each written as 1 when the
                                    // capability is "Yes" or missing, else 0.
                                    string[] caps = { "Live", "Cache", "Dial" };
                                    foreach (string cap in caps)
                                    {
                                        appxml.Append("<" + cap + ">" + (((string)ai.Capabilities.get_Value(cap, "Yes")).Equals("Yes") ? "1" : "0") + "</" + cap + ">");
                                    }

                                    appxml.Append(
                                        "</Capabilities>" +
                                        "<Status>" + (((string)ai.Capabilities.get_Value("Beta", "")).Equals("Yes") ? "Beta" : "Standard") + "</Status>" +
                                        "<Manufacturer>(Unknown)</Manufacturer>" +
                                        "<Market>(Unknown)</Market>" +
                                        "</App>");

                                    // Setting InnerXml parses the built text; a name with XML
                                    // special characters makes it throw. The type is then still
                                    // listed in the combo, because it was added above, but is left
                                    // out of the XML.
                                    XmlDocumentFragment fragment = addinsDoc.CreateDocumentFragment();
                                    fragment.InnerXml = appxml.ToString();
                                    addinsDoc.DocumentElement.AppendChild(fragment);
                                }
                            }
                        }
                        catch { }
                    }
                }
                catch { }
            }

            if (createAddinsXML)
            {
                string fn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "addins.xml");
                // Any earlier addins.xml on the desktop is replaced.
                if (File.Exists(fn)) File.Delete(fn);
                addinsDoc.Save(fn);
            }

            // Sort uses addinInfo.CompareTo, i.e. display-text order.
            curdirAddins.Sort();

            // The list is shown only once the combo's window handle exists; otherwise curdirAddins
            // is filled but the combo stays disabled and the wait label stays visible.
            if (comboBoxAddins.Created && comboBoxAddins.IsHandleCreated && !comboBoxAddins.IsDisposed)
            {
                comboBoxAddins.BeginInvoke(
                (MethodInvoker)(() =>
                {
                    lblWait.Visible = false;
                    comboBoxClientConfig.Enabled = true;
                    comboBoxAddins.Enabled = true;
                    comboBoxAddins.Clear();
                    comboBoxAddins.AddRange(curdirAddins.ToArray());
                    label10.Text = "select addin to use (" + curdirAddins.Count.ToString() + " found):";

                    string fn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UCCA\\UCCA.config");
                    if (File.Exists(fn))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(fn);

                        var node = doc.SelectSingleNode("config/last");
                        if (node != null)
                        {
                            // Matching uses the display text; no match gives -1, which clears the
                            // selection, and the handler then returns at its null check.
                            comboBoxAddins.SelectedIndex = comboBoxAddins.FindStringExact(node.InnerText);
                            comboBoxAddins_SelectedIndexChanged(this, new EventArgs());
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Enables newer TLS versions, starts the addin scan, lists the language files and collects
        /// client configs from the settings files of application folders.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // Adds the TLS flags to the process-wide setting, so later outgoing connections
                // made by plug-ins may use them.
                System.Net.ServicePointManager.SecurityProtocol |=
                    SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                logEvent("Support for TLS 1.2 enabled");
            }
            catch (Exception ex)
            {
                logEvent("FAILED to initialise Support for TLS 1.2: " + ex.ToString());
            }

            try
            {
                // light magic to list addins from the current directory
                Thread thread = new Thread(new ThreadStart(getAddins));

                // The thread is not a background thread, so the process keeps running until the
                // scan ends.
                thread.Start();

                // Each *.dct file beside the executable adds a language, named by its file name
                // without extension.
                foreach (var fn in Directory.GetFiles(Path.GetDirectoryName(Application.ExecutablePath), "*.dct"))
                {
                    comboBoxLanguage.Items.Add(Path.GetFileNameWithoutExtension(fn));
                }

                clientConfigs = new List<string>();
                comboBoxClientConfig.Items.Clear();

                // Takes every subfolder of the common and roaming application-data folders that
                // holds a Settings.xml; any failure here shows a message box and skips the rest of
                // the list.
                var collection =
                    new List<string>(Directory.EnumerateDirectories(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "*").Where(dir => File.Exists(Path.Combine(dir, "Settings.xml"))));
                collection.AddRange(Directory.EnumerateDirectories(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "*").Where(dir => File.Exists(Path.Combine(dir, "Settings.xml"))));

                foreach (var appdir in collection)
                {
                    XmlDocument settings = new XmlDocument();
                    settings.Load(Path.Combine(appdir, "Settings.xml"));

                    // Matches elements under Devices whose name starts with CRM, below a Machine
                    // or User root; each one with a Name child adds an item such as "Name
                    // (folder)" and its XML.
                    var crms = settings.SelectNodes("(/Machine|/User)/Devices/*[starts-with(local-name(),'CRM')]");
                    if (crms != null)
                    {
                        foreach (XmlElement crm in crms)
                        {
                            var n = crm.SelectSingleNode("Name");
                            if (n != null)
                            {
                                comboBoxClientConfig.Items.Add(n.InnerText + " (" + new DirectoryInfo(appdir).Name + ")");
                                clientConfigs.Add(crm.OuterXml);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Owner-draws an addin entry: its icon limited to 16x16 and centred vertically, then its
        /// text after the icon. Drawing errors are swallowed.
        /// </summary>
        private void comboBoxAddins_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                if (e.Index != -1)
                {
                    e.DrawBackground();
                    if ((e.State & DrawItemState.NoFocusRect) != DrawItemState.NoFocusRect)
                        e.DrawFocusRectangle();

                    Brush brush = (e.State & DrawItemState.Selected) == DrawItemState.Selected ?
                        SystemBrushes.HighlightText : SystemBrushes.MenuText;

                    addinInfo ai = comboBoxAddins.Items[e.Index] as addinInfo;

                    if (ai != null)
                    {
                        int w = 16;
                        if (ai.Icon != null)
                        {
                            int h = Math.Min(ai.Icon.Height, 16);
                            w = Math.Min(ai.Icon.Width, 16);
                            // With a 32x32 icon in a 20-pixel row, the icon is drawn 16x16,
                            // starting 2 pixels below the row's top.
                            e.Graphics.DrawImage(ai.Icon, e.Bounds.Left + 1, e.Bounds.Top + (e.Bounds.Height - h) / 2, w, Math.Min(h, e.Bounds.Height));
                        }

                        // Draw the text.
                        e.Graphics.DrawString(ai.ToString(), e.Font, brush, e.Bounds.Left + 2 + w, e.Bounds.Top + (e.Bounds.Height - e.Graphics.MeasureString(ai.ToString(), e.Font).Height) / 2);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Also called directly after the scan restores the last addin. It sets the path box,
        /// selects the class and enables the cache and search buttons by capability, with missing
        /// entries counting as "Yes".
        /// </summary>
        private void comboBoxAddins_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxAddins.SelectedItem == null)
                    return;

                addinInfo ai = (addinInfo)comboBoxAddins.SelectedItem;

                // The path is set first: its change handler refills the class list, and only then
                // can FindStringExact find the class. Selecting it also unloads any current
                // instance.
                textBoxAddin.Text = ai.Addin.Assembly.Location;
                comboBoxClass.SelectedIndex = comboBoxClass.FindStringExact(ai.Addin.FullName);

                buttonCacheStart.Enabled = buttonCacheStop.Enabled = ((string)ai.Capabilities.get_Value("Cache", "Yes")).Equals("Yes");
                buttonSearch.Enabled = ((string)ai.Capabilities.get_Value("Live", "Yes")).Equals("Yes");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the profile: root config with last, file, class and config, where config holds
        /// the parsed config box. Calls from other threads are re-posted to the UI thread.
        /// </summary>
        private void save()
        {
            if (textBoxConfig.InvokeRequired)
            {
                textBoxConfig.BeginInvoke((Action)(() => save()));
                return;
            }

            // store current setup in app profile; config text that is not well-formed XML is
            // logged and nothing is saved
            if (!string.IsNullOrEmpty(textBoxConfig.Text))
            {
                try
                {
                    // Only XmlException is caught; file-system errors propagate to the caller.
                    var doc = new XDocument(
                        new XElement("config",
                            new XElement("last", comboBoxAddins.Text),
                            new XElement("file", textBoxAddin.Text),
                            new XElement("class", comboBoxClass.Text),
                            new XElement("config", XElement.Parse(textBoxConfig.Text))));

                    var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UCCA");
                    Directory.CreateDirectory(dir);
                    doc.Save(Path.Combine(dir, "UCCA.config"));
                }
                catch (XmlException ex)
                {
                    logEvent("SAVE THREW " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Saves the profile and unloads the current instance, ignoring any failure.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // store current setup in app profile
            save();
            // unload cache and anything else
            if (idPlugin != null)
            {
                try
                {
                    idPlugin.Unload();
                }
                catch { }
            }
        }

        private void buttonSpecial_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a new translation from the upper-cased language name and passes it to the current
        /// instance; it is also reached with empty text through the TextChanged handler.
        /// </summary>
        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            trans = new Translation("UCCA", comboBoxLanguage.Text.ToUpper());
            if (idPlugin != null && trans != null)
            {
                try
                {
                    idPlugin.SetProperty("translation", trans);
                    logEvent("Set translation to " + comboBoxLanguage.Text);
                }
                catch (Exception ex)
                {
                    logEvent("SETPROPERTY(trans) THREW " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Finds the addin whose type name matches the config's ShortName, selects and creates it,
        /// then replaces the config box with the client config.
        /// </summary>
        private void comboBoxClientCfg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxClientConfig.SelectedIndex != -1 && clientConfigs.Count > comboBoxClientConfig.SelectedIndex)
            {
                var cfg = new XmlDocument();
                var xml = clientConfigs[comboBoxClientConfig.SelectedIndex];
                cfg.LoadXml(xml);
                var shortName = cfg.SelectSingleNode("*/ShortName");
                if (shortName != null)
                {
                    var name = shortName.InnerText;
                    foreach (var addin in curdirAddins)
                    {
                        if (addin.Addin.FullName == name)
                        {
                            // Setting SelectedItem in code does not raise
                            // SelectionChangeCommitted, so the path and class are set directly
                            // here.
                            comboBoxAddins.SelectedItem = addin;
                            textBoxAddin.Text = addin.Path;
                            comboBoxClass.Text = name;

                            buttonCreate_Click(sender, e);
                            // Set after create, so it overrides the profile or default config that
                            // create put in the box.
                            textBoxConfig.Text = xml;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Leaf nodes hold full XML, which parses, so their inner text goes into the value box; for
        /// example, a node with text &lt;Id&gt;42&lt;/Id&gt; puts "42" there. Branch nodes hold
        /// only an opening tag, fail to parse and are ignored.
        /// </summary>
        private void treeViewDetail_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null && e.Node.Text != null)
            {
                XmlDocument xdoc = new XmlDocument();
                try
                {
                    xdoc.LoadXml(e.Node.Text);
                }
                catch { xdoc = null; }
                if (xdoc != null)
                {
                    if (xdoc.DocumentElement != null)
                    {
                        textBoxContactId.Text = xdoc.DocumentElement.InnerText;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the plug-in, then calls its public findSQL method by reflection with the tel box
        /// text and the who box read as an integer.
        /// </summary>
        private void label3_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (idPlugin == null)
                return;

            dbResult res = null;
            try
            {
                res = idPlugin.Load();
                logEvent(res.Packet.OuterXml);
            }
            catch (Exception ex)
            {
                logEvent("LOAD THREW " + ex.ToString());
            }

            var method = idPlugin.GetType().GetMethod("findSQL");
            res = method.Invoke(idPlugin, new object[] { textBoxFindTel.Text, Convert.ToInt32(textBoxFindWho.Text) }) as dbResult;

            logEvent(res.Packet.OuterXml);
            SetErrorList();
        }

        /// <summary>
        /// Clearing the text resets the translation through the selection handler.
        /// </summary>
        private void comboBoxLanguage_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(comboBoxLanguage.Text))
                comboBoxLanguage_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Raises events built in the event dialog: Retry raises the event and shows the dialog
        /// again, Cancel leaves without refreshing the error list, and any other result raises it
        /// once and stops.
        /// </summary>
        private void buttonEvent_Click(object sender, EventArgs e)
        {
            FormEvent fe = new FormEvent();

            var dr = DialogResult.Retry;
            while (dr == DialogResult.Retry)
            {
                dr = fe.ShowDialog(this);
                if (DialogResult.Cancel == dr)
                    return;
                // Pending events go through OnPendingEvent wrapped in a dbResult; the others go
                // through OnDeviceEvent.
                if (fe.Pending)
                    common.OnPendingEvent(new dbResult(fe.Event));
                else common.OnDeviceEvent(fe.Event);
            }
            SetErrorList();
        }

        /// <summary>
        /// Checking starts a listener on the prefix from the port box; unchecking closes it. A
        /// failure shows a warning, and the box stays checked.
        /// </summary>
        private void checkBoxHostHttps_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxHostHttps.Checked)
                {
                    httpServer = new HttpListener();
                    httpServer.Prefixes.Add(textBoxPort.Text);
                    httpServer.Start();
                    httpServer.BeginGetContext(new AsyncCallback(HttpCallback), httpServer);
                }
                else if (httpServer != null)
                {
                    httpServer.Close();
                    httpServer = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Failed to configure HTTP listener", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The next wait is started before this request is processed,
        /// so another request can arrive meanwhile; the ObjectDisposedException raised after Close
        /// ends the chain quietly.
        /// </summary>
        private void HttpCallback(IAsyncResult result)
        {
            try
            {
                HttpListener httpConsumer = result.AsyncState as HttpListener;
                var context = httpConsumer.EndGetContext(result);

                httpConsumer.BeginGetContext(new AsyncCallback(HttpCallback), httpConsumer);

                ProcessHttpRequest(context);
            }
            catch (ObjectDisposedException) { }
            catch (HttpListenerException ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the listener's callback thread. The request's method, URI, version, headers and
        /// body are copied into an "http" packet, and the Origin and requested headers are echoed
        /// back as CORS allow headers.
        /// </summary>
        private void ProcessHttpRequest(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;

            var packet = new dbPacket("http");
            string origin = "";
            string requestHeaders = "";
            packet.set_Value("Event", null, "HTTPCALLBACK");
            packet.set_Value("Method", null, request.HttpMethod);
            packet.set_Value("Uri", null, request.Url);
            packet.set_Value("Version", null, request.ProtocolVersion);
            var headers = packet.get_SubPacket("Headers", true);
            foreach (var key in request.Headers.AllKeys)
            {
                // Each header becomes a sub-packet named after its key, with the key also in a
                // name attribute and the value as inner text.
                dbPacket header = new dbPacket(key);
                header.set_Attribute("name", null, key);
                header.InnerText = request.Headers[key];
                headers.Append(header);

                if ("Origin".Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    origin = header.InnerText;
                }
                if ("Access-Control-Request-Headers".Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    requestHeaders = header.InnerText;
                }
            }

            if (request.HasEntityBody)
            {
                // The body is read as text with StreamReader's default encoding.
                using (var reader = new StreamReader(request.InputStream))
                {
                    packet.set_Value("Body", null, reader.ReadToEnd());
                }
            }

            response.AddHeader("Allow", "POST, OPTIONS");
            response.AddHeader("Access-Control-Allow-Methods", "POST, OPTIONS");
            if (!string.IsNullOrEmpty(origin))
            {
                response.AddHeader("Access-Control-Allow-Origin", origin);
            }
            if (!string.IsNullOrEmpty(requestHeaders))
            {
                response.AddHeader("Access-Control-Allow-Headers", requestHeaders);
            }
            // The reply is sent with the default status and an empty body, before the plug-in sees
            // the event.
            response.Close();

            // Every request, including OPTIONS preflights, is passed on as an HTTPCALLBACK device
            // event with its method, URI, version, headers and body, once an instance was created.
            common?.OnDeviceEvent(packet);
            // Called from the callback thread; SetErrorList marshals the update to the UI thread.
            SetErrorList();
        }

        /// <summary>
        /// Sizes an addin entry to fit its icon and text. With a 15-pixel default, a 16-pixel icon
        /// and 13-pixel text, the height becomes 18; the width grows to icon + 3 + text when that
        /// is wider.
        /// </summary>
        private void comboBoxAddins_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            addinInfo ai = comboBoxAddins.Items[e.Index] as addinInfo;

            if (ai != null)
            {
                int h = 0;
                int w = 0;
                if (ai.Icon != null)
                {
                    h = Math.Min(ai.Icon.Height, 16);
                    w = Math.Min(ai.Icon.Width, 16);
                }

                var sz = e.Graphics.MeasureString(ai.ToString(), comboBoxAddins.Font);
                int textHeight = (int)sz.Height;
                int textWidth = (int)sz.Width;

                int itemHeight = e.ItemHeight;
                if (itemHeight < h + 2)
                    itemHeight = h + 2;

                if (itemHeight < textHeight + 2)
                    itemHeight = textHeight + 2;

                e.ItemHeight = itemHeight;
                e.ItemWidth = Math.Max(e.ItemWidth, w + 3 + textWidth);
            }
        }

        /// <summary>
        /// An action can be run only while the action box has text.
        /// </summary>
        private void comboBoxAction_TextChanged(object sender, EventArgs e)
        {
            buttonDoAction.Enabled = !string.IsNullOrEmpty(comboBoxAction.Text);
        }

        /// <summary>
        /// Ctrl+C copies the selected node's label, which is an opening tag or a leaf's full XML.
        /// </summary>
        private void treeViewDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && Keys.C == e.KeyCode)
            {
                if (treeViewDetail.SelectedNode != null)
                    Clipboard.SetText(treeViewDetail.SelectedNode.Text);
            }
        }

        /// <summary>
        /// Opens a scenario file in a non-modal simulator that raises events through the current
        /// FakeCommon; the file and common are set before it is shown.
        /// </summary>
        private void buttonSimulator_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "scenarios.xml|scenarios.xml|All files|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var fes = new FormEventSimulator();
                fes.ScenarioFile = openFileDialog1.FileName;
                fes.Common = common;
                fes.Show(this);
            }
        }

        /// <summary>
        /// A right-click runs init/load on a thread-pool thread, so the window stays responsive
        /// while the plug-in loads; a right-click does not raise Click, so it runs only once.
        /// </summary>
        private void buttonLoad_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Right == e.Button)
            {
                logEvent("Will load on threadpool...");
                ThreadPool.QueueUserWorkItem((state) => buttonLoad_Click(sender, e));
            }
        }
    }
}
