/*
 * Exposes the three filter patterns and the deleted-sets flag as read-only properties that the
 * caller reads after the dialog closes with OK; the patterns are returned exactly as typed,
 * without trimming.
 */
using System;
using System.Windows.Forms;

namespace dbCompare
{
    /// <summary>
    /// Takes the set-list filter: regular expressions for the name, the connections and the SQL,
    /// and whether deleted sets are shown. The form is kept and shown again, so it keeps the last
    /// filter.
    /// </summary>
    public class frmSetFilter : Form
    {
        private Label lblSetFilterName;
        private TextBox txtSetFilterName;
        private Label lblSetFilterConnection;
        private TextBox txtSetFilterConnection;
        private Label lblSetFilterSQL;
        private TextBox txtSetFilterSQL;
        private CheckBox chkSetFilterIsIncludeDeletedItems;
        private Button btnOK;
        private Button btnCancel;

        public frmSetFilter()
        {
            // The constructor sets no defaults, so the first showing has empty patterns and
            // deleted sets excluded, because a new CheckBox starts unchecked.
            InitializeComponent();
        }

        public string usrSetFilterName
        {
            get { return this.txtSetFilterName.Text; }
        }

        public string usrSetFilterConnection
        {
            get { return this.txtSetFilterConnection.Text; }
        }

        public string usrSetFilterSQL
        {
            get { return this.txtSetFilterSQL.Text; }
        }

        public bool usrSetFilterIsIncludeDeletedItems
        {
            get { return this.chkSetFilterIsIncludeDeletedItems.Checked; }
        }

        private void InitializeComponent()
        {
            this.lblSetFilterName = new System.Windows.Forms.Label();
            this.txtSetFilterName = new System.Windows.Forms.TextBox();
            this.lblSetFilterConnection = new System.Windows.Forms.Label();
            this.txtSetFilterConnection = new System.Windows.Forms.TextBox();
            this.lblSetFilterSQL = new System.Windows.Forms.Label();
            this.txtSetFilterSQL = new System.Windows.Forms.TextBox();
            this.chkSetFilterIsIncludeDeletedItems = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSetFilterName
            // 
            this.lblSetFilterName.AutoSize = true;
            this.lblSetFilterName.Location = new System.Drawing.Point(12, 15);
            this.lblSetFilterName.Name = "lblSetFilterName";
            this.lblSetFilterName.Text = "Name (regex):";
            // 
            // txtSetFilterName
            // 
            this.txtSetFilterName.Location = new System.Drawing.Point(150, 12);
            this.txtSetFilterName.Name = "txtSetFilterName";
            this.txtSetFilterName.Size = new System.Drawing.Size(320, 22);
            this.txtSetFilterName.TabIndex = 0;
            // 
            // lblSetFilterConnection
            // 
            this.lblSetFilterConnection.AutoSize = true;
            this.lblSetFilterConnection.Location = new System.Drawing.Point(12, 43);
            this.lblSetFilterConnection.Name = "lblSetFilterConnection";
            this.lblSetFilterConnection.Text = "Connection (regex):";
            // 
            // txtSetFilterConnection
            // 
            this.txtSetFilterConnection.Location = new System.Drawing.Point(150, 40);
            this.txtSetFilterConnection.Name = "txtSetFilterConnection";
            this.txtSetFilterConnection.Size = new System.Drawing.Size(320, 22);
            this.txtSetFilterConnection.TabIndex = 1;
            // 
            // lblSetFilterSQL
            // 
            this.lblSetFilterSQL.AutoSize = true;
            this.lblSetFilterSQL.Location = new System.Drawing.Point(12, 71);
            this.lblSetFilterSQL.Name = "lblSetFilterSQL";
            this.lblSetFilterSQL.Text = "SQL (regex):";
            // 
            // txtSetFilterSQL
            // 
            this.txtSetFilterSQL.Location = new System.Drawing.Point(150, 68);
            this.txtSetFilterSQL.Name = "txtSetFilterSQL";
            this.txtSetFilterSQL.Size = new System.Drawing.Size(320, 22);
            this.txtSetFilterSQL.TabIndex = 2;
            // 
            // chkSetFilterIsIncludeDeletedItems
            // 
            this.chkSetFilterIsIncludeDeletedItems.AutoSize = true;
            this.chkSetFilterIsIncludeDeletedItems.Location = new System.Drawing.Point(150, 98);
            this.chkSetFilterIsIncludeDeletedItems.Name = "chkSetFilterIsIncludeDeletedItems";
            this.chkSetFilterIsIncludeDeletedItems.TabIndex = 3;
            this.chkSetFilterIsIncludeDeletedItems.Text = "Include deleted sets";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(314, 128);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(395, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            // 
            // frmSetFilter
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 168);
            this.Controls.Add(this.lblSetFilterName);
            this.Controls.Add(this.txtSetFilterName);
            this.Controls.Add(this.lblSetFilterConnection);
            this.Controls.Add(this.txtSetFilterConnection);
            this.Controls.Add(this.lblSetFilterSQL);
            this.Controls.Add(this.txtSetFilterSQL);
            this.Controls.Add(this.chkSetFilterIsIncludeDeletedItems);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter Sets";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
