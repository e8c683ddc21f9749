/*
 * Fills an editable combo box with the given group names, and the caller reads usrGroupName after
 * OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dbCompare
{
    /// <summary>
    /// Asks for the group name to apply to the selected sets, offering the file's group names. An
    /// empty name takes the sets out of their group.
    /// </summary>
    public class frmRenameGroup : Form
    {
        private Label lblGroupName;
        private ComboBox cboGroupName;
        private Button btnOK;
        private Button btnCancel;

        public frmRenameGroup(List<string> existingGroupNames)
        {
            InitializeComponent();
            foreach (string groupName in existingGroupNames)
            {
                this.cboGroupName.Items.Add(groupName);
            }
        }

        public string usrGroupName
        {
            // The combo box keeps its default editable style, so any typed text is returned,
            // trimmed; input of only spaces gives an empty string.
            get { return this.cboGroupName.Text.Trim(); }
        }

        private void InitializeComponent()
        {
            this.lblGroupName = new System.Windows.Forms.Label();
            this.cboGroupName = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Location = new System.Drawing.Point(12, 15);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Text = "Group name:";
            // 
            // cboGroupName
            // 
            this.cboGroupName.Location = new System.Drawing.Point(100, 12);
            this.cboGroupName.Name = "cboGroupName";
            this.cboGroupName.Size = new System.Drawing.Size(370, 22);
            this.cboGroupName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(314, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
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
            // frmRenameGroup
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 88);
            this.Controls.Add(this.lblGroupName);
            this.Controls.Add(this.cboGroupName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRenameGroup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply Group Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
