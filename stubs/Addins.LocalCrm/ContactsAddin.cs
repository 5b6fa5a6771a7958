// Stand-in for a CRM contacts add-in: the CRM server can't be had here, so the contacts are kept
// in an XML file (DataFile in the configuration, contacts.xml beside this DLL by default) and the
// work is done on that file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UCClient;
using UCClient.Interfaces;

namespace Addins.LocalCrm
{
    public class ContactsAddin : IDeviceContacts, IDeviceMessaging
    {
        // query value and the contact's value it is looked for in
        private static readonly string[,] searchFields = { { "Who", "Name" }, { "Where", "City" }, { "What", "Company" }, { "Email", "Email" } };

        private dbPacket cfg;
        private XmlDocument data;
        private int? cacheRow;
        private Translation translation;
        private dbPacket log = new dbPacket("Log");

        public dbResult Initialize(dbPacket cfg)
        {
            this.cfg = cfg;
            Log("Initialize");
            return new dbResult(cfg);
        }

        public dbResult Configure(dbPacket cfg)
        {
            string fn = DataFile(cfg);
            if (!File.Exists(fn))
                return Fail("Configure", "data file not found: " + fn);

            cfg.set_Value("DataFile", null, fn);
            Log("Configure: " + fn);
            return new dbResult(cfg);
        }

        public dbResult Load()
        {
            string fn = DataFile(cfg);
            try
            {
                data = new XmlDocument();
                data.Load(fn);
            }
            catch (Exception ex)
            {
                data = null;
                return Fail("Load", ex.Message);
            }

            int count = Items("Contact").Count;
            var packet = new dbPacket("Load");
            packet.set_Value("DataFile", null, fn);
            packet.set_Value("Contacts", null, count);
            Log("Load: " + count + " contacts read");
            return new dbResult(packet);
        }

        public dbResult Unload()
        {
            data = null;
            cacheRow = null;
            Log("Unload");
            return new dbResult(new dbPacket("Unload"));
        }

        public object GetProperty(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "NAME":
                    return "Local CRM";
                case "CAPABILITIES":
                    var caps = new dbPacket("Capabilities");
                    foreach (string cap in new[] { "Cache", "Live", "Events", "ActivityCreate", "ActivityShow", "CreateContact" })
                        caps.set_Value(cap, null, "Yes");
                    caps.set_Value("Beta", null, "No");
                    return caps;
                case "LOG":
                    lock (log)
                        return new dbPacket(XmlHelper.StringToElement(log.OuterXml));
                case "CONFIGURATIONCONTROLS":
                    var pages = new dbPacket("ConfigurationControls");
                    pages.Append(Entry("Page", "Id", "DataFilePage", "Name", "Data file"));
                    pages.Append(Entry("Page", "Id", "DisplayPage", "Name", "Display"));
                    return pages;
                case "DATAFILEPAGE":
                    return Translated(new ValuePage("data file:", "DataFile", new TextBox()));
                case "DISPLAYPAGE":
                    return Translated(new ValuePage("", "ShowAppointments", new CheckBox { Text = "show appointments" }));
                default:
                    return cfg?.get_Value(name, null);
            }
        }

        public void SetProperty(string name, object value)
        {
            switch (name.ToUpperInvariant())
            {
                case "TRANSLATION":
                    translation = (Translation)value;
                    Log("Translation set");
                    break;
                case "DEVCOMMON":
                    var common = (IDeviceCommon)value;
                    common.DeviceEvent += OnDeviceEvent;
                    common.PendingEvent += result => Log("Pending event: " + result.get_Value("Result", ""));
                    Log("Common device set");
                    break;
            }
        }

        public dbResult Search(string type, dbPacket query)
        {
            int max = int.MaxValue;
            string maxRows = (string)query.get_Value("MaxRows", "");
            if (maxRows != "" && !int.TryParse(maxRows, out max))
            {
                dbResult failed = Fail("Search", "MaxRows is not a number: " + maxRows);
                failed.Packet.get_SubPacket("Entities", true);
                return failed;
            }

            // Empty fields are not used, so an empty query finds every contact.
            var filter = new dbPacket("Filter");
            for (int i = 0; i < searchFields.GetLength(0); i++)
            {
                string value = (string)query.get_Value(searchFields[i, 0], "");
                if (value != "")
                    filter.set_Value(searchFields[i, 1], null, value);
            }
            string telephone = (string)query.get_Value("Telephone", "");
            string number = International(telephone, query);

            var packet = new dbPacket("Result");
            var entities = packet.get_SubPacket("Entities", true);
            foreach (var contact in Items("Contact").Where(new dbFilter(filter).Matches)
                .Where(c => telephone == "" || International((string)c.get_Value("Telephone", ""), query) == number).Take(max))
            {
                entities.Append(contact);
            }
            Log("Search: " + entities.SubPackets.Count + " found");
            return new dbResult(packet);
        }

