/*
 * Loads the records through clsAppLog on each show and each Find, reverses them, drops those not
 * holding the search text (ignoring case) and lists each by its first line with the record marker
 * removed. The list box and _records keep one order, so a selected index picks its record
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DaldaTra.Common;

namespace dbCompare
{
    /// <summary>
    /// Lists the comparisons written to the application log, newest first, and finds text in
    /// them. The records are read again each time the form is shown.
    /// </summary>
    public class frmAppLog : Form
    {
        private List<string> _records = new List<string>();
        private Panel pnlSearch;
        private TextBox txtSearch;
        private Button btnSearch;
        private ListBox lstRecords;
        private Splitter splRecords;
        private TextBox txtRecord;

        public frmAppLog()
        {
            InitializeComponent();
        }

        private void Handle_frmAppLog_Shown(object sender, EventArgs e)
        {
            this.usrLoadRecords();
        }

        private void Handle_btnSearch_Click(object sender, EventArgs e)
        {
            this.usrLoadRecords();
        }

        /// <summary>Lists the records that hold the search text (all of them when it is empty).</summary>
        private void usrLoadRecords()
        {
            this._records = clsAppLog.ReadRecords();
            this._records.Reverse();
            // An empty search text is found at index 0 of every record, so nothing is removed
            // then.
            this._records.RemoveAll(r => r.IndexOf(this.txtSearch.Text, StringComparison.OrdinalIgnoreCase) < 0);
            this.lstRecords.Items.Clear();
            foreach (string record in this._records)
                this.lstRecords.Items.Add(record.Split('\n')[0].Replace(clsAppLog.RecordMarker, string.Empty).Trim());
            this.txtRecord.Text = string.Empty;
            if (this.lstRecords.Items.Count > 0) this.lstRecords.SelectedIndex = 0;
            // The index may already have been 0, which raises no change.
            this.Handle_lstRecords_SelectedIndexChanged(null, null);
            this.Text = string.Format("App Log - {0} {1}", this._records.Count, clsAppUtility.PluralizeWord("record", this._records.Count));
        }

        private void Handle_lstRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no records the index is -1, and the detail box stays as cleared above.
            if (this.lstRecords.SelectedIndex < 0) return;
            // Bare LF become CRLF and existing CRLF stay single, since the multiline TextBox
            // breaks lines only on CRLF.
            this.txtRecord.Text = this._records[this.lstRecords.SelectedIndex].Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void InitializeComponent()
        {
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lstRecords = new System.Windows.Forms.ListBox();
            this.splRecords = new System.Windows.Forms.Splitter();
            this.txtRecord = new System.Windows.Forms.TextBox();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.txtSearch);
            this.pnlSearch.Controls.Add(this.btnSearch);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(800, 36);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(8, 7);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(400, 22);
            this.txtSearch.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(414, 5);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 26);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "&Find";
            this.btnSearch.Click += new System.EventHandler(this.Handle_btnSearch_Click);
            // 
            // lstRecords
            // 
            this.lstRecords.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstRecords.IntegralHeight = false;
            this.lstRecords.Name = "lstRecords";
            this.lstRecords.Size = new System.Drawing.Size(200, 464);
            this.lstRecords.TabIndex = 2;
            this.lstRecords.SelectedIndexChanged += new System.EventHandler(this.Handle_lstRecords_SelectedIndexChanged);
            // 
            // splRecords
            // 
            this.splRecords.Dock = System.Windows.Forms.DockStyle.Left;
            this.splRecords.Name = "splRecords";
            // 
            // txtRecord
            // 
            this.txtRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRecord.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.txtRecord.Multiline = true;
            this.txtRecord.Name = "txtRecord";
            this.txtRecord.ReadOnly = true;
            this.txtRecord.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRecord.TabIndex = 3;
            this.txtRecord.WordWrap = false;
            // 
            // frmAppLog
            // 
            this.AcceptButton = this.btnSearch;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.txtRecord);
            this.Controls.Add(this.splRecords);
            this.Controls.Add(this.lstRecords);
            this.Controls.Add(this.pnlSearch);
            this.Name = "frmAppLog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "App Log";
            this.Shown += new System.EventHandler(this.Handle_frmAppLog_Shown);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
