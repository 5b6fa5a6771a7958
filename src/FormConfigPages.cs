/*
 * Shows one tab per control passed to AddPage, so every page must be added before the dialog is
 * shown. On OK each page control writes into one fresh Configuration packet, which the caller
 * reads from Config. After Cancel, Config stays null.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using UCClient;

namespace UCCA
{
    /// <summary>
    /// A tab per configuration page of the add-in. OK gathers a new Configuration packet from the
    /// public GetValues of every page, found by reflection as Form1 finds SetValues.
    /// </summary>
    public class FormConfigPages : Form
    {
        private TabControl tabControlPages;
        private Button buttonOK;
        private Button buttonCancel;

        public FormConfigPages()
        {
            InitializeComponent();
        }

        public dbPacket Config { get; private set; }

        public void AddPage(Control control, string title)
        {
            var page = new TabPage(title);
            page.Controls.Add(control);
            tabControlPages.TabPages.Add(page);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Config = new dbPacket("Configuration");
            foreach (TabPage page in tabControlPages.TabPages)
            {
                foreach (Control control in page.Controls)
                {
                    // The method is looked up by name at run time. A page control that has no
                    // GetValues taking one argument throws MissingMethodException here, and the
                    // dialog does not close.
                    control.GetType().InvokeMember("GetValues", BindingFlags.InvokeMethod, null, control, new object[] { Config });
                }
            }
            // DialogResult is set only after every page has written its values, and setting it
            // closes the modal dialog. Cancel gets its result from the designer.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.tabControlPages = new System.Windows.Forms.TabControl();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tabControlPages
            // 
            this.tabControlPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlPages.Location = new System.Drawing.Point(12, 12);
            this.tabControlPages.Name = "tabControlPages";
            this.tabControlPages.Size = new System.Drawing.Size(360, 208);
            this.tabControlPages.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(216, 226);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 226);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormConfigPages
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 261);
            this.Controls.Add(this.tabControlPages);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "FormConfigPages";
            this.Text = "addin configuration";
            this.ResumeLayout(false);
        }
    }
}
