/*
 * Copies the stored settings into the controls when constructed and writes them back only when OK
 * is clicked, so Cancel or closing the window leaves clsAppSettings untouched. The OK handler sets
 * DialogResult itself, and that is what closes the modal dialog once the settings are saved.
 */
using System;
using System.Windows.Forms;
using DaldaTra.Common;

namespace dbCompare
{
    /// <summary>
    /// Edits the settings the program reads: the external compare utility, the query timeout and
    /// the SQL editor's options. OK saves them; they persist between runs.
    /// </summary>
    public class frmOptions : Form
    {
        private Label lblExternalCompareUtility;
        private TextBox txtExternalCompareUtility;
        private Button btnBrowse;
        private Label lblQueryTimeout;
        private NumericUpDown nudQueryTimeout;
        private Label lblTabSize;
        private NumericUpDown nudTabSize;
        private CheckBox chkAutoConvertTabsToSpaces;
        private CheckBox chkShowLineNumbers;
        private CheckBox chkVirtualSpaceAtLineEnd;
        private Button btnOK;
        private Button btnCancel;

        public frmOptions()
        {
            InitializeComponent();
            this.txtExternalCompareUtility.Text = clsAppSettings.Application_ExternalCompareUtility;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and Maximum,
            // so the stored timeout must lie in 0 to 86400 and the stored tab size in 1 to 16.
            this.nudQueryTimeout.Value = clsAppSettings.Query_Timeout;
            this.nudTabSize.Value = clsAppSettings.Editor_TabSize;
            this.chkAutoConvertTabsToSpaces.Checked = clsAppSettings.Editor_IsAutoConvertTabsToSpaces;
            this.chkShowLineNumbers.Checked = clsAppSettings.Editor_IsShowLineNumbers;
            this.chkVirtualSpaceAtLineEnd.Checked = clsAppSettings.Editor_IsVirtualSpaceAtLineEndEnabled;
        }

