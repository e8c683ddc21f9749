/*
 * Fills a fixed dialog with the application title from AppMain and the version of the assembly
 * holding this form; its one button is both accept and cancel, so Enter and Escape both close it.
 */
using System;
using System.Windows.Forms;

namespace dbCompare
{
    /// <summary>
    /// The program's name, version and what it does; shown from Help > About and on the first run
    /// of each day.
    /// </summary>
    public class frmAbout : Form
    {
        private Label lblTitle;
        private Label lblVersion;
        private TextBox txtBulletins;
        private Button btnOK;

        public frmAbout()
        {
            InitializeComponent();
            this.lblTitle.Text = AppMain.AppTitle;
            this.lblVersion.Text = "version " + typeof(frmAbout).Assembly.GetName().Version;
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.txtBulletins = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(14, 44);
            this.lblVersion.Name = "lblVersion";
            // 
            // txtBulletins
            // 
            this.txtBulletins.Location = new System.Drawing.Point(14, 70);
            this.txtBulletins.Multiline = true;
            this.txtBulletins.Name = "txtBulletins";
            this.txtBulletins.ReadOnly = true;
            this.txtBulletins.Size = new System.Drawing.Size(456, 110);
            this.txtBulletins.TabStop = false;
            this.txtBulletins.Text = "dbCompare compares the rows that two SQL queries return, from two databases, " +
                "matching them on their key columns. Each comparison file (.dbc) keeps its comparison sets and their results.";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(395, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(484, 228);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.txtBulletins);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About dbCompare";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
