/*
 * Lists the set's column rows as checkable entries showing number, left name and type, checked
 * from the selected column. All and None share one handler. OK writes each check state back to the
 * row at the same index, so the list and ColumnTable.Rows must keep one order; Cancel leaves the
 * table unchanged.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace dbCompare
{
    /// <summary>
    /// Picks the result columns to show, through the "selected" column of the set's column
    /// table. OK needs at least one column picked.
    /// </summary>
    public class frmCustomResultFilter : Form
    {
        private clsDataCompareSet _set;
        private CheckedListBox clbColumns;
        private Panel pnlBottom;
        private Button btnAll;
        private Button btnNone;
        private Button btnOK;
        private Button btnCancel;

        public frmCustomResultFilter()
        {
            InitializeComponent();
        }

        public void usrInitialize(clsDataCompareSet set)
        {
            // usrInitialize must run before the form is shown, as OK writes through this set.
            this._set = set;
            this.Text = "Show/Hide Columns - " + set.Name;
            foreach (DataRow row in set.Columns.ColumnTable.Rows)
            {
                this.clbColumns.Items.Add(string.Format("{0}. {1} {2}", row[clsDataCompareSetColumns.COL_NUMBER], row[clsDataCompareSetColumns.COL_LEFT_NAME], row[clsDataCompareSetColumns.COL_TYPE]), (bool)row[clsDataCompareSetColumns.COL_SELECTED]);
            }
        }

        private void Handle_btnAllNone_Click(object sender, EventArgs e)
        {
            // sender == this.btnAll gives true for All and false for None, so one loop serves both
            // buttons.
            for (int i = 0; i < this.clbColumns.Items.Count; i++) this.clbColumns.SetItemChecked(i, sender == this.btnAll);
        }

        private void Handle_btnOK_Click(object sender, EventArgs e)
        {
            // With nothing checked the message shows, the dialog stays open and no row is changed.
            if (this.clbColumns.CheckedIndices.Count == 0)
            {
                AppMain.AppMessageBoxInfo("Please select at least one column.");
                return;
            }
            for (int i = 0; i < this.clbColumns.Items.Count; i++)
                this._set.Columns.ColumnTable.Rows[i][clsDataCompareSetColumns.COL_SELECTED] = this.clbColumns.GetItemChecked(i);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.clbColumns = new System.Windows.Forms.CheckedListBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnAll = new System.Windows.Forms.Button();
            this.btnNone = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // clbColumns
            // 
            this.clbColumns.CheckOnClick = true;
            this.clbColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbColumns.IntegralHeight = false;
            this.clbColumns.Name = "clbColumns";
            this.clbColumns.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnAll);
            this.pnlBottom.Controls.Add(this.btnNone);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(384, 42);
            // 
            // btnAll
            // 
            this.btnAll.Location = new System.Drawing.Point(8, 7);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(60, 28);
            this.btnAll.TabIndex = 1;
            this.btnAll.Text = "&All";
            this.btnAll.Click += new System.EventHandler(this.Handle_btnAllNone_Click);
            // 
            // btnNone
            // 
            this.btnNone.Location = new System.Drawing.Point(74, 7);
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new System.Drawing.Size(60, 28);
            this.btnNone.TabIndex = 2;
            this.btnNone.Text = "&None";
            this.btnNone.Click += new System.EventHandler(this.Handle_btnAllNone_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.Handle_btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            // 
            // frmCustomResultFilter
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 420);
            this.Controls.Add(this.clbColumns);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmCustomResultFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Show/Hide Columns";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
