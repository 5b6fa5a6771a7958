namespace UCCA
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (httpServer != null)
                {
                    httpServer.Close();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tbEventDetail = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.textBoxErrors = new System.Windows.Forms.TextBox();
            this.listBoxEvents = new System.Windows.Forms.ListBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pictureBoxPicture = new System.Windows.Forms.PictureBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.treeViewDetail = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxArea = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.buttonSimulator = new System.Windows.Forms.Button();
            this.checkBoxActionVars = new System.Windows.Forms.CheckBox();
            this.comboBoxGet = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFindEmail = new System.Windows.Forms.TextBox();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.buttonEvent = new System.Windows.Forms.Button();
            this.checkBoxHostHttps = new System.Windows.Forms.CheckBox();
            this.comboBoxClientConfig = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.comboBoxAction = new System.Windows.Forms.ComboBox();
            this.buttonSpecial = new System.Windows.Forms.Button();
            this.lblWait = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelCacheCount = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonTime = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxFindWhat = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxFindWhere = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxFindWho = new System.Windows.Forms.TextBox();
            this.textBoxFindLimit = new System.Windows.Forms.TextBox();
            this.textBoxFindTel = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxAddins = new FilterableComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonUnload = new System.Windows.Forms.Button();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonGet = new System.Windows.Forms.Button();
            this.buttonConfigNew = new System.Windows.Forms.Button();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxAddin = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxContactId = new System.Windows.Forms.TextBox();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.comboBoxClass = new System.Windows.Forms.ComboBox();
            this.buttonDoAction = new System.Windows.Forms.Button();
            this.textBoxConfig = new System.Windows.Forms.TextBox();
            this.buttonCacheStop = new System.Windows.Forms.Button();
            this.buttonCacheStart = new System.Windows.Forms.Button();
            this.buttonConfigure = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPicture)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbEventDetail
            // 
            this.tbEventDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEventDetail.Location = new System.Drawing.Point(474, 36);
            this.tbEventDetail.Multiline = true;
            this.tbEventDetail.Name = "tbEventDetail";
            this.tbEventDetail.Size = new System.Drawing.Size(229, 613);
            this.tbEventDetail.TabIndex = 7;
            // 
            // timer1
            // 
            this.timer1.Interval = 5;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // textBoxErrors
            // 
            this.textBoxErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxErrors.HideSelection = false;
            this.textBoxErrors.Location = new System.Drawing.Point(709, 36);
            this.textBoxErrors.Multiline = true;
            this.textBoxErrors.Name = "textBoxErrors";
            this.textBoxErrors.Size = new System.Drawing.Size(163, 613);
            this.textBoxErrors.TabIndex = 6;
            // 
            // listBoxEvents
            // 
            this.listBoxEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxEvents.FormattingEnabled = true;
            this.listBoxEvents.IntegralHeight = false;
            this.listBoxEvents.Location = new System.Drawing.Point(325, 36);
            this.listBoxEvents.Name = "listBoxEvents";
            this.listBoxEvents.Size = new System.Drawing.Size(143, 496);
            this.listBoxEvents.TabIndex = 2;
            this.listBoxEvents.SelectedIndexChanged += new System.EventHandler(this.listBoxEvents_SelectedIndexChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Addins|addin*.dll|All files|*.*";
            // 
            // pictureBoxPicture
            // 
            this.pictureBoxPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxPicture.Location = new System.Drawing.Point(325, 538);
            this.pictureBoxPicture.Name = "pictureBoxPicture";
            this.pictureBoxPicture.Size = new System.Drawing.Size(143, 111);
            this.pictureBoxPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPicture.TabIndex = 31;
            this.pictureBoxPicture.TabStop = false;
            this.pictureBoxPicture.Click += new System.EventHandler(this.pictureBoxPicture_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Location = new System.Drawing.Point(321, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(58, 21);
            this.label18.TabIndex = 1;
            this.label18.Text = "events:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Location = new System.Drawing.Point(474, 9);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(93, 21);
            this.label19.TabIndex = 3;
            this.label19.Text = "event detail:";
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label20.Location = new System.Drawing.Point(705, 9);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(55, 21);
            this.label20.TabIndex = 5;
            this.label20.Text = "errors:";
            // 
            // treeViewDetail
            // 
            this.treeViewDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewDetail.HideSelection = false;
            this.treeViewDetail.Location = new System.Drawing.Point(474, 36);
            this.treeViewDetail.Name = "treeViewDetail";
            this.treeViewDetail.ShowNodeToolTips = true;
            this.treeViewDetail.Size = new System.Drawing.Size(229, 613);
            this.treeViewDetail.TabIndex = 4;
            this.treeViewDetail.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDetail_AfterSelect);
            this.treeViewDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewDetail_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.textBoxArea);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.buttonSimulator);
            this.panel1.Controls.Add(this.checkBoxActionVars);
            this.panel1.Controls.Add(this.comboBoxGet);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxFindEmail);
            this.panel1.Controls.Add(this.textBoxPort);
            this.panel1.Controls.Add(this.buttonEvent);
            this.panel1.Controls.Add(this.checkBoxHostHttps);
            this.panel1.Controls.Add(this.comboBoxClientConfig);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.comboBoxLanguage);
            this.panel1.Controls.Add(this.comboBoxAction);
            this.panel1.Controls.Add(this.buttonSpecial);
            this.panel1.Controls.Add(this.lblWait);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.labelCacheCount);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.buttonTime);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.textBoxFindWhat);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.textBoxFindWhere);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxFindWho);
            this.panel1.Controls.Add(this.textBoxFindLimit);
            this.panel1.Controls.Add(this.textBoxFindTel);
            this.panel1.Controls.Add(this.buttonSearch);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.comboBoxAddins);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.buttonUnload);
            this.panel1.Controls.Add(this.buttonCreate);
            this.panel1.Controls.Add(this.buttonGet);
            this.panel1.Controls.Add(this.buttonConfigNew);
            this.panel1.Controls.Add(this.buttonBrowse);
            this.panel1.Controls.Add(this.textBoxAddin);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.textBoxContactId);
            this.panel1.Controls.Add(this.buttonLoad);
            this.panel1.Controls.Add(this.comboBoxClass);
            this.panel1.Controls.Add(this.buttonDoAction);
            this.panel1.Controls.Add(this.textBoxConfig);
            this.panel1.Controls.Add(this.buttonCacheStop);
            this.panel1.Controls.Add(this.buttonCacheStart);
            this.panel1.Controls.Add(this.buttonConfigure);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(307, 637);
            this.panel1.TabIndex = 0;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(68, 356);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(51, 13);
            this.label23.TabIndex = 22;
            this.label23.Text = "area info:";
            // 
            // textBoxArea
            // 
            this.textBoxArea.Location = new System.Drawing.Point(129, 353);
            this.textBoxArea.Name = "textBoxArea";
            this.textBoxArea.Size = new System.Drawing.Size(156, 20);
            this.textBoxArea.TabIndex = 23;
            this.textBoxArea.Text = "44; 00; 0";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(29, 698);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 13);
            this.label22.TabIndex = 50;
            this.label22.Text = "device events:";
            // 
            // buttonSimulator
            // 
            this.buttonSimulator.Enabled = false;
            this.buttonSimulator.Location = new System.Drawing.Point(129, 693);
            this.buttonSimulator.Name = "buttonSimulator";
            this.buttonSimulator.Size = new System.Drawing.Size(75, 23);
            this.buttonSimulator.TabIndex = 51;
            this.buttonSimulator.Text = "simulator...";
            this.buttonSimulator.UseVisualStyleBackColor = true;
            this.buttonSimulator.Click += new System.EventHandler(this.buttonSimulator_Click);
            // 
            // checkBoxActionVars
            // 
            this.checkBoxActionVars.AutoSize = true;
            this.checkBoxActionVars.Location = new System.Drawing.Point(210, 613);
            this.checkBoxActionVars.Name = "checkBoxActionVars";
            this.checkBoxActionVars.Size = new System.Drawing.Size(79, 17);
            this.checkBoxActionVars.TabIndex = 44;
            this.checkBoxActionVars.Text = "with values";
            this.checkBoxActionVars.UseVisualStyleBackColor = true;
            // 
            // comboBoxGet
            // 
            this.comboBoxGet.FormattingEnabled = true;
            this.comboBoxGet.Items.AddRange(new object[] {
            "property",
            "picture",
            "contact data",
            "actions",
            "messages"});
            this.comboBoxGet.Location = new System.Drawing.Point(129, 582);
            this.comboBoxGet.Name = "comboBoxGet";
            this.comboBoxGet.Size = new System.Drawing.Size(75, 21);
            this.comboBoxGet.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(68, 459);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "email:";
            // 
            // textBoxFindEmail
            // 
            this.textBoxFindEmail.Location = new System.Drawing.Point(129, 456);
            this.textBoxFindEmail.Name = "textBoxFindEmail";
            this.textBoxFindEmail.Size = new System.Drawing.Size(156, 20);
            this.textBoxFindEmail.TabIndex = 29;
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(129, 667);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(156, 20);
            this.textBoxPort.TabIndex = 49;
            this.textBoxPort.Text = "https://localhost.example:21059/";
            this.textBoxPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonEvent
            // 
            this.buttonEvent.Enabled = false;
            this.buttonEvent.Location = new System.Drawing.Point(210, 693);
            this.buttonEvent.Name = "buttonEvent";
            this.buttonEvent.Size = new System.Drawing.Size(75, 23);
            this.buttonEvent.TabIndex = 52;
            this.buttonEvent.Text = "custom...";
            this.buttonEvent.UseVisualStyleBackColor = true;
            this.buttonEvent.Click += new System.EventHandler(this.buttonEvent_Click);
            // 
            // checkBoxHostHttps
            // 
            this.checkBoxHostHttps.AutoSize = true;
            this.checkBoxHostHttps.Location = new System.Drawing.Point(32, 669);
            this.checkBoxHostHttps.Name = "checkBoxHostHttps";
            this.checkBoxHostHttps.Size = new System.Drawing.Size(87, 17);
            this.checkBoxHostHttps.TabIndex = 48;
            this.checkBoxHostHttps.Text = "HTTPS relay";
            this.checkBoxHostHttps.UseVisualStyleBackColor = true;
            this.checkBoxHostHttps.CheckedChanged += new System.EventHandler(this.checkBoxHostHttps_CheckedChanged);
            // 
            // comboBoxClientConfig
            // 
            this.comboBoxClientConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClientConfig.Enabled = false;
            this.comboBoxClientConfig.FormattingEnabled = true;
            this.comboBoxClientConfig.Location = new System.Drawing.Point(35, 146);
            this.comboBoxClientConfig.Name = "comboBoxClientConfig";
            this.comboBoxClientConfig.Size = new System.Drawing.Size(250, 21);
            this.comboBoxClientConfig.TabIndex = 8;
            this.comboBoxClientConfig.SelectedIndexChanged += new System.EventHandler(this.comboBoxClientCfg_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label21.Location = new System.Drawing.Point(16, 122);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(165, 21);
            this.label21.TabIndex = 7;
            this.label21.Text = "...or use a client config:";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(32, 640);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(91, 21);
            this.comboBoxLanguage.TabIndex = 45;
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            this.comboBoxLanguage.TextChanged += new System.EventHandler(this.comboBoxLanguage_TextChanged);
            // 
            // comboBoxAction
            // 
            this.comboBoxAction.FormattingEnabled = true;
            this.comboBoxAction.Location = new System.Drawing.Point(32, 611);
            this.comboBoxAction.Name = "comboBoxAction";
            this.comboBoxAction.Size = new System.Drawing.Size(91, 21);
            this.comboBoxAction.TabIndex = 42;
            this.comboBoxAction.TextChanged += new System.EventHandler(this.comboBoxAction_TextChanged);
            // 
            // buttonSpecial
            // 
            this.buttonSpecial.Location = new System.Drawing.Point(129, 638);
            this.buttonSpecial.Name = "buttonSpecial";
            this.buttonSpecial.Size = new System.Drawing.Size(75, 23);
            this.buttonSpecial.TabIndex = 46;
            this.buttonSpecial.Text = "special";
            this.buttonSpecial.UseVisualStyleBackColor = true;
            this.buttonSpecial.Click += new System.EventHandler(this.buttonSpecial_Click);
            // 
            // lblWait
            // 
            this.lblWait.BackColor = System.Drawing.Color.White;
            this.lblWait.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWait.Location = new System.Drawing.Point(39, 25);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(226, 19);
            this.lblWait.TabIndex = 2;
            this.lblWait.Text = "Please wait...";
            this.lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWait.UseWaitCursor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(3, 722);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(178, 21);
            this.label17.TabIndex = 53;
            this.label17.Text = "6. unload when finished:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(16, 557);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 21);
            this.label2.TabIndex = 37;
            this.label2.Text = "...or anything else:";
            // 
            // labelCacheCount
            // 
            this.labelCacheCount.Location = new System.Drawing.Point(71, 536);
            this.labelCacheCount.Name = "labelCacheCount";
            this.labelCacheCount.Size = new System.Drawing.Size(52, 18);
            this.labelCacheCount.TabIndex = 34;
            this.labelCacheCount.Text = "0";
            this.labelCacheCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(16, 507);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 21);
            this.label7.TabIndex = 33;
            this.label7.Text = "...or caching:";
            // 
            // buttonTime
            // 
            this.buttonTime.Location = new System.Drawing.Point(210, 638);
            this.buttonTime.Name = "buttonTime";
            this.buttonTime.Size = new System.Drawing.Size(75, 23);
            this.buttonTime.TabIndex = 47;
            this.buttonTime.Text = "time";
            this.buttonTime.UseVisualStyleBackColor = true;
            this.buttonTime.Click += new System.EventHandler(this.buttonTime_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(68, 433);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(33, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "what:";
            // 
            // textBoxFindWhat
            // 
            this.textBoxFindWhat.Location = new System.Drawing.Point(129, 430);
            this.textBoxFindWhat.Name = "textBoxFindWhat";
            this.textBoxFindWhat.Size = new System.Drawing.Size(156, 20);
            this.textBoxFindWhat.TabIndex = 27;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(68, 487);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 30;
            this.label6.Text = "max:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(68, 407);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "where:";
            // 
            // textBoxFindWhere
            // 
            this.textBoxFindWhere.Location = new System.Drawing.Point(129, 404);
            this.textBoxFindWhere.Name = "textBoxFindWhere";
            this.textBoxFindWhere.Size = new System.Drawing.Size(156, 20);
            this.textBoxFindWhere.TabIndex = 25;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(68, 381);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "who:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(68, 330);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "tel:";
            this.label3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.label3_MouseDoubleClick);
            // 
            // textBoxFindWho
            // 
            this.textBoxFindWho.Location = new System.Drawing.Point(129, 378);
            this.textBoxFindWho.Name = "textBoxFindWho";
            this.textBoxFindWho.Size = new System.Drawing.Size(156, 20);
            this.textBoxFindWho.TabIndex = 23;
            // 
            // textBoxFindLimit
            // 
            this.textBoxFindLimit.Location = new System.Drawing.Point(129, 484);
            this.textBoxFindLimit.Name = "textBoxFindLimit";
            this.textBoxFindLimit.Size = new System.Drawing.Size(75, 20);
            this.textBoxFindLimit.TabIndex = 31;
            this.textBoxFindLimit.Text = "10";
            this.textBoxFindLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxFindTel
            // 
            this.textBoxFindTel.Location = new System.Drawing.Point(129, 327);
            this.textBoxFindTel.Name = "textBoxFindTel";
            this.textBoxFindTel.Size = new System.Drawing.Size(156, 20);
            this.textBoxFindTel.TabIndex = 21;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(210, 482);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 32;
            this.buttonSearch.Text = "search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(3, 303);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(125, 21);
            this.label16.TabIndex = 19;
            this.label16.Text = "5. test searching:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(3, 281);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(150, 21);
            this.label15.TabIndex = 17;
            this.label15.Text = "4. initialize && load it:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(148, 225);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(25, 21);
            this.label14.TabIndex = 13;
            this.label14.Text = "or";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Location = new System.Drawing.Point(3, 201);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(108, 21);
            this.label13.TabIndex = 11;
            this.label13.Text = "3. configure it:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(3, 178);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(184, 21);
            this.label12.TabIndex = 9;
            this.label12.Text = "2. create an instance of it:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(16, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(92, 21);
            this.label11.TabIndex = 3;
            this.label11.Text = "...or browse:";
            // 
            // comboBoxAddins
            // 
            this.comboBoxAddins.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxAddins.Enabled = false;
            this.comboBoxAddins.FormattingEnabled = true;
            this.comboBoxAddins.Location = new System.Drawing.Point(35, 24);
            this.comboBoxAddins.MaxDropDownItems = 50;
            this.comboBoxAddins.Name = "comboBoxAddins";
            this.comboBoxAddins.Size = new System.Drawing.Size(250, 21);
            this.comboBoxAddins.TabIndex = 1;
            this.comboBoxAddins.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxAddins_DrawItem);
            this.comboBoxAddins.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.comboBoxAddins_MeasureItem);
            this.comboBoxAddins.SelectionChangeCommitted += new System.EventHandler(this.comboBoxAddins_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(157, 21);
            this.label10.TabIndex = 0;
            this.label10.Text = "1. select addin to use:";
            // 
            // buttonUnload
            // 
            this.buttonUnload.Location = new System.Drawing.Point(210, 722);
            this.buttonUnload.Name = "buttonUnload";
            this.buttonUnload.Size = new System.Drawing.Size(75, 23);
            this.buttonUnload.TabIndex = 53;
            this.buttonUnload.Text = "unload";
            this.buttonUnload.UseVisualStyleBackColor = true;
            this.buttonUnload.Click += new System.EventHandler(this.buttonUnload_Click);
            // 
            // buttonCreate
            // 
            this.buttonCreate.Enabled = false;
            this.buttonCreate.Location = new System.Drawing.Point(210, 179);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(75, 23);
            this.buttonCreate.TabIndex = 10;
            this.buttonCreate.Text = "create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // buttonGet
            // 
            this.buttonGet.Location = new System.Drawing.Point(210, 580);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new System.Drawing.Size(75, 23);
            this.buttonGet.TabIndex = 41;
            this.buttonGet.Text = "get";
            this.buttonGet.UseVisualStyleBackColor = true;
            this.buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
            // 
            // buttonConfigNew
            // 
            this.buttonConfigNew.Location = new System.Drawing.Point(186, 226);
            this.buttonConfigNew.Name = "buttonConfigNew";
            this.buttonConfigNew.Size = new System.Drawing.Size(99, 23);
            this.buttonConfigNew.TabIndex = 14;
            this.buttonConfigNew.Text = "Connect config...";
            this.buttonConfigNew.UseVisualStyleBackColor = true;
            this.buttonConfigNew.Click += new System.EventHandler(this.buttonConfigNew_Click);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(210, 70);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 5;
            this.buttonBrowse.Text = "browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxAddin
            // 
            this.textBoxAddin.Location = new System.Drawing.Point(35, 72);
            this.textBoxAddin.Name = "textBoxAddin";
            this.textBoxAddin.Size = new System.Drawing.Size(169, 20);
            this.textBoxAddin.TabIndex = 4;
            this.textBoxAddin.TextChanged += new System.EventHandler(this.textBoxAddin_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(29, 585);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 38;
            this.label8.Text = "value:";
            // 
            // textBoxContactId
            // 
            this.textBoxContactId.Location = new System.Drawing.Point(71, 582);
            this.textBoxContactId.Name = "textBoxContactId";
            this.textBoxContactId.Size = new System.Drawing.Size(52, 20);
            this.textBoxContactId.TabIndex = 39;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Enabled = false;
            this.buttonLoad.Location = new System.Drawing.Point(210, 281);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 18;
            this.buttonLoad.Text = "init/load";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            this.buttonLoad.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonLoad_MouseUp);
            // 
            // comboBoxClass
            // 
            this.comboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClass.FormattingEnabled = true;
            this.comboBoxClass.Items.AddRange(new object[] {
            "Sugar",
            "NetSuite",
            "salesforce.com"});
            this.comboBoxClass.Location = new System.Drawing.Point(35, 98);
            this.comboBoxClass.Name = "comboBoxClass";
            this.comboBoxClass.Size = new System.Drawing.Size(250, 21);
            this.comboBoxClass.TabIndex = 6;
            this.comboBoxClass.SelectedIndexChanged += new System.EventHandler(this.comboBoxClass_SelectedIndexChanged);
            // 
            // buttonDoAction
            // 
            this.buttonDoAction.Enabled = false;
            this.buttonDoAction.Location = new System.Drawing.Point(129, 609);
            this.buttonDoAction.Name = "buttonDoAction";
            this.buttonDoAction.Size = new System.Drawing.Size(75, 23);
            this.buttonDoAction.TabIndex = 43;
            this.buttonDoAction.Text = "do action";
            this.buttonDoAction.UseVisualStyleBackColor = true;
            this.buttonDoAction.Click += new System.EventHandler(this.buttonDoAction_Click);
            // 
            // textBoxConfig
            // 
            this.textBoxConfig.Location = new System.Drawing.Point(35, 255);
            this.textBoxConfig.MaxLength = 0;
            this.textBoxConfig.Name = "textBoxConfig";
            this.textBoxConfig.Size = new System.Drawing.Size(250, 20);
            this.textBoxConfig.TabIndex = 16;
            this.textBoxConfig.Text = "<xml/>";
            // 
            // buttonCacheStop
            // 
            this.buttonCacheStop.Location = new System.Drawing.Point(210, 531);
            this.buttonCacheStop.Name = "buttonCacheStop";
            this.buttonCacheStop.Size = new System.Drawing.Size(75, 23);
            this.buttonCacheStop.TabIndex = 36;
            this.buttonCacheStop.Text = "stop";
            this.buttonCacheStop.UseVisualStyleBackColor = true;
            this.buttonCacheStop.Click += new System.EventHandler(this.buttonCacheStop_Click);
            // 
            // buttonCacheStart
            // 
            this.buttonCacheStart.Location = new System.Drawing.Point(129, 531);
            this.buttonCacheStart.Name = "buttonCacheStart";
            this.buttonCacheStart.Size = new System.Drawing.Size(75, 23);
            this.buttonCacheStart.TabIndex = 35;
            this.buttonCacheStart.Text = "start";
            this.buttonCacheStart.UseVisualStyleBackColor = true;
            this.buttonCacheStart.Click += new System.EventHandler(this.buttonCacheStart_Click);
            // 
            // buttonConfigure
            // 
            this.buttonConfigure.Location = new System.Drawing.Point(35, 226);
            this.buttonConfigure.Name = "buttonConfigure";
            this.buttonConfigure.Size = new System.Drawing.Size(99, 23);
            this.buttonConfigure.TabIndex = 12;
            this.buttonConfigure.Text = "Phone config...";
            this.buttonConfigure.UseVisualStyleBackColor = true;
            this.buttonConfigure.Click += new System.EventHandler(this.buttonConfigure_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 661);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.pictureBoxPicture);
            this.Controls.Add(this.listBoxEvents);
            this.Controls.Add(this.textBoxErrors);
            this.Controls.Add(this.treeViewDetail);
            this.Controls.Add(this.tbEventDetail);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "UC Contacts Addins";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPicture)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbEventDetail;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox textBoxErrors;
        private System.Windows.Forms.ListBox listBoxEvents;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PictureBox pictureBoxPicture;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TreeView treeViewDetail;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBoxClientConfig;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.ComboBox comboBoxAction;
        private System.Windows.Forms.Button buttonSpecial;
        private System.Windows.Forms.Label lblWait;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelCacheCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonTime;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxFindWhat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxFindWhere;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxFindWho;
        private System.Windows.Forms.TextBox textBoxFindLimit;
        private System.Windows.Forms.TextBox textBoxFindTel;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private FilterableComboBox comboBoxAddins;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button buttonUnload;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Button buttonGet;
        private System.Windows.Forms.Button buttonConfigNew;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxAddin;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxContactId;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.ComboBox comboBoxClass;
        private System.Windows.Forms.Button buttonDoAction;
        private System.Windows.Forms.TextBox textBoxConfig;
        private System.Windows.Forms.Button buttonCacheStop;
        private System.Windows.Forms.Button buttonCacheStart;
        private System.Windows.Forms.Button buttonConfigure;
        private System.Windows.Forms.CheckBox checkBoxHostHttps;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Button buttonEvent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxFindEmail;
        private System.Windows.Forms.ComboBox comboBoxGet;
        private System.Windows.Forms.CheckBox checkBoxActionVars;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button buttonSimulator;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBoxArea;
    }
}
