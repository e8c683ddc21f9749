/*
 * Loads the set's CustomResultSQL into a SQL editor; Reset replaces the text with the set's
 * ResultSQL(true), and OK stores the editor text back in CustomResultSQL. Cancel leaves the set
 * unchanged, and a Reset counts only once OK is pressed.
 */
using System;
using System.Windows.Forms;
using DaldaTra.SQLEditor;

namespace dbCompare
{
    /// <summary>
    /// Edits the result's custom SQL over the .dbc (CustomResultSQL, kept with the result). Reset
    /// puts back the generated query of all columns.
    /// </summary>
    public class frmCustomResultFilterAdvanced : Form
    {
        private clsDataCompareSet _set;
        private sbSQLEditor txeSql;
        private Panel pnlBottom;
        private Button btnReset;
        private Button btnOK;
        private Button btnCancel;

        public frmCustomResultFilterAdvanced()
        {
            InitializeComponent();
        }

        public void usrInitialize(clsDataCompareSet set)
        {
            this._set = set;
            this.Text = "Custom Result Filter - " + set.Name;
            // Bare LF become CRLF and existing CRLF stay single, as "a\nb\r\nc" becomes
            // "a\r\nb\r\nc".
            this.txeSql.usrText = set.CustomResultSQL.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void Handle_btnReset_Click(object sender, EventArgs e)
        {
            this.txeSql.usrText = this._set.ResultSQL(true).Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void Handle_btnOK_Click(object sender, EventArgs e)
        {
            // The text is stored as the editor holds it, with its CRLF line breaks.
            this._set.CustomResultSQL = this.txeSql.usrText;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.txeSql = new DaldaTra.SQLEditor.sbSQLEditor();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // txeSql
            // 
            this.txeSql.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txeSql.Name = "txeSql";
            this.txeSql.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnReset);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(784, 42);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(8, 7);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 28);
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = "&Reset";
            this.btnReset.Click += new System.EventHandler(this.Handle_btnReset_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(616, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.Handle_btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(697, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // frmCustomResultFilterAdvanced
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(784, 520);
            this.Controls.Add(this.txeSql);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmCustomResultFilterAdvanced";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Result Filter";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
