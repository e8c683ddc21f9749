/*
 * Asks to open a given ODBC connection, naming its driver from its connection string. Open sets
 * DialogResult to OK only after Open succeeds; a failure shows the error and keeps the dialog up
 * for another try. The form does not dispose the connection.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace dbCompare
{
    /// <summary>
    /// Opens a kept ODBC connection (Snowflake's). It answers OK only once the connection is
    /// open; Cancel leaves it closed.
    /// </summary>
    public class frmConnectionOpen : Form
    {
        private readonly OdbcConnection _connection;
        private Label lblMessage;
        private Button btnOpen;
        private Button btnCancel;

        public frmConnectionOpen(OdbcConnection connection)
        {
            InitializeComponent();
            this._connection = connection;
            this.lblMessage.Text = "Open the connection to:\n\n" + new OdbcConnectionStringBuilder(connection.ConnectionString).Driver;
        }

        private void Handle_btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                Application.UseWaitCursor = true;
                // Closing first lets a retry start from any state, since Open on a connection that
                // is not closed throws.
                if (this._connection.State != ConnectionState.Closed) this._connection.Close();
                this._connection.Open();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                AppMain.AppMessageBoxError(ex.Message);
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 80);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(256, 100);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 28);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "&Open";
            this.btnOpen.Click += new System.EventHandler(this.Handle_btnOpen_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(337, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            // 
            // frmConnectionOpen
            // 
            this.AcceptButton = this.btnOpen;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 140);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnectionOpen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Snowflake Connection";
            this.ResumeLayout(false);
        }
    }
}