        private void Handle_btnBrowse_Click(object sender, EventArgs e)
        {
            // The picker opens on the current path; if it is cancelled the text box keeps its old
            // value.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "External File Comparison Utility";
                dialog.FileName = this.txtExternalCompareUtility.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK) this.txtExternalCompareUtility.Text = dialog.FileName;
            }
        }

        private void Handle_btnOK_Click(object sender, EventArgs e)
        {
            // The path is trimmed before it is stored, so spaces typed or pasted around it are not
            // saved.
            clsAppSettings.Application_ExternalCompareUtility = this.txtExternalCompareUtility.Text.Trim();
            clsAppSettings.Query_Timeout = (int)this.nudQueryTimeout.Value;
            clsAppSettings.Editor_TabSize = (int)this.nudTabSize.Value;
            clsAppSettings.Editor_IsAutoConvertTabsToSpaces = this.chkAutoConvertTabsToSpaces.Checked;
            clsAppSettings.Editor_IsShowLineNumbers = this.chkShowLineNumbers.Checked;
            clsAppSettings.Editor_IsVirtualSpaceAtLineEndEnabled = this.chkVirtualSpaceAtLineEnd.Checked;
            // btnOK has no DialogResult of its own, so this assignment is what closes the dialog,
            // and it runs only after all six settings are written.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblExternalCompareUtility = new System.Windows.Forms.Label();
            this.txtExternalCompareUtility = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblQueryTimeout = new System.Windows.Forms.Label();
            this.nudQueryTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblTabSize = new System.Windows.Forms.Label();
            this.nudTabSize = new System.Windows.Forms.NumericUpDown();
            this.chkAutoConvertTabsToSpaces = new System.Windows.Forms.CheckBox();
            this.chkShowLineNumbers = new System.Windows.Forms.CheckBox();
            this.chkVirtualSpaceAtLineEnd = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTabSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lblExternalCompareUtility
            // 
            this.lblExternalCompareUtility.AutoSize = true;
            this.lblExternalCompareUtility.Location = new System.Drawing.Point(12, 12);
            this.lblExternalCompareUtility.Name = "lblExternalCompareUtility";
            this.lblExternalCompareUtility.Text = "External file comparison utility:";
            // 
            // txtExternalCompareUtility
            // 
            this.txtExternalCompareUtility.Location = new System.Drawing.Point(12, 32);
            this.txtExternalCompareUtility.Name = "txtExternalCompareUtility";
            this.txtExternalCompareUtility.Size = new System.Drawing.Size(420, 22);
            this.txtExternalCompareUtility.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(438, 30);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(34, 26);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.Handle_btnBrowse_Click);
            // 
            // lblQueryTimeout
            // 
            this.lblQueryTimeout.AutoSize = true;
            this.lblQueryTimeout.Location = new System.Drawing.Point(12, 68);
            this.lblQueryTimeout.Name = "lblQueryTimeout";
            this.lblQueryTimeout.Text = "Query timeout (seconds, 0 = none):";
            // 
            // nudQueryTimeout
            // 
            this.nudQueryTimeout.Location = new System.Drawing.Point(300, 66);
            this.nudQueryTimeout.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.nudQueryTimeout.Name = "nudQueryTimeout";
            this.nudQueryTimeout.Size = new System.Drawing.Size(90, 22);
            this.nudQueryTimeout.TabIndex = 2;
            // 
            // lblTabSize
            // 
            this.lblTabSize.AutoSize = true;
            this.lblTabSize.Location = new System.Drawing.Point(12, 98);
            this.lblTabSize.Name = "lblTabSize";
            this.lblTabSize.Text = "SQL editor tab size:";
            // 
            // nudTabSize
            // 
            this.nudTabSize.Location = new System.Drawing.Point(300, 96);
            this.nudTabSize.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.nudTabSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudTabSize.Name = "nudTabSize";
            this.nudTabSize.Size = new System.Drawing.Size(90, 22);
            this.nudTabSize.TabIndex = 3;
            this.nudTabSize.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // chkAutoConvertTabsToSpaces
            // 
            this.chkAutoConvertTabsToSpaces.AutoSize = true;
            this.chkAutoConvertTabsToSpaces.Location = new System.Drawing.Point(12, 128);
            this.chkAutoConvertTabsToSpaces.Name = "chkAutoConvertTabsToSpaces";
            this.chkAutoConvertTabsToSpaces.TabIndex = 4;
            this.chkAutoConvertTabsToSpaces.Text = "Convert tabs to spaces";
            // 
            // chkShowLineNumbers
            // 
            this.chkShowLineNumbers.AutoSize = true;
            this.chkShowLineNumbers.Location = new System.Drawing.Point(12, 152);
            this.chkShowLineNumbers.Name = "chkShowLineNumbers";
            this.chkShowLineNumbers.TabIndex = 5;
            this.chkShowLineNumbers.Text = "Show line numbers";
            // 
            // chkVirtualSpaceAtLineEnd
            // 
            this.chkVirtualSpaceAtLineEnd.AutoSize = true;
            this.chkVirtualSpaceAtLineEnd.Location = new System.Drawing.Point(12, 176);
            this.chkVirtualSpaceAtLineEnd.Name = "chkVirtualSpaceAtLineEnd";
            this.chkVirtualSpaceAtLineEnd.TabIndex = 6;
            this.chkVirtualSpaceAtLineEnd.Text = "Virtual space at line end";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(316, 210);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.Handle_btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 250);
            this.Controls.Add(this.lblExternalCompareUtility);
            this.Controls.Add(this.txtExternalCompareUtility);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblQueryTimeout);
            this.Controls.Add(this.nudQueryTimeout);
            this.Controls.Add(this.lblTabSize);
            this.Controls.Add(this.nudTabSize);
            this.Controls.Add(this.chkAutoConvertTabsToSpaces);
            this.Controls.Add(this.chkShowLineNumbers);
            this.Controls.Add(this.chkVirtualSpaceAtLineEnd);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTabSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
