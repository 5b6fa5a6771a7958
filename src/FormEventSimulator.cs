/*
 * Reads the scenario file when the form loads and keeps the scenario elements, so a list position
 * maps straight to its element. ScenarioFile and Common must be set before the form is shown. A
 * load failure is written into the sent list instead of being thrown, which leaves the scenario
 * list empty.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using UCClient;

namespace UCCA
{
    /// <summary>
    /// Lists the scenarios of ScenarioFile, &lt;scenarios&gt;&lt;scenario name="..."&gt;packet
    /// packet ...&lt;/scenario&gt;&lt;/scenarios&gt;, and "run" sends each packet of the chosen
    /// scenario, in order, through Common as a device event, listing what it sent.
    /// </summary>
    public class FormEventSimulator : Form
    {
        private ListBox listBoxScenarios;
        private ListBox listBoxSent;
        private Button buttonRun;
        /// <summary>
        /// Same order as the entries of listBoxScenarios, so SelectedIndex indexes it directly. It
        /// is null when loading failed.
        /// </summary>
        private XmlNodeList scenarios;

        public FormEventSimulator()
        {
            InitializeComponent();
        }

        public string ScenarioFile { get; set; }

        public FakeCommon Common { get; set; }

        private void FormEventSimulator_Load(object sender, EventArgs e)
        {
            this.Text = "event simulator - " + ScenarioFile;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ScenarioFile);
                scenarios = doc.SelectNodes("/scenarios/scenario");
                foreach (XmlElement scenario in scenarios)
                {
                    // A scenario with no name attribute still gets an empty entry, so the indexes
                    // stay aligned.
                    listBoxScenarios.Items.Add(scenario.GetAttribute("name"));
                }
            }
            catch (Exception ex)
            {
                listBoxSent.Items.Add("LOADING SCENARIOS THREW " + ex.Message);
            }
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            // This also covers a failed load, where the list is empty and scenarios is null.
            if (listBoxScenarios.SelectedIndex == -1)
                return;

            // Only child elements are taken, so text between packets is skipped. Each packet is
            // raised synchronously, so subscribers finish with one before the next is sent.
            foreach (XmlElement packet in scenarios[listBoxScenarios.SelectedIndex].SelectNodes("*"))
            {
                Common.OnDeviceEvent(new dbPacket(packet));
                listBoxSent.Items.Add(packet.OuterXml);
            }
        }

        private void InitializeComponent()
        {
            this.listBoxScenarios = new System.Windows.Forms.ListBox();
            this.listBoxSent = new System.Windows.Forms.ListBox();
            this.buttonRun = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxScenarios
            // 
            this.listBoxScenarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxScenarios.IntegralHeight = false;
            this.listBoxScenarios.Location = new System.Drawing.Point(12, 12);
            this.listBoxScenarios.Name = "listBoxScenarios";
            this.listBoxScenarios.Size = new System.Drawing.Size(150, 208);
            this.listBoxScenarios.TabIndex = 0;
            // 
            // listBoxSent
            // 
            this.listBoxSent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxSent.IntegralHeight = false;
            this.listBoxSent.Location = new System.Drawing.Point(168, 12);
            this.listBoxSent.Name = "listBoxSent";
            this.listBoxSent.Size = new System.Drawing.Size(304, 237);
            this.listBoxSent.TabIndex = 2;
            // 
            // buttonRun
            // 
            this.buttonRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRun.Location = new System.Drawing.Point(12, 226);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(75, 23);
            this.buttonRun.TabIndex = 1;
            this.buttonRun.Text = "run";
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // FormEventSimulator
            // 
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.listBoxScenarios);
            this.Controls.Add(this.listBoxSent);
            this.Controls.Add(this.buttonRun);
            this.Name = "FormEventSimulator";
            this.Text = "event simulator";
            this.Load += new System.EventHandler(this.FormEventSimulator_Load);
            this.ResumeLayout(false);
        }
    }
}
