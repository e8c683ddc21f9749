namespace dbCompare
{
    partial class frmEditCompareSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditCompareSet));
            this.pnlConfigure = new System.Windows.Forms.Panel();
            this.tabConfigureBottom = new System.Windows.Forms.TabControl();
            this.tpgConfigureQuery = new System.Windows.Forms.TabPage();
            this.pnlConfigureRight = new System.Windows.Forms.Panel();
            this.lnkRightConnectionValidate = new System.Windows.Forms.LinkLabel();
            this.pnlSqlRight = new System.Windows.Forms.Panel();
            this.pnlConnectionRight = new System.Windows.Forms.Panel();
            this.txeConnectionRight = new ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.SyntaxEditor();
            this.lnkRightConnection = new System.Windows.Forms.LinkLabel();
            this.lblSqlRight = new System.Windows.Forms.Label();
            this.splConfigureLeft = new System.Windows.Forms.Splitter();
            this.pnlConfigureLeft = new System.Windows.Forms.Panel();
            this.lnkLeftConnectionValidate = new System.Windows.Forms.LinkLabel();
            this.pnlConnectionLeft = new System.Windows.Forms.Panel();
            this.txeConnectionLeft = new ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.SyntaxEditor();
            this.pnlSqlLeft = new System.Windows.Forms.Panel();
            this.lnkLeftConnection = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSwap = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCompare = new System.Windows.Forms.ToolStripButton();
            this.tpgConfigureValidation = new System.Windows.Forms.TabPage();
            this.txtValidateMsg = new System.Windows.Forms.TextBox();
            this.pnlConfigureTop = new System.Windows.Forms.Panel();
            this.rtbSetComments = new System.Windows.Forms.RichTextBox();
            this.chkCompareAsString = new System.Windows.Forms.CheckBox();
            this.btnOpenAllComparesAsText = new System.Windows.Forms.Button();
            this.btnSearchAppLog = new System.Windows.Forms.Button();
            this.cboSetGroup = new System.Windows.Forms.ComboBox();
            this.lblSetGroup = new System.Windows.Forms.Label();
            this.btnValidate = new System.Windows.Forms.Button();
            this.txtSetName = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblSetName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.nudIgnoreColumnCount = new System.Windows.Forms.NumericUpDown();
            this.lblIgnoreColumnCount = new System.Windows.Forms.Label();
            this.chkCaptureRightOrphanRows = new System.Windows.Forms.CheckBox();
            this.chkCaptureLeftOrphanRows = new System.Windows.Forms.CheckBox();
            this.chkCaptureDifferentRows = new System.Windows.Forms.CheckBox();
            this.chkCaptureMatchingRows = new System.Windows.Forms.CheckBox();
            this.lblCaptureMaxCount = new System.Windows.Forms.Label();
            this.nudKeyColumnCount = new System.Windows.Forms.NumericUpDown();
            this.nudCaptureMaxCount = new System.Windows.Forms.NumericUpDown();
            this.lblKeyColumnCount = new System.Windows.Forms.Label();
            this.tipForm = new System.Windows.Forms.ToolTip(this.components);
            this.ssEditCompareSet = new System.Windows.Forms.StatusStrip();
            this.pnlConfigure.SuspendLayout();
            this.tabConfigureBottom.SuspendLayout();
            this.tpgConfigureQuery.SuspendLayout();
            this.pnlConfigureRight.SuspendLayout();
            this.pnlConnectionRight.SuspendLayout();
            this.pnlConfigureLeft.SuspendLayout();
            this.pnlConnectionLeft.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tpgConfigureValidation.SuspendLayout();
            this.pnlConfigureTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIgnoreColumnCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKeyColumnCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCaptureMaxCount)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlConfigure
            // 
            this.pnlConfigure.Controls.Add(this.tabConfigureBottom);
            this.pnlConfigure.Controls.Add(this.pnlConfigureTop);
            this.pnlConfigure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConfigure.Location = new System.Drawing.Point(0, 0);
            this.pnlConfigure.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlConfigure.Name = "pnlConfigure";
            this.pnlConfigure.Size = new System.Drawing.Size(960, 705);
            this.pnlConfigure.TabIndex = 8;
            this.pnlConfigure.Resize += new System.EventHandler(this.Handle_pnlConfigure_Resize);
            // 
            // tabConfigureBottom
            // 
            this.tabConfigureBottom.Controls.Add(this.tpgConfigureQuery);
            this.tabConfigureBottom.Controls.Add(this.tpgConfigureValidation);
            this.tabConfigureBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabConfigureBottom.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabConfigureBottom.Location = new System.Drawing.Point(0, 193);
            this.tabConfigureBottom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabConfigureBottom.Multiline = true;
            this.tabConfigureBottom.Name = "tabConfigureBottom";
            this.tabConfigureBottom.SelectedIndex = 0;
            this.tabConfigureBottom.Size = new System.Drawing.Size(960, 512);
            this.tabConfigureBottom.TabIndex = 1;
            this.tabConfigureBottom.SelectedIndexChanged += new System.EventHandler(this.Handle_tabConfigureBottom_SelectedIndexChanged);
            // 
            // tpgConfigureQuery
            // 
            this.tpgConfigureQuery.Controls.Add(this.pnlConfigureRight);
            this.tpgConfigureQuery.Controls.Add(this.splConfigureLeft);
            this.tpgConfigureQuery.Controls.Add(this.pnlConfigureLeft);
            this.tpgConfigureQuery.Controls.Add(this.toolStrip1);
            this.tpgConfigureQuery.Location = new System.Drawing.Point(4, 23);
            this.tpgConfigureQuery.Name = "tpgConfigureQuery";
            this.tpgConfigureQuery.Padding = new System.Windows.Forms.Padding(3);
            this.tpgConfigureQuery.Size = new System.Drawing.Size(952, 485);
            this.tpgConfigureQuery.TabIndex = 2;
            this.tpgConfigureQuery.Text = "query";
            this.tpgConfigureQuery.UseVisualStyleBackColor = true;
            // 
            // pnlConfigureRight
            // 
            this.pnlConfigureRight.Controls.Add(this.lnkRightConnectionValidate);
            this.pnlConfigureRight.Controls.Add(this.pnlSqlRight);
            this.pnlConfigureRight.Controls.Add(this.pnlConnectionRight);
            this.pnlConfigureRight.Controls.Add(this.lnkRightConnection);
            this.pnlConfigureRight.Controls.Add(this.lblSqlRight);
            this.pnlConfigureRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConfigureRight.Location = new System.Drawing.Point(459, 28);
            this.pnlConfigureRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlConfigureRight.Name = "pnlConfigureRight";
            this.pnlConfigureRight.Size = new System.Drawing.Size(490, 454);
            this.pnlConfigureRight.TabIndex = 2;
            // 
            // lnkRightConnectionValidate
            // 
            this.lnkRightConnectionValidate.AutoSize = true;
            this.lnkRightConnectionValidate.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lnkRightConnectionValidate.Location = new System.Drawing.Point(108, 158);
            this.lnkRightConnectionValidate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkRightConnectionValidate.Name = "lnkRightConnectionValidate";
            this.lnkRightConnectionValidate.Size = new System.Drawing.Size(125, 14);
            this.lnkRightConnectionValidate.TabIndex = 18;
            this.lnkRightConnectionValidate.TabStop = true;
            this.lnkRightConnectionValidate.Text = "enable intellisense";
            this.tipForm.SetToolTip(this.lnkRightConnectionValidate, "click to load intellisense data from database");
            this.lnkRightConnectionValidate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRightConnectionValidate_LinkClicked);
            // 
            // pnlSqlRight
            // 
            this.pnlSqlRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSqlRight.Location = new System.Drawing.Point(0, 177);
            this.pnlSqlRight.Name = "pnlSqlRight";
            this.pnlSqlRight.Size = new System.Drawing.Size(485, 277);
            this.pnlSqlRight.TabIndex = 17;
            // 
            // pnlConnectionRight
            // 
            this.pnlConnectionRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConnectionRight.Controls.Add(this.txeConnectionRight);
            this.pnlConnectionRight.Location = new System.Drawing.Point(3, 23);
            this.pnlConnectionRight.Name = "pnlConnectionRight";
            this.pnlConnectionRight.Size = new System.Drawing.Size(482, 132);
            this.pnlConnectionRight.TabIndex = 16;
            // 
            // txeConnectionRight
            // 
            this.txeConnectionRight.AllowDrop = true;
            this.txeConnectionRight.CanSplitHorizontally = false;
            this.txeConnectionRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txeConnectionRight.Document.AutoConvertTabsToSpaces = true;
            this.txeConnectionRight.Location = new System.Drawing.Point(0, 0);
            this.txeConnectionRight.Name = "txeConnectionRight";
            this.txeConnectionRight.Size = new System.Drawing.Size(482, 132);
            this.txeConnectionRight.TabIndex = 0;
            this.txeConnectionRight.TextChanged += new System.EventHandler(this.txeConnectionRight_TextChanged);
            // 
            // lnkRightConnection
            // 
            this.lnkRightConnection.AutoSize = true;
            this.lnkRightConnection.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lnkRightConnection.Location = new System.Drawing.Point(-1, 3);
            this.lnkRightConnection.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkRightConnection.Name = "lnkRightConnection";
            this.lnkRightConnection.Size = new System.Drawing.Size(108, 14);
            this.lnkRightConnection.TabIndex = 5;
            this.lnkRightConnection.TabStop = true;
            this.lnkRightConnection.Text = "right connection";
            this.tipForm.SetToolTip(this.lnkRightConnection, "click to open connection wizard");
            this.lnkRightConnection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Handle_lnkRightConnection_LinkClicked);
            // 
            // lblSqlRight
            // 
            this.lblSqlRight.AutoSize = true;
            this.lblSqlRight.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSqlRight.Location = new System.Drawing.Point(0, 158);
            this.lblSqlRight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSqlRight.Name = "lblSqlRight";
            this.lblSqlRight.Size = new System.Drawing.Size(76, 14);
            this.lblSqlRight.TabIndex = 3;
            this.lblSqlRight.Text = "right query";
            // 
            // splConfigureLeft
            // 
            this.splConfigureLeft.Location = new System.Drawing.Point(452, 28);
            this.splConfigureLeft.Name = "splConfigureLeft";
            this.splConfigureLeft.Size = new System.Drawing.Size(7, 454);
            this.splConfigureLeft.TabIndex = 4;
            this.splConfigureLeft.TabStop = false;
            // 
            // pnlConfigureLeft
            // 
            this.pnlConfigureLeft.Controls.Add(this.lnkLeftConnectionValidate);
            this.pnlConfigureLeft.Controls.Add(this.pnlConnectionLeft);
            this.pnlConfigureLeft.Controls.Add(this.pnlSqlLeft);
            this.pnlConfigureLeft.Controls.Add(this.lnkLeftConnection);
            this.pnlConfigureLeft.Controls.Add(this.label1);
            this.pnlConfigureLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlConfigureLeft.Location = new System.Drawing.Point(3, 28);
            this.pnlConfigureLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlConfigureLeft.Name = "pnlConfigureLeft";
            this.pnlConfigureLeft.Size = new System.Drawing.Size(449, 454);
            this.pnlConfigureLeft.TabIndex = 1;
            // 
            // lnkLeftConnectionValidate
            // 
            this.lnkLeftConnectionValidate.AutoSize = true;
            this.lnkLeftConnectionValidate.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lnkLeftConnectionValidate.Location = new System.Drawing.Point(99, 158);
            this.lnkLeftConnectionValidate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkLeftConnectionValidate.Name = "lnkLeftConnectionValidate";
            this.lnkLeftConnectionValidate.Size = new System.Drawing.Size(125, 14);
            this.lnkLeftConnectionValidate.TabIndex = 16;
            this.lnkLeftConnectionValidate.TabStop = true;
            this.lnkLeftConnectionValidate.Text = "enable intellisense";
            this.tipForm.SetToolTip(this.lnkLeftConnectionValidate, "click to load intellisense data from database");
            this.lnkLeftConnectionValidate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLeftConnectionValidate_LinkClicked);
            // 
            // pnlConnectionLeft
            // 
            this.pnlConnectionLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConnectionLeft.Controls.Add(this.txeConnectionLeft);
            this.pnlConnectionLeft.Location = new System.Drawing.Point(7, 23);
            this.pnlConnectionLeft.Name = "pnlConnectionLeft";
            this.pnlConnectionLeft.Size = new System.Drawing.Size(440, 132);
            this.pnlConnectionLeft.TabIndex = 15;
            // 
            // txeConnectionLeft
            // 
            this.txeConnectionLeft.AllowDrop = true;
            this.txeConnectionLeft.CanSplitHorizontally = false;
            this.txeConnectionLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txeConnectionLeft.Document.AutoConvertTabsToSpaces = true;
            this.txeConnectionLeft.Location = new System.Drawing.Point(0, 0);
            this.txeConnectionLeft.Name = "txeConnectionLeft";
            this.txeConnectionLeft.Size = new System.Drawing.Size(440, 132);
            this.txeConnectionLeft.TabIndex = 0;
            this.txeConnectionLeft.TextChanged += new System.EventHandler(this.txeConnectionLeft_TextChanged);
            // 
            // pnlSqlLeft
            // 
            this.pnlSqlLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSqlLeft.Location = new System.Drawing.Point(8, 177);
            this.pnlSqlLeft.Name = "pnlSqlLeft";
            this.pnlSqlLeft.Size = new System.Drawing.Size(439, 277);
            this.pnlSqlLeft.TabIndex = 14;
            // 
            // lnkLeftConnection
            // 
            this.lnkLeftConnection.AutoSize = true;
            this.lnkLeftConnection.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lnkLeftConnection.Location = new System.Drawing.Point(9, 3);
            this.lnkLeftConnection.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkLeftConnection.Name = "lnkLeftConnection";
            this.lnkLeftConnection.Size = new System.Drawing.Size(99, 14);
            this.lnkLeftConnection.TabIndex = 6;
            this.lnkLeftConnection.TabStop = true;
            this.lnkLeftConnection.Text = "left connection";
            this.tipForm.SetToolTip(this.lnkLeftConnection, "click to open connection wizard");
            this.lnkLeftConnection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Handle_lnkLeftConnection_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 158);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "left query";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSwap,
            this.toolStripSeparator1,
            this.tsbCompare});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(946, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbSwap
            // 
            this.tsbSwap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSwap.Image = global::dbCompare.Properties.Resources.SwapSides;
            this.tsbSwap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSwap.Name = "tsbSwap";
            this.tsbSwap.Size = new System.Drawing.Size(23, 22);
            this.tsbSwap.Text = "Swap left and right sides";
            this.tsbSwap.Click += new System.EventHandler(this.Handle_tsbSwap_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCompare
            // 
            this.tsbCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCompare.Image = global::dbCompare.Properties.Resources.ExternalCompare;
            this.tsbCompare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCompare.Name = "tsbCompare";
            this.tsbCompare.Size = new System.Drawing.Size(23, 22);
            this.tsbCompare.ToolTipText = "Compare left and right sides using external compare utility";
            this.tsbCompare.Click += new System.EventHandler(this.Handle_tsbCompare_Click);
            // 
            // tpgConfigureValidation
            // 
            this.tpgConfigureValidation.Controls.Add(this.txtValidateMsg);
            this.tpgConfigureValidation.Location = new System.Drawing.Point(4, 23);
            this.tpgConfigureValidation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tpgConfigureValidation.Name = "tpgConfigureValidation";
            this.tpgConfigureValidation.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tpgConfigureValidation.Size = new System.Drawing.Size(952, 485);
            this.tpgConfigureValidation.TabIndex = 1;
            this.tpgConfigureValidation.Text = "validation";
            // 
            // txtValidateMsg
            // 
            this.txtValidateMsg.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtValidateMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtValidateMsg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtValidateMsg.Location = new System.Drawing.Point(4, 3);
            this.txtValidateMsg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtValidateMsg.Multiline = true;
            this.txtValidateMsg.Name = "txtValidateMsg";
            this.txtValidateMsg.ReadOnly = true;
            this.txtValidateMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtValidateMsg.Size = new System.Drawing.Size(944, 80);
            this.txtValidateMsg.TabIndex = 11;
            // 
            // pnlConfigureTop
            // 
            this.pnlConfigureTop.Controls.Add(this.rtbSetComments);
            this.pnlConfigureTop.Controls.Add(this.chkCompareAsString);
            this.pnlConfigureTop.Controls.Add(this.btnOpenAllComparesAsText);
            this.pnlConfigureTop.Controls.Add(this.btnSearchAppLog);
            this.pnlConfigureTop.Controls.Add(this.cboSetGroup);
            this.pnlConfigureTop.Controls.Add(this.lblSetGroup);
            this.pnlConfigureTop.Controls.Add(this.btnValidate);
            this.pnlConfigureTop.Controls.Add(this.txtSetName);
            this.pnlConfigureTop.Controls.Add(this.btnCancel);
            this.pnlConfigureTop.Controls.Add(this.lblSetName);
            this.pnlConfigureTop.Controls.Add(this.btnOK);
            this.pnlConfigureTop.Controls.Add(this.nudIgnoreColumnCount);
            this.pnlConfigureTop.Controls.Add(this.lblIgnoreColumnCount);
            this.pnlConfigureTop.Controls.Add(this.chkCaptureRightOrphanRows);
            this.pnlConfigureTop.Controls.Add(this.chkCaptureLeftOrphanRows);
            this.pnlConfigureTop.Controls.Add(this.chkCaptureDifferentRows);
            this.pnlConfigureTop.Controls.Add(this.chkCaptureMatchingRows);
            this.pnlConfigureTop.Controls.Add(this.lblCaptureMaxCount);
            this.pnlConfigureTop.Controls.Add(this.nudKeyColumnCount);
            this.pnlConfigureTop.Controls.Add(this.nudCaptureMaxCount);
            this.pnlConfigureTop.Controls.Add(this.lblKeyColumnCount);
            this.pnlConfigureTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfigureTop.Location = new System.Drawing.Point(0, 0);
            this.pnlConfigureTop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlConfigureTop.Name = "pnlConfigureTop";
            this.pnlConfigureTop.Size = new System.Drawing.Size(960, 193);
            this.pnlConfigureTop.TabIndex = 0;
            // 
            // rtbSetComments
            // 
            this.rtbSetComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbSetComments.Location = new System.Drawing.Point(469, 69);
            this.rtbSetComments.Name = "rtbSetComments";
            this.rtbSetComments.Size = new System.Drawing.Size(484, 114);
            this.rtbSetComments.TabIndex = 23;
            this.rtbSetComments.Text = "";
            this.tipForm.SetToolTip(this.rtbSetComments, "notes");
            this.rtbSetComments.WordWrap = false;
            // 
            // chkCompareAsString
            // 
            this.chkCompareAsString.AutoSize = true;
            this.chkCompareAsString.Location = new System.Drawing.Point(271, 162);
            this.chkCompareAsString.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkCompareAsString.Name = "chkCompareAsString";
            this.chkCompareAsString.Size = new System.Drawing.Size(139, 18);
            this.chkCompareAsString.TabIndex = 15;
            this.chkCompareAsString.Text = "compare as string";
            this.tipForm.SetToolTip(this.chkCompareAsString, resources.GetString("chkCompareAsString.ToolTip"));
            this.chkCompareAsString.UseVisualStyleBackColor = false;
            // 
            // btnOpenAllComparesAsText
            // 
            this.btnOpenAllComparesAsText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenAllComparesAsText.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOpenAllComparesAsText.ForeColor = System.Drawing.Color.Red;
            this.btnOpenAllComparesAsText.Location = new System.Drawing.Point(829, 35);
            this.btnOpenAllComparesAsText.Name = "btnOpenAllComparesAsText";
            this.btnOpenAllComparesAsText.Size = new System.Drawing.Size(124, 25);
            this.btnOpenAllComparesAsText.TabIndex = 22;
            this.btnOpenAllComparesAsText.Text = "Search File ...";
            this.btnOpenAllComparesAsText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOpenAllComparesAsText.UseVisualStyleBackColor = true;
            this.btnOpenAllComparesAsText.Visible = false;
            this.btnOpenAllComparesAsText.Click += new System.EventHandler(this.Handle_btnOpenAllComparesAsText_Click);
            // 
            // btnSearchAppLog
            // 
            this.btnSearchAppLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchAppLog.ForeColor = System.Drawing.Color.Red;
            this.btnSearchAppLog.Image = global::dbCompare.Properties.Resources.app_log;
            this.btnSearchAppLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearchAppLog.Location = new System.Drawing.Point(829, 7);
            this.btnSearchAppLog.Name = "btnSearchAppLog";
            this.btnSearchAppLog.Size = new System.Drawing.Size(124, 25);
            this.btnSearchAppLog.TabIndex = 21;
            this.btnSearchAppLog.Text = "Search Log ...";
            this.btnSearchAppLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearchAppLog.UseVisualStyleBackColor = true;
            this.btnSearchAppLog.Visible = false;
            this.btnSearchAppLog.Click += new System.EventHandler(this.Handle_btnSearchAppLog_Click);
            // 
            // cboSetGroup
            // 
            this.cboSetGroup.FormattingEnabled = true;
            this.cboSetGroup.Location = new System.Drawing.Point(77, 7);
            this.cboSetGroup.Name = "cboSetGroup";
            this.cboSetGroup.Size = new System.Drawing.Size(553, 22);
            this.cboSetGroup.TabIndex = 1;
            // 
            // lblSetGroup
            // 
            this.lblSetGroup.AutoSize = true;
            this.lblSetGroup.Location = new System.Drawing.Point(4, 10);
            this.lblSetGroup.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSetGroup.Name = "lblSetGroup";
            this.lblSetGroup.Size = new System.Drawing.Size(68, 14);
            this.lblSetGroup.TabIndex = 0;
            this.lblSetGroup.Text = "set group";
            // 
            // btnValidate
            // 
            this.btnValidate.Location = new System.Drawing.Point(7, 158);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(86, 25);
            this.btnValidate.TabIndex = 10;
            this.btnValidate.Text = "&Validate";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new System.EventHandler(this.Handle_btnValidate_Click);
            // 
            // txtSetName
            // 
            this.txtSetName.Location = new System.Drawing.Point(77, 35);
            this.txtSetName.Name = "txtSetName";
            this.txtSetName.Size = new System.Drawing.Size(553, 22);
            this.txtSetName.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(637, 34);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 25);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Handle_btnCancel_Click);
            // 
            // lblSetName
            // 
            this.lblSetName.AutoSize = true;
            this.lblSetName.Location = new System.Drawing.Point(4, 38);
            this.lblSetName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSetName.Name = "lblSetName";
            this.lblSetName.Size = new System.Drawing.Size(66, 14);
            this.lblSetName.TabIndex = 2;
            this.lblSetName.Text = "set name";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(637, 5);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 25);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.Handle_btnOK_Click);
            // 
            // nudIgnoreColumnCount
            // 
            this.nudIgnoreColumnCount.Location = new System.Drawing.Point(161, 97);
            this.nudIgnoreColumnCount.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nudIgnoreColumnCount.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudIgnoreColumnCount.Name = "nudIgnoreColumnCount";
            this.nudIgnoreColumnCount.Size = new System.Drawing.Size(84, 22);
            this.nudIgnoreColumnCount.TabIndex = 7;
            // 
            // lblIgnoreColumnCount
            // 
            this.lblIgnoreColumnCount.AutoSize = true;
            this.lblIgnoreColumnCount.Location = new System.Drawing.Point(3, 99);
            this.lblIgnoreColumnCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIgnoreColumnCount.Name = "lblIgnoreColumnCount";
            this.lblIgnoreColumnCount.Size = new System.Drawing.Size(142, 14);
            this.lblIgnoreColumnCount.TabIndex = 6;
            this.lblIgnoreColumnCount.Text = "ignored column count";
            // 
            // chkCaptureRightOrphanRows
            // 
            this.chkCaptureRightOrphanRows.AutoSize = true;
            this.chkCaptureRightOrphanRows.Location = new System.Drawing.Point(271, 131);
            this.chkCaptureRightOrphanRows.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkCaptureRightOrphanRows.Name = "chkCaptureRightOrphanRows";
            this.chkCaptureRightOrphanRows.Size = new System.Drawing.Size(191, 18);
            this.chkCaptureRightOrphanRows.TabIndex = 14;
            this.chkCaptureRightOrphanRows.Text = "capture right orphan rows";
            this.chkCaptureRightOrphanRows.UseVisualStyleBackColor = true;
            // 
            // chkCaptureLeftOrphanRows
            // 
            this.chkCaptureLeftOrphanRows.AutoSize = true;
            this.chkCaptureLeftOrphanRows.Location = new System.Drawing.Point(271, 109);
            this.chkCaptureLeftOrphanRows.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkCaptureLeftOrphanRows.Name = "chkCaptureLeftOrphanRows";
            this.chkCaptureLeftOrphanRows.Size = new System.Drawing.Size(182, 18);
            this.chkCaptureLeftOrphanRows.TabIndex = 13;
            this.chkCaptureLeftOrphanRows.Text = "capture left orphan rows";
            this.chkCaptureLeftOrphanRows.UseVisualStyleBackColor = true;
            // 
            // chkCaptureDifferentRows
            // 
            this.chkCaptureDifferentRows.AutoSize = true;
            this.chkCaptureDifferentRows.Location = new System.Drawing.Point(271, 87);
            this.chkCaptureDifferentRows.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkCaptureDifferentRows.Name = "chkCaptureDifferentRows";
            this.chkCaptureDifferentRows.Size = new System.Drawing.Size(166, 18);
            this.chkCaptureDifferentRows.TabIndex = 12;
            this.chkCaptureDifferentRows.Text = "capture different rows";
            this.chkCaptureDifferentRows.UseVisualStyleBackColor = true;
            // 
            // chkCaptureMatchingRows
            // 
            this.chkCaptureMatchingRows.AutoSize = true;
            this.chkCaptureMatchingRows.Location = new System.Drawing.Point(271, 65);
            this.chkCaptureMatchingRows.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkCaptureMatchingRows.Name = "chkCaptureMatchingRows";
            this.chkCaptureMatchingRows.Size = new System.Drawing.Size(170, 18);
            this.chkCaptureMatchingRows.TabIndex = 11;
            this.chkCaptureMatchingRows.Text = "capture matching rows";
            this.chkCaptureMatchingRows.UseVisualStyleBackColor = true;
            // 
            // lblCaptureMaxCount
            // 
            this.lblCaptureMaxCount.AutoSize = true;
            this.lblCaptureMaxCount.Location = new System.Drawing.Point(3, 129);
            this.lblCaptureMaxCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCaptureMaxCount.Name = "lblCaptureMaxCount";
            this.lblCaptureMaxCount.Size = new System.Drawing.Size(152, 14);
            this.lblCaptureMaxCount.TabIndex = 8;
            this.lblCaptureMaxCount.Text = "capture max row count";
            // 
            // nudKeyColumnCount
            // 
            this.nudKeyColumnCount.Location = new System.Drawing.Point(161, 65);
            this.nudKeyColumnCount.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nudKeyColumnCount.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudKeyColumnCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudKeyColumnCount.Name = "nudKeyColumnCount";
            this.nudKeyColumnCount.Size = new System.Drawing.Size(84, 22);
            this.nudKeyColumnCount.TabIndex = 5;
            this.nudKeyColumnCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudCaptureMaxCount
            // 
            this.nudCaptureMaxCount.Location = new System.Drawing.Point(161, 127);
            this.nudCaptureMaxCount.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nudCaptureMaxCount.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.nudCaptureMaxCount.Name = "nudCaptureMaxCount";
            this.nudCaptureMaxCount.Size = new System.Drawing.Size(84, 22);
            this.nudCaptureMaxCount.TabIndex = 9;
            this.nudCaptureMaxCount.ThousandsSeparator = true;
            this.nudCaptureMaxCount.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // lblKeyColumnCount
            // 
            this.lblKeyColumnCount.AutoSize = true;
            this.lblKeyColumnCount.Location = new System.Drawing.Point(3, 69);
            this.lblKeyColumnCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblKeyColumnCount.Name = "lblKeyColumnCount";
            this.lblKeyColumnCount.Size = new System.Drawing.Size(116, 14);
            this.lblKeyColumnCount.TabIndex = 4;
            this.lblKeyColumnCount.Text = "key column count";
            // 
            // ssEditCompareSet
            // 
            this.ssEditCompareSet.Location = new System.Drawing.Point(0, 705);
            this.ssEditCompareSet.Name = "ssEditCompareSet";
            this.ssEditCompareSet.Size = new System.Drawing.Size(960, 22);
            this.ssEditCompareSet.TabIndex = 9;
            this.ssEditCompareSet.Text = "statusStrip1";
            // 
            // frmEditCompareSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 727);
            this.ControlBox = false;
            this.Controls.Add(this.pnlConfigure);
            this.Controls.Add(this.ssEditCompareSet);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditCompareSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmEditCompareSet";
            this.Shown += new System.EventHandler(this.Handle_frmEditCompareSet_Shown);
            this.pnlConfigure.ResumeLayout(false);
            this.tabConfigureBottom.ResumeLayout(false);
            this.tpgConfigureQuery.ResumeLayout(false);
            this.tpgConfigureQuery.PerformLayout();
            this.pnlConfigureRight.ResumeLayout(false);
            this.pnlConfigureRight.PerformLayout();
            this.pnlConnectionRight.ResumeLayout(false);
            this.pnlConfigureLeft.ResumeLayout(false);
            this.pnlConfigureLeft.PerformLayout();
            this.pnlConnectionLeft.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tpgConfigureValidation.ResumeLayout(false);
            this.tpgConfigureValidation.PerformLayout();
            this.pnlConfigureTop.ResumeLayout(false);
            this.pnlConfigureTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIgnoreColumnCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKeyColumnCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCaptureMaxCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel pnlConfigure;
        private System.Windows.Forms.TabControl tabConfigureBottom;
        private System.Windows.Forms.Panel pnlConfigureRight;
        private System.Windows.Forms.LinkLabel lnkRightConnection;
        private System.Windows.Forms.Label lblSqlRight;
        private System.Windows.Forms.Panel pnlConfigureLeft;
        private System.Windows.Forms.LinkLabel lnkLeftConnection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tpgConfigureValidation;
        private System.Windows.Forms.TextBox txtValidateMsg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlConfigureTop;
        private System.Windows.Forms.NumericUpDown nudIgnoreColumnCount;
        private System.Windows.Forms.Label lblIgnoreColumnCount;
        private System.Windows.Forms.CheckBox chkCaptureRightOrphanRows;
        private System.Windows.Forms.CheckBox chkCaptureLeftOrphanRows;
        private System.Windows.Forms.CheckBox chkCaptureDifferentRows;
        private System.Windows.Forms.CheckBox chkCaptureMatchingRows;
        private System.Windows.Forms.Label lblCaptureMaxCount;
        private System.Windows.Forms.NumericUpDown nudKeyColumnCount;
        private System.Windows.Forms.NumericUpDown nudCaptureMaxCount;
        private System.Windows.Forms.Label lblKeyColumnCount;
        private System.Windows.Forms.ToolTip tipForm;
        private System.Windows.Forms.TextBox txtSetName;
        private System.Windows.Forms.Label lblSetName;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSwap;
        private System.Windows.Forms.ToolStripButton tsbCompare;
        private System.Windows.Forms.TabPage tpgConfigureQuery;
        private System.Windows.Forms.Splitter splConfigureLeft;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.Panel pnlSqlRight;
        private System.Windows.Forms.Panel pnlConnectionRight;
        private System.Windows.Forms.Panel pnlConnectionLeft;
        private System.Windows.Forms.Panel pnlSqlLeft;
        private System.Windows.Forms.LinkLabel lnkRightConnectionValidate;
        private System.Windows.Forms.LinkLabel lnkLeftConnectionValidate;
        private System.Windows.Forms.Label lblSetGroup;
        private System.Windows.Forms.ComboBox cboSetGroup;
        private System.Windows.Forms.Button btnSearchAppLog;
        private System.Windows.Forms.Button btnOpenAllComparesAsText;
        private System.Windows.Forms.CheckBox chkCompareAsString;
        private System.Windows.Forms.RichTextBox rtbSetComments;
        private ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.SyntaxEditor txeConnectionRight;
        private ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.SyntaxEditor txeConnectionLeft;
        private System.Windows.Forms.StatusStrip ssEditCompareSet;
    }
}