        public dbResult CacheStart(string type)
        {
            cacheRow = 0;
            Log("CacheStart");
            return new dbResult(new dbPacket("CacheStart"));
        }

        // One contact a record, then a record holding eof.
        public dbResult CacheRecord()
        {
            if (cacheRow == null)
                return Fail("CacheRecord", "no cache started");

            var contacts = Items("Contact");
            var packet = new dbPacket("Record");
            if (cacheRow < contacts.Count)
                packet.Append(contacts[cacheRow.Value]);
            else packet.get_SubPacket("eof", true);
            cacheRow++;
            Log("CacheRecord " + cacheRow);
            return new dbResult(packet);
        }

        public dbResult CacheStop()
        {
            cacheRow = null;
            Log("CacheStop");
            return new dbResult(new dbPacket("CacheStop"));
        }

        public dbResult GetContactData(string type, string id)
        {
            dbPacket contact = Contact(id);
            if (contact == null)
                return Fail("GetContactData", "unknown contact " + id);

            Log("GetContactData " + id);
            return new dbResult(contact);
        }

        public Image GetPicture(string name, string id = "")
        {
            switch (name.ToUpperInvariant())
            {
                case "ICON16":
                    return new Bitmap(16, 16);
                case "ICON32":
                    return new Bitmap(32, 32);
                case "PHOTO":
                    string photo = (string)Contact(id)?.get_Value("Photo", null);
                    Log("GetPicture " + id + ": " + (photo ?? "none"));
                    if (photo == null)
                        return null;
                    string fn = Path.Combine(Path.GetDirectoryName(DataFile(cfg)), photo);
                    return Image.FromStream(new MemoryStream(File.ReadAllBytes(fn)));
            }
            return null;
        }

        public dbPacket GetActions(dbPacket contact, string type)
        {
            string id = (string)contact.get_Value("Id", "");
            var actions = new dbPacket("Actions");
            actions.Append(Entry("Action", "Action", "CreateAppointment"));
            if ((string)cfg?.get_Value("ShowAppointments", null) != "0" && WithId("Appointment", id).Any())
                actions.Append(Entry("Action", "Action", "ShowAppointment"));
            Log("GetActions " + id);
            return actions;
        }

        public dbResult DoAction(string action, string id, dbPacket request)
        {
            if (data == null)
                return Fail(action, "nothing loaded");

            dbPacket contact = Contact(id);
            dbPacket record;
            switch (action.ToUpperInvariant())
            {
                case "SHOWCONTACT":
                    if (contact == null)
                        return Fail(action, "unknown contact " + id);
                    Log(action + " " + id);
                    return new dbResult(contact);
                case "ADDPHONEACTIVITY":
                case "CREATEPHONEACTIVITY":
                    if (contact == null)
                        return Fail(action, "unknown contact " + id);
                    record = Record("Activity", id, request);
                    break;
                case "CREATEAPPOINTMENT":
                    DateTime date;
                    if (!DateTime.TryParse((string)request?.get_Value("Date", null), out date))
                        return Fail(action, "not a date: " + request?.get_Value("Date", null));
                    record = Record("Appointment", id, null);
                    record.set_Value("Date", null, date.ToString("s"));
                    break;
                case "SHOWAPPOINTMENT":
                    var list = new dbPacket("Appointments");
                    foreach (var appointment in WithId("Appointment", id))
                        list.Append(appointment);
                    Log(action + " " + id + ": " + list.SubPackets.Count);
                    return new dbResult(list);
                case "CREATECONTACT":
                    if (request == null)
                        return Fail(action, "no values for the contact");
                    int next = Items("Contact").Select(c => int.Parse((string)c.get_Value("Id", "0"))).DefaultIfEmpty(0).Max() + 1;
                    record = Record("Contact", next.ToString(), request);
                    break;
                default:
                    return Fail(action, "unknown action");
            }

            data.Save(DataFile(cfg));
            Log(action + ": " + record.OuterXml);
            return new dbResult(record);
        }

        public dbResult GetMessages(dbFilter filter, int max)
        {
            var packet = new dbPacket("Messages");
            foreach (var message in Items("Message").Where(filter.Matches).Take(max))
                packet.Append(message);
            Log("GetMessages: " + packet.SubPackets.Count + " found");
            return new dbResult(packet);
        }

        // The telephone search alone, limited to maxRows.
        public dbResult findSQL(string telephone, int maxRows)
        {
            var query = new dbPacket("search");
            query.set_Value("Telephone", null, telephone);
            query.set_Value("MaxRows", null, maxRows);
            return Search("contact", query);
        }

