/*
 * Shows the comparison file's size, then on Compact runs clsCompareDb.EmptyTrash on it and shows
 * the size before and after. Each size is read from the file on disk at the moment it is shown.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dbCompare
{
    /// <summary>
    /// Compacts a comparison file: empties the trash of deleted sets and their results and
    /// vacuums the file (clsCompareDb.EmptyTrash), then shows the size before and after.
    /// </summary>
    public class frmCompactFile : Form
    {
        private readonly string _comparisonFileName;
        private Label lblMessage;
        private Button btnCompact;
        private Button btnClose;

        public frmCompactFile(string comparisonFileName)
        {
            InitializeComponent();
            this._comparisonFileName = comparisonFileName;
            // FileInfo.Length is read at once, so the file must exist when the form is built; the
            // format groups digits, as 1234567 shows 1,234,567.
            this.lblMessage.Text = string.Format("{0}\n\nfile size: {1} bytes\n\nCompacting removes deleted sets and their results for good.",
                comparisonFileName, new FileInfo(comparisonFileName).Length.ToString("#,##0"));
        }

        private void Handle_btnCompact_Click(object sender, EventArgs e)
        {
            // Taken before EmptyTrash so the two sizes can be set side by side.
            long sizeBefore = new FileInfo(this._comparisonFileName).Length;
            Cursor.Current = Cursors.WaitCursor;
            new clsCompareDb(this._comparisonFileName).EmptyTrash();
            Cursor.Current = Cursors.Default;
            this.lblMessage.Text = string.Format("{0}\n\nfile size before: {1} bytes\nfile size after: {2} bytes",
                this._comparisonFileName, sizeBefore.ToString("#,##0"), new FileInfo(this._comparisonFileName).Length.ToString("#,##0"));
            // Compact runs once per dialog; Close stays available.
            this.btnCompact.Enabled = false;
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnCompact = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(460, 110);
            // 
            // btnCompact
            // 
            this.btnCompact.Location = new System.Drawing.Point(316, 130);
            this.btnCompact.Name = "btnCompact";
            this.btnCompact.Size = new System.Drawing.Size(75, 28);
            this.btnCompact.TabIndex = 0;
            this.btnCompact.Text = "C&ompact";
            this.btnCompact.Click += new System.EventHandler(this.Handle_btnCompact_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(397, 130);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            // 
            // frmCompactFile
            // 
            this.AcceptButton = this.btnCompact;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(484, 170);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCompact);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCompactFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Compact File";
            this.ResumeLayout(false);
        }
    }
}
