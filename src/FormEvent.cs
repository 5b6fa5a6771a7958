/*
 * Turns the typed XML into one packet, returned through Event. Pending says whether the caller
 * should raise that packet as a pending event. The caller tells OK from Retry by the dialog's
 * result.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using UCClient;

namespace UCCA
{
    /// <summary>
    /// Asks for an event packet written as XML. OK sends it, Retry sends it and asks again, Cancel
    /// ends. Ill-formed XML keeps the dialog open with the parse error shown.
    /// </summary>
    public class FormEvent : Form
    {
        private TextBox textBoxEvent;
        private CheckBox checkBoxPending;
        private Label labelError;
        private Button buttonSend;
        private Button buttonRetry;
        private Button buttonCancel;

        public FormEvent()
        {
            InitializeComponent();
        }

        public dbPacket Event { get; private set; }

        public bool Pending
        {
            get { return checkBoxPending.Checked; }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            try
            {
                Event = new dbPacket(XmlHelper.StringToElement(textBoxEvent.Text));
                labelError.Text = "";
                // Both buttons share this handler, so the sender decides the result the caller
                // sees.
                this.DialogResult = sender == buttonRetry ? DialogResult.Retry : DialogResult.OK;
            }
            catch (XmlException ex)
            {
                // DialogResult is left unset, so the dialog stays open. Event keeps whatever
                // packet last parsed.
                labelError.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            this.textBoxEvent = new System.Windows.Forms.TextBox();
            this.checkBoxPending = new System.Windows.Forms.CheckBox();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonRetry = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxEvent
            // 
            this.textBoxEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEvent.Location = new System.Drawing.Point(12, 12);
            this.textBoxEvent.Multiline = true;
            this.textBoxEvent.Name = "textBoxEvent";
            this.textBoxEvent.Size = new System.Drawing.Size(360, 160);
            this.textBoxEvent.TabIndex = 0;
            this.textBoxEvent.Text = "<xml/>";
            // 
            // checkBoxPending
            // 
            this.checkBoxPending.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPending.AutoSize = true;
            this.checkBoxPending.Location = new System.Drawing.Point(12, 208);
            this.checkBoxPending.Name = "checkBoxPending";
            this.checkBoxPending.Size = new System.Drawing.Size(63, 17);
            this.checkBoxPending.TabIndex = 1;
            this.checkBoxPending.Text = "pending";
            // 
            // labelError
            // 
            this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(12, 178);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(360, 26);
            this.labelError.TabIndex = 2;
            // 
            // buttonSend
            // 
            this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSend.Location = new System.Drawing.Point(135, 204);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(75, 23);
            this.buttonSend.TabIndex = 3;
            this.buttonSend.Text = "send";
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonRetry
            // 
            this.buttonRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRetry.Location = new System.Drawing.Point(216, 204);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(75, 23);
            this.buttonRetry.TabIndex = 4;
            this.buttonRetry.Text = "send, again";
            this.buttonRetry.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 204);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "cancel";
            // 
            // FormEvent
            // 
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 239);
            this.Controls.Add(this.textBoxEvent);
            this.Controls.Add(this.checkBoxPending);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.buttonCancel);
            this.Name = "FormEvent";
            this.Text = "event";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
