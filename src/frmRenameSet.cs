/*
 * The caller presets usrSetName, shows the dialog, and reads the trimmed name back after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dbCompare
{
    /// <summary>
    /// Asks for a set's new name. OK is refused for an empty name or one that
    /// AppMain.IsValidSetName rejects.
    /// </summary>
    public class frmRenameSet : Form
    {
        private Label lblSetName;
        private TextBox txtSetName;
        private Button btnOK;
        private Button btnCancel;

        public frmRenameSet()
        {
            InitializeComponent();
        }

        public string usrSetName
        {
            // Trimmed on read, so input of only spaces counts as empty in the OK check.
            get { return this.txtSetName.Text.Trim(); }
            set { this.txtSetName.Text = value; }
        }

        private void Handle_btnOK_Click(object sender, EventArgs e)
        {
            if (this.usrSetName.Length == 0)
            {
                AppMain.AppMessageBoxInfo("Please enter a set name.");
                return;
            }
            // When IsValidSetName returns false the dialog stays open with the text kept for
            // correcting; only a name that passes both checks sets DialogResult and closes it.
            if (!AppMain.IsValidSetName(this.usrSetName)) return;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblSetName = new System.Windows.Forms.Label();
            this.txtSetName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSetName
            // 
            this.lblSetName.AutoSize = true;
            this.lblSetName.Location = new System.Drawing.Point(12, 15);
            this.lblSetName.Name = "lblSetName";
            this.lblSetName.Text = "Set name:";
            // 
            // txtSetName
            // 
            this.txtSetName.Location = new System.Drawing.Point(90, 12);
            this.txtSetName.Name = "txtSetName";
            this.txtSetName.Size = new System.Drawing.Size(380, 22);
            this.txtSetName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(314, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.Handle_btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(395, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            // 
            // frmRenameSet
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 88);
            this.Controls.Add(this.lblSetName);
            this.Controls.Add(this.txtSetName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRenameSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rename Set";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