        private void OnDeviceEvent(dbPacket packet)
        {
            // Events come from other threads too, so nothing may escape to them.
            try
            {
                string message = "Event " + packet.get_Value("Event", "");
                if ("HTTPCALLBACK".Equals(packet.get_Value("Event", null)))
                    message += " " + packet.get_Value("Method", "") + " " + packet.get_Value("Uri", "") + " " + packet.get_Value("Body", "");
                string telephone = (string)packet.get_Value("Telephone", null);
                if (telephone != null)
                {
                    string number = International(telephone, packet);
                    dbPacket contact = Items("Contact").FirstOrDefault(c => International((string)c.get_Value("Telephone", ""), packet) == number);
                    message += ": " + telephone + " is " + (contact == null ? "unknown" : contact.get_Value("Name", ""));
                }
                Log(message);
            }
            catch (Exception ex)
            {
                Log("Event failed: " + ex.Message);
            }
        }

        // Numbers are compared in international form: a leading + or InternationalAccess is
        // dropped, a leading StdAccess becomes CountryCallingCode.
        private static string International(string telephone, dbPacket area)
        {
            string number = new string(telephone.Where(c => char.IsDigit(c) || c == '+').ToArray());
            string internationalAccess = (string)area.get_Value("InternationalAccess", "");
            string stdAccess = (string)area.get_Value("StdAccess", "");
            if (number.StartsWith("+"))
                return number.Substring(1);
            if (internationalAccess != "" && number.StartsWith(internationalAccess))
                return number.Substring(internationalAccess.Length);
            if (stdAccess != "" && number.StartsWith(stdAccess))
                return area.get_Value("CountryCallingCode", "") + number.Substring(stdAccess.Length);
            return number;
        }

        private string DataFile(dbPacket config)
        {
            string fn = (string)config?.get_Value("DataFile", null);
            return Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), string.IsNullOrEmpty(fn) ? "contacts.xml" : fn);
        }

        // The elements of that name in the data, read from the file when nothing is loaded.
        private List<dbPacket> Items(string name)
        {
            XmlDocument doc = data;
            if (doc == null)
            {
                doc = new XmlDocument();
                doc.Load(DataFile(cfg));
            }
            return doc.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name).Select(e => new dbPacket(e)).ToList();
        }

        private IEnumerable<dbPacket> WithId(string name, string id)
        {
            return Items(name).Where(item => id.Equals(item.get_Value("Id", null)));
        }

        private dbPacket Contact(string id)
        {
            return WithId("Contact", id).FirstOrDefault();
        }

        // A new element of the data with that Id and the values of the request.
        private dbPacket Record(string name, string id, dbPacket values)
        {
            var record = new dbPacket(data.DocumentElement.AppendChild(data.CreateElement(name)) as XmlElement);
            record.set_Value("Id", null, id);
            if (values != null)
            {
                foreach (var value in values.SubPackets)
                    record.Append(value);
            }
            return record;
        }

        private static dbPacket Entry(string name, params string[] values)
        {
            var entry = new dbPacket(name);
            for (int i = 0; i + 1 < values.Length; i += 2)
                entry.set_Value(values[i], null, values[i + 1]);
            return entry;
        }

        private Control Translated(Control page)
        {
            translation?.TranslateComponent(page);
            return page;
        }

        private dbResult Fail(string call, string reason)
        {
            Log(call + " failed: " + reason);
            return new dbResult(Entry("Error", "Reason", reason), false);
        }

        private void Log(string message)
        {
            lock (log)
                log.Append(Entry("Entry", "Time", DateTime.Now.ToString("HH:mm:ss.fff"), "Data", message));
        }
    }

    /// <summary>
    /// A configuration page for one value of the configuration: a text box, or a check box that
    /// stands for 1 and 0.
    /// </summary>
    internal class ValuePage : UserControl
    {
        private string name;
        private Control box;

        public ValuePage(string label, string name, Control box)
        {
            this.name = name;
            this.box = box;
            Controls.Add(new Label { Text = label, Location = new Point(3, 6), AutoSize = true });
            box.Location = new Point(70, 3);
            box.Width = 250;
            Controls.Add(box);
            Size = new Size(330, 40);
        }

        public void SetValues(dbPacket cfg)
        {
            string value = (string)cfg.get_Value(name, "");
            if (box is CheckBox)
                ((CheckBox)box).Checked = value != "0";
            else box.Text = value;
        }

        public void GetValues(dbPacket cfg)
        {
            cfg.set_Value(name, null, box is CheckBox ? (((CheckBox)box).Checked ? "1" : "0") : box.Text);
        }
    }
}
