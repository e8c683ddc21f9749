/*
 * Fills a list from the recent-file entries in clsAppSettings, showing each file's name, folder
 * and last-opened time, and reports one of three choices through usrRecentFileDialogResult. Open
 * and New close with OK and leave SelectedFile empty, while OK or a double-click returns the
 * picked row's full path. Cancel leaves the constructor's defaults, the SelectedFile result with
 * an empty path, so only DialogResult tells a cancel apart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DaldaTra.Common;

namespace dbCompare
{
    /// <summary>
    /// Lists the comparison files opened before, newest first, and offers Open and New. OK on a
    /// picked file hands it back in SelectedFile.
    /// </summary>
    public class frmRecentFileList : Form
    {
        private ListView lvwFiles;
        private ColumnHeader chFile;
        private ColumnHeader chFolder;
        private ColumnHeader chLastOpened;
        private Panel pnlBottom;
        private Button btnOpen;
        private Button btnNew;
        private Button btnOK;
        private Button btnCancel;

        public frmRecentFileList(RecentFileTypeEnum fileType)
        {
            InitializeComponent();
            this.usrRecentFileDialogResult = RecentFileDialogResult.SelectedFile;
            this.SelectedFile = string.Empty;
            foreach (KeyValuePair<string, DateTime> file in clsAppSettings.dbCompare_RecentFiles())
            {
                // Entries whose file no longer exists are skipped, so the list can be shorter than
                // the stored one.
                if (!File.Exists(file.Key)) continue;
                ListViewItem item = new ListViewItem(new string[] { Path.GetFileName(file.Key), Path.GetDirectoryName(file.Key), file.Value.ToString("yyyy-MM-dd HH:mm") });
                // The Tag keeps the full path, which the OK handler returns, while the visible
                // columns hold only its parts.
                item.Tag = file.Key;
                this.lvwFiles.Items.Add(item);
            }
            // Preselecting the first row lets Enter, through AcceptButton, open it at once.
            if (this.lvwFiles.Items.Count > 0) this.lvwFiles.Items[0].Selected = true;
        }

        public RecentFileDialogResult usrRecentFileDialogResult { get; private set; }

        public string SelectedFile { get; private set; }

        private void Handle_btnOpen_Click(object sender, EventArgs e)
        {
            this.usrRecentFileDialogResult = RecentFileDialogResult.Open;
            this.DialogResult = DialogResult.OK;
        }

        private void Handle_btnNew_Click(object sender, EventArgs e)
        {
            this.usrRecentFileDialogResult = RecentFileDialogResult.New;
            this.DialogResult = DialogResult.OK;
        }

        private void Handle_btnOK_Click(object sender, EventArgs e)
        {
            // With no row selected, OK and double-click do nothing and the dialog stays open.
            if (this.lvwFiles.SelectedItems.Count == 0) return;
            this.usrRecentFileDialogResult = RecentFileDialogResult.SelectedFile;
            this.SelectedFile = (string)this.lvwFiles.SelectedItems[0].Tag;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lvwFiles = new System.Windows.Forms.ListView();
            this.chFile = new System.Windows.Forms.ColumnHeader();
            this.chFolder = new System.Windows.Forms.ColumnHeader();
            this.chLastOpened = new System.Windows.Forms.ColumnHeader();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwFiles
            // 
            this.lvwFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chFile, this.chFolder, this.chLastOpened });
            this.lvwFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwFiles.FullRowSelect = true;
            this.lvwFiles.HideSelection = false;
            this.lvwFiles.MultiSelect = false;
            this.lvwFiles.Name = "lvwFiles";
            this.lvwFiles.TabIndex = 0;
            this.lvwFiles.View = System.Windows.Forms.View.Details;
            this.lvwFiles.DoubleClick += new System.EventHandler(this.Handle_btnOK_Click);
            this.chFile.Text = "File";
            this.chFile.Width = 220;
            this.chFolder.Text = "Folder";
            this.chFolder.Width = 300;
            this.chLastOpened.Text = "Last Opened";
            this.chLastOpened.Width = 130;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOpen);
            this.pnlBottom.Controls.Add(this.btnNew);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(672, 42);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(12, 7);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(90, 28);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "&Open...";
            this.btnOpen.Click += new System.EventHandler(this.Handle_btnOpen_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(108, 7);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(90, 28);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "&New...";
            this.btnNew.Click += new System.EventHandler(this.Handle_btnNew_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(504, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "O&K";
            this.btnOK.Click += new System.EventHandler(this.Handle_btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(585, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            // 
            // frmRecentFileList
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(672, 320);
            this.Controls.Add(this.lvwFiles);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmRecentFileList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recent dbCompare Files";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
