/*
 * Lets the user edit a connection string, shows the database type clsDb detects as the text
 * changes, and tests it by opening a connection from clsDb.GetDbConnection. On OK, a string clsDb
 * classes as Snowflake also yields a connection from GetDbConnection in usrSnowflakeConnection;
 * other types leave it null. Cancel closes without setting it.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using DaldaTra.Database;

namespace dbCompare
{
    /// <summary>
    /// Edits a connection string and can test it. For a Snowflake string, OK also hands back the
    /// ODBC connection made for it, which the caller registers and opens.
    /// </summary>
    public class frmConnection : Form
    {
        private Label lblConnectionString;
        private TextBox txtConnectionString;
        private Label lblDatabaseType;
        private Button btnTest;
        private Button btnOK;
        private Button btnCancel;

        public frmConnection(string connectionString)
        {
            InitializeComponent();
            this.txtConnectionString.Text = connectionString;
        }

        public string usrConnectionString
        {
            // Trimmed on every read, so type detection, the test and the caller all see the string
            // without outer whitespace.
            get { return this.txtConnectionString.Text.Trim(); }
        }

        /// <summary>Null but for a Snowflake connection string.</summary>
        public OdbcConnection usrSnowflakeConnection { get; private set; }

        private void Handle_txtConnectionString_TextChanged(object sender, EventArgs e)
        {
            // Substring(2) drops the first two characters of the enum name, so e_snowflake shows
            // as "type: snowflake".
            this.lblDatabaseType.Text = "type: " + clsDb.DatabaseType(this.usrConnectionString).ToString().Substring(2);
        }

        private void Handle_btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                Application.UseWaitCursor = true;
                using (IDbConnection connection = clsDb.GetDbConnection(this.usrConnectionString))
                {
                    // The using block disposes the connection right after Open; the test only
                    // checks whether Open throws.
                    connection.Open();
                }
                AppMain.AppMessageBoxInfo("Connection succeeded.");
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

        private void Handle_btnOK_Click(object sender, EventArgs e)
        {
            this.usrSnowflakeConnection = clsDb.DatabaseType(this.usrConnectionString) == DatabaseTypeEnum.e_snowflake
                ? (OdbcConnection)clsDb.GetDbConnection(this.usrConnectionString)
                : null;
            // btnOK has no DialogResult of its own, so the dialog closes here, after the
            // connection is made.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblConnectionString = new System.Windows.Forms.Label();
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.lblDatabaseType = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblConnectionString
            // 
            this.lblConnectionString.AutoSize = true;
            this.lblConnectionString.Location = new System.Drawing.Point(12, 12);
            this.lblConnectionString.Name = "lblConnectionString";
            this.lblConnectionString.Text = "Connection string (ODBC Driver=... or DSN=..., or Data Source=file for SQLite):";
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Location = new System.Drawing.Point(12, 32);
            this.txtConnectionString.Multiline = true;
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtConnectionString.Size = new System.Drawing.Size(560, 100);
            this.txtConnectionString.TabIndex = 0;
            this.txtConnectionString.TextChanged += new System.EventHandler(this.Handle_txtConnectionString_TextChanged);
            // 
            // lblDatabaseType
            // 
            this.lblDatabaseType.AutoSize = true;
            this.lblDatabaseType.Location = new System.Drawing.Point(12, 146);
            this.lblDatabaseType.Name = "lblDatabaseType";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(335, 140);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 28);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "&Test";
            this.btnTest.Click += new System.EventHandler(this.Handle_btnTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(416, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.Handle_btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(497, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // frmConnection
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 180);
            this.Controls.Add(this.lblConnectionString);
            this.Controls.Add(this.txtConnectionString);
            this.Controls.Add(this.lblDatabaseType);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connection";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
