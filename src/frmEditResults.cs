/*
 * Shows a result's flag and notes in a modal dialog: the caller sets usrRunPassFail and
 * usrResultNotes, shows the form, and reads both back after OK, with the buttons closing it
 * through their DialogResult values.
 */
using System;
using System.Windows.Forms;

namespace dbCompare
{
    /// <summary>
    /// Edits a result's flag (pass, fail, provisional, review or none) and its notes.
    /// </summary>
    public class frmEditResults : Form
    {
        private Label lblRunPassFail;
        private ComboBox cboRunPassFail;
        private Label lblResultNotes;
        private TextBox txtResultNotes;
        private Button btnOK;
        private Button btnCancel;

        public frmEditResults()
        {
            InitializeComponent();
            // Binds the list to every value of the enum, so each flag is offered in enum order,
            // and the DropDownList style stops the user typing anything outside it.
            this.cboRunPassFail.DataSource = Enum.GetValues(typeof(ResultRunPassFailEnum));
        }

        public string usrResultNotes
        {
            get { return this.txtResultNotes.Text; }
            set { this.txtResultNotes.Text = value; }
        }

        public ResultRunPassFailEnum usrRunPassFail
        {
            get { return (ResultRunPassFailEnum)this.cboRunPassFail.SelectedItem; }
            set { this.cboRunPassFail.SelectedItem = value; }
        }

        private void InitializeComponent()
        {
            this.lblRunPassFail = new System.Windows.Forms.Label();
            this.cboRunPassFail = new System.Windows.Forms.ComboBox();
            this.lblResultNotes = new System.Windows.Forms.Label();
            this.txtResultNotes = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRunPassFail
            // 
            this.lblRunPassFail.AutoSize = true;
            this.lblRunPassFail.Location = new System.Drawing.Point(12, 15);
            this.lblRunPassFail.Name = "lblRunPassFail";
            this.lblRunPassFail.Text = "Flag:";
            // 
            // cboRunPassFail
            // 
            this.cboRunPassFail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRunPassFail.Location = new System.Drawing.Point(80, 12);
            this.cboRunPassFail.Name = "cboRunPassFail";
            this.cboRunPassFail.Size = new System.Drawing.Size(160, 22);
            this.cboRunPassFail.TabIndex = 0;
            // 
            // lblResultNotes
            // 
            this.lblResultNotes.AutoSize = true;
            this.lblResultNotes.Location = new System.Drawing.Point(12, 45);
            this.lblResultNotes.Name = "lblResultNotes";
            this.lblResultNotes.Text = "Notes:";
            // 
            // txtResultNotes
            // 
            this.txtResultNotes.AcceptsReturn = true;
            this.txtResultNotes.Location = new System.Drawing.Point(80, 42);
            this.txtResultNotes.Multiline = true;
            this.txtResultNotes.Name = "txtResultNotes";
            this.txtResultNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResultNotes.Size = new System.Drawing.Size(440, 200);
            this.txtResultNotes.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(364, 252);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(445, 252);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // frmEditResults
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(534, 292);
            this.Controls.Add(this.lblRunPassFail);
            this.Controls.Add(this.cboRunPassFail);
            this.Controls.Add(this.lblResultNotes);
            this.Controls.Add(this.txtResultNotes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditResults";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Result";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
