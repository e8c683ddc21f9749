/*
 * Shows the live progress of one comparison run as a modal dialog and lets the user cancel it.
 * Load subscribes to the comparison's status, statistics and cancel-allowed events, then arms a
 * one-shot timer whose tick runs Execute on the UI thread. Execute blocks that thread while it
 * runs, so each event handler calls Application.DoEvents to repaint the labels and to let a Cancel
 * click be handled. DialogResult reports the outcome to the caller, and setting it is how the
 * dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dbCompare
{
    public class frmCancelCompare : Form
    {
        private const int _CMP_SUM_LEFT_QUERY_TIME = 0;
        private const int _CMP_SUM_RIGHT_QUERY_TIME = 1;
        private const int _CMP_SUM_ROWS_READ = 3;
        private const int _CMP_SUM_ELAPSED_TIME = 4;
        private const int _CMP_SUM_Average_RPS = 5;
        private const int _CMP_SUM_LEFT_ROW_COUNT = 7;
        private const int _CMP_SUM_RIGHT_ROW_COUNT = 8;
        private const int _CMP_SUM_EXACT_COUNT = 10;
        private const int _CMP_SUM_DIFFERENCE_COUNT = 11;
        private const int _CMP_SUM_LEFT_ORPHAN_COUNT = 12;
        private const int _CMP_SUM_RIGHT_ORPHAN_COUNT = 13;
        private const int _CMP_SUM_COLUMN_DIFFERENCES = 15;

        /// <summary>
        /// The run this dialog drives; Load dereferences it, so the constructor must be given a
        /// non-null one.
        /// </summary>
        private clsComparison _comparison;
        /// <summary>
        /// Created in Load rather than in InitializeComponent, so components never holds it.
        /// </summary>
        private Timer _tmrStartComparison;
        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Panel pnlResults;
        private Label lblStatus;
        private StatusStrip statusStrip1;
        private Label lblElapsedTime;
        private Label lblAverageRPS;
        private Label lblRightSideOrphanCount;
        private Label lblLeftSideOrphanCount;
        private Label lblMatchDifferenceCount;
        private Label lblMatchExactCount;
        private Label lblRightSideRowCount;
        private Label lblLeftSideRowCount;
        private Label lblUniqueKeyRowsRead;
        private Label lblRightQueryTime;
        private Label lblLeftQueryTime;
        private Label lblRightSideOrphanCountValue;
        private Label lblLeftSideOrphanCountValue;
        private Label lblMatchDifferenceCountValue;
        private Label lblMatchExactCountValue;
        private Label lblRightSideRowCountValue;
        private Label lblLeftSideRowCountValue;
        private Label lblUniqueKeyRowsReadValue;
        private Label lblRightQueryTimeValue;
        private Label lblLeftQueryTimeValue;
        private Label lblAverageRPSValue;
        private Label lblElapsedTimeValue;
        private Label lblMatchApproxCountValue;
        private Label lblMatchApproxCount;

        public frmCancelCompare(clsComparison comparison, string title)
        {
            InitializeComponent();
            _comparison = comparison;
            this.Text = title;
        }

        /// <summary>
        /// Cancel stays disabled until the comparison raises AllowUICancel. This gives it a point
        /// before which cancelling is not offered.
        /// </summary>
        private void frmCancelCompare_Load(object sender, EventArgs e)
        {
            lblStatus.Text = string.Empty;
            btnCancel.Enabled = false;
            _tmrStartComparison = new Timer();
            // The delay lets Load return and the message loop start before Execute takes over the
            // UI thread.
            _tmrStartComparison.Interval = 500;
            _tmrStartComparison.Enabled = true;
            _tmrStartComparison.Tick += Handle_tmrStartComparison_Tick;
            _comparison.UpdateUIStatus += HandleUpdateUIStatus;
            _comparison.UpdateUIStatistics += HandleUpdateUIStatistics;
            _comparison.AllowUICancel += Handle_comparison_AllowUICancel;
        }

        private void Handle_tmrStartComparison_Tick(object sender, EventArgs e)
        {
            // Disabled before Execute, because the DoEvents calls inside the run would otherwise
            // let the timer tick again and start a nested Execute.
            _tmrStartComparison.Enabled = false;
            try {
                _comparison.Execute();
                // Setting DialogResult closes the modal dialog and tells the caller how the run
                // ended; a canceled run keeps the Cancel that the click set.
                this.DialogResult = _comparison.IsCanceled ? DialogResult.Cancel : DialogResult.OK;
            } catch (Exception ex) {
                // Any exception from Execute is handed back to the comparison as its message text,
                // and the dialog ends as Cancel.
                _comparison.Error(ex.Message);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// This usually runs inside a DoEvents call made during Execute. Cancel() asks the run to
        /// stop, and the button is disabled so a second click cannot repeat the request.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            btnCancel.Text = "Canceling ...";
            HandleUpdateUIStatus("Canceling");
            _comparison.Cancel();
            btnCancel.Enabled = false;
            Application.DoEvents();
            this.DialogResult = DialogResult.Cancel;
        }

        private void HandleUpdateUIStatus(string message)
        {
            // For example, "Canceling" is shown as "Canceling ...".
            lblStatus.Text = $"{message} ...";
            Application.DoEvents();
        }

        /// <summary>
        /// Copies the comparison's preformatted strings into the value labels and repaints them
        /// while the run is still in progress.
        /// </summary>
        private void HandleUpdateUIStatistics()
        {
            lblLeftQueryTimeValue.Text = _comparison.TimeToFirstRowLeftSide;
            lblRightQueryTimeValue.Text = _comparison.TimeToFirstRowRightSide;
            lblUniqueKeyRowsReadValue.Text = _comparison.RowCountFmt;
            lblElapsedTimeValue.Text = _comparison.ElapsedTimeComparingFmt;
            lblAverageRPSValue.Text = _comparison.AverageRowsPerSecondFmt;
            lblLeftSideRowCountValue.Text = _comparison.RowCountLeftSideFmt;
            lblRightSideRowCountValue.Text = _comparison.RowCountRightSideFmt;
            lblLeftSideOrphanCountValue.Text = _comparison.OrphanCountLeftSideFmt;
            lblRightSideOrphanCountValue.Text = _comparison.OrphanCountRightSideFmt;
            lblMatchExactCountValue.Text = _comparison.MatchExactCountFmt;
            lblMatchApproxCountValue.Text = _comparison.MatchApproxCountFmt;
            lblMatchDifferenceCountValue.Text = _comparison.DifferenceCountFmt;
            Application.DoEvents();
        }

        /// <summary>
        /// Raised by the comparison once cancelling is allowed; this is the only place that enables
        /// the button after Load.
        /// </summary>
        private void Handle_comparison_AllowUICancel()
        {
            btnCancel.Enabled = true;
            Application.DoEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. Because ControlBox is false, the dialog has no close box, so it
        /// can only be closed by setting DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlResults = new System.Windows.Forms.Panel();
            this.lblMatchApproxCountValue = new System.Windows.Forms.Label();
            this.lblMatchApproxCount = new System.Windows.Forms.Label();
            this.lblRightSideOrphanCountValue = new System.Windows.Forms.Label();
            this.lblLeftSideOrphanCountValue = new System.Windows.Forms.Label();
            this.lblMatchDifferenceCountValue = new System.Windows.Forms.Label();
            this.lblMatchExactCountValue = new System.Windows.Forms.Label();
            this.lblRightSideRowCountValue = new System.Windows.Forms.Label();
            this.lblLeftSideRowCountValue = new System.Windows.Forms.Label();
            this.lblUniqueKeyRowsReadValue = new System.Windows.Forms.Label();
            this.lblRightQueryTimeValue = new System.Windows.Forms.Label();
            this.lblLeftQueryTimeValue = new System.Windows.Forms.Label();
            this.lblAverageRPSValue = new System.Windows.Forms.Label();
            this.lblElapsedTimeValue = new System.Windows.Forms.Label();
            this.lblRightSideOrphanCount = new System.Windows.Forms.Label();
            this.lblLeftSideOrphanCount = new System.Windows.Forms.Label();
            this.lblMatchDifferenceCount = new System.Windows.Forms.Label();
            this.lblMatchExactCount = new System.Windows.Forms.Label();
            this.lblRightSideRowCount = new System.Windows.Forms.Label();
            this.lblLeftSideRowCount = new System.Windows.Forms.Label();
            this.lblUniqueKeyRowsRead = new System.Windows.Forms.Label();
            this.lblRightQueryTime = new System.Windows.Forms.Label();
            this.lblLeftQueryTime = new System.Windows.Forms.Label();
            this.lblAverageRPS = new System.Windows.Forms.Label();
            this.lblElapsedTime = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.pnlResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlResults
            // 
            this.pnlResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnlResults.BackColor = System.Drawing.SystemColors.Window;
            this.pnlResults.Controls.Add(this.lblMatchApproxCountValue);
            this.pnlResults.Controls.Add(this.lblMatchApproxCount);
            this.pnlResults.Controls.Add(this.lblRightSideOrphanCountValue);
            this.pnlResults.Controls.Add(this.lblLeftSideOrphanCountValue);
            this.pnlResults.Controls.Add(this.lblMatchDifferenceCountValue);
            this.pnlResults.Controls.Add(this.lblMatchExactCountValue);
            this.pnlResults.Controls.Add(this.lblRightSideRowCountValue);
            this.pnlResults.Controls.Add(this.lblLeftSideRowCountValue);
            this.pnlResults.Controls.Add(this.lblUniqueKeyRowsReadValue);
            this.pnlResults.Controls.Add(this.lblRightQueryTimeValue);
            this.pnlResults.Controls.Add(this.lblLeftQueryTimeValue);
            this.pnlResults.Controls.Add(this.lblAverageRPSValue);
            this.pnlResults.Controls.Add(this.lblElapsedTimeValue);
            this.pnlResults.Controls.Add(this.lblRightSideOrphanCount);
            this.pnlResults.Controls.Add(this.lblLeftSideOrphanCount);
            this.pnlResults.Controls.Add(this.lblMatchDifferenceCount);
            this.pnlResults.Controls.Add(this.lblMatchExactCount);
            this.pnlResults.Controls.Add(this.lblRightSideRowCount);
            this.pnlResults.Controls.Add(this.lblLeftSideRowCount);
            this.pnlResults.Controls.Add(this.lblUniqueKeyRowsRead);
            this.pnlResults.Controls.Add(this.lblRightQueryTime);
            this.pnlResults.Controls.Add(this.lblLeftQueryTime);
            this.pnlResults.Controls.Add(this.lblAverageRPS);
            this.pnlResults.Controls.Add(this.lblElapsedTime);
            this.pnlResults.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlResults.Location = new System.Drawing.Point(4, 39);
            this.pnlResults.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlResults.Name = "pnlResults";
            this.pnlResults.Size = new System.Drawing.Size(384, 256);
            this.pnlResults.TabIndex = 2;
            // 
            // lblMatchApproxCountValue
            // 
            this.lblMatchApproxCountValue.AutoSize = true;
            this.lblMatchApproxCountValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatchApproxCountValue.ForeColor = System.Drawing.Color.Olive;
            this.lblMatchApproxCountValue.Location = new System.Drawing.Point(214, 213);
            this.lblMatchApproxCountValue.Name = "lblMatchApproxCountValue";
            this.lblMatchApproxCountValue.Size = new System.Drawing.Size(14, 15);
            this.lblMatchApproxCountValue.TabIndex = 29;
            this.lblMatchApproxCountValue.Text = "0";
            // 
            // lblMatchApproxCount
            // 
            this.lblMatchApproxCount.AutoSize = true;
            this.lblMatchApproxCount.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatchApproxCount.ForeColor = System.Drawing.Color.Olive;
            this.lblMatchApproxCount.Location = new System.Drawing.Point(8, 213);
            this.lblMatchApproxCount.Name = "lblMatchApproxCount";
            this.lblMatchApproxCount.Size = new System.Drawing.Size(175, 15);
            this.lblMatchApproxCount.TabIndex = 28;
            this.lblMatchApproxCount.Text = "Match Approximate Count:";
            // 
            // lblRightSideOrphanCountValue
            // 
            this.lblRightSideOrphanCountValue.AutoSize = true;
            this.lblRightSideOrphanCountValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightSideOrphanCountValue.ForeColor = System.Drawing.Color.Blue;
            this.lblRightSideOrphanCountValue.Location = new System.Drawing.Point(214, 181);
            this.lblRightSideOrphanCountValue.Name = "lblRightSideOrphanCountValue";
            this.lblRightSideOrphanCountValue.Size = new System.Drawing.Size(14, 15);
            this.lblRightSideOrphanCountValue.TabIndex = 27;
            this.lblRightSideOrphanCountValue.Text = "0";
            // 
            // lblLeftSideOrphanCountValue
            // 
            this.lblLeftSideOrphanCountValue.AutoSize = true;
            this.lblLeftSideOrphanCountValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftSideOrphanCountValue.ForeColor = System.Drawing.Color.Blue;
            this.lblLeftSideOrphanCountValue.Location = new System.Drawing.Point(214, 165);
            this.lblLeftSideOrphanCountValue.Name = "lblLeftSideOrphanCountValue";
            this.lblLeftSideOrphanCountValue.Size = new System.Drawing.Size(14, 15);
            this.lblLeftSideOrphanCountValue.TabIndex = 26;
            this.lblLeftSideOrphanCountValue.Text = "0";
            // 
            // lblMatchDifferenceCountValue
            // 
            this.lblMatchDifferenceCountValue.AutoSize = true;
            this.lblMatchDifferenceCountValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatchDifferenceCountValue.ForeColor = System.Drawing.Color.Red;
            this.lblMatchDifferenceCountValue.Location = new System.Drawing.Point(214, 231);
            this.lblMatchDifferenceCountValue.Name = "lblMatchDifferenceCountValue";
            this.lblMatchDifferenceCountValue.Size = new System.Drawing.Size(14, 15);
            this.lblMatchDifferenceCountValue.TabIndex = 25;
            this.lblMatchDifferenceCountValue.Text = "0";
            // 
            // lblMatchExactCountValue
            // 
            this.lblMatchExactCountValue.AutoSize = true;
            this.lblMatchExactCountValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatchExactCountValue.ForeColor = System.Drawing.Color.Green;
            this.lblMatchExactCountValue.Location = new System.Drawing.Point(214, 197);
            this.lblMatchExactCountValue.Name = "lblMatchExactCountValue";
            this.lblMatchExactCountValue.Size = new System.Drawing.Size(14, 15);
            this.lblMatchExactCountValue.TabIndex = 24;
            this.lblMatchExactCountValue.Text = "0";
            // 
            // lblRightSideRowCountValue
            // 
            this.lblRightSideRowCountValue.AutoSize = true;
            this.lblRightSideRowCountValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightSideRowCountValue.Location = new System.Drawing.Point(214, 135);
            this.lblRightSideRowCountValue.Name = "lblRightSideRowCountValue";
            this.lblRightSideRowCountValue.Size = new System.Drawing.Size(14, 15);
            this.lblRightSideRowCountValue.TabIndex = 23;
            this.lblRightSideRowCountValue.Text = "0";
            // 
            // lblLeftSideRowCountValue
            // 
            this.lblLeftSideRowCountValue.AutoSize = true;
            this.lblLeftSideRowCountValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftSideRowCountValue.Location = new System.Drawing.Point(214, 119);
            this.lblLeftSideRowCountValue.Name = "lblLeftSideRowCountValue";
            this.lblLeftSideRowCountValue.Size = new System.Drawing.Size(14, 15);
            this.lblLeftSideRowCountValue.TabIndex = 22;
            this.lblLeftSideRowCountValue.Text = "0";
            // 
            // lblUniqueKeyRowsReadValue
            // 
            this.lblUniqueKeyRowsReadValue.AutoSize = true;
            this.lblUniqueKeyRowsReadValue.Location = new System.Drawing.Point(214, 57);
            this.lblUniqueKeyRowsReadValue.Name = "lblUniqueKeyRowsReadValue";
            this.lblUniqueKeyRowsReadValue.Size = new System.Drawing.Size(16, 16);
            this.lblUniqueKeyRowsReadValue.TabIndex = 21;
            this.lblUniqueKeyRowsReadValue.Text = "-";
            // 
            // lblRightQueryTimeValue
            // 
            this.lblRightQueryTimeValue.AutoSize = true;
            this.lblRightQueryTimeValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightQueryTimeValue.Location = new System.Drawing.Point(214, 27);
            this.lblRightQueryTimeValue.Name = "lblRightQueryTimeValue";
            this.lblRightQueryTimeValue.Size = new System.Drawing.Size(14, 15);
            this.lblRightQueryTimeValue.TabIndex = 20;
            this.lblRightQueryTimeValue.Text = "-";
            // 
            // lblLeftQueryTimeValue
            // 
            this.lblLeftQueryTimeValue.AutoSize = true;
            this.lblLeftQueryTimeValue.Location = new System.Drawing.Point(214, 11);
            this.lblLeftQueryTimeValue.Name = "lblLeftQueryTimeValue";
            this.lblLeftQueryTimeValue.Size = new System.Drawing.Size(16, 16);
            this.lblLeftQueryTimeValue.TabIndex = 19;
            this.lblLeftQueryTimeValue.Text = "-";
            // 
            // lblAverageRPSValue
            // 
            this.lblAverageRPSValue.AutoSize = true;
            this.lblAverageRPSValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAverageRPSValue.Location = new System.Drawing.Point(214, 89);
            this.lblAverageRPSValue.Name = "lblAverageRPSValue";
            this.lblAverageRPSValue.Size = new System.Drawing.Size(14, 15);
            this.lblAverageRPSValue.TabIndex = 18;
            this.lblAverageRPSValue.Text = "-";
            // 
            // lblElapsedTimeValue
            // 
            this.lblElapsedTimeValue.AutoSize = true;
            this.lblElapsedTimeValue.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElapsedTimeValue.Location = new System.Drawing.Point(214, 73);
            this.lblElapsedTimeValue.Name = "lblElapsedTimeValue";
            this.lblElapsedTimeValue.Size = new System.Drawing.Size(14, 15);
            this.lblElapsedTimeValue.TabIndex = 17;
            this.lblElapsedTimeValue.Text = "-";
            // 
            // lblRightSideOrphanCount
            // 
            this.lblRightSideOrphanCount.AutoSize = true;
            this.lblRightSideOrphanCount.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightSideOrphanCount.ForeColor = System.Drawing.Color.Blue;
            this.lblRightSideOrphanCount.Location = new System.Drawing.Point(8, 181);
            this.lblRightSideOrphanCount.Name = "lblRightSideOrphanCount";
            this.lblRightSideOrphanCount.Size = new System.Drawing.Size(175, 15);
            this.lblRightSideOrphanCount.TabIndex = 16;
            this.lblRightSideOrphanCount.Text = "Right-Side Orphan Count:";
            // 
            // lblLeftSideOrphanCount
            // 
            this.lblLeftSideOrphanCount.AutoSize = true;
            this.lblLeftSideOrphanCount.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftSideOrphanCount.ForeColor = System.Drawing.Color.Blue;
            this.lblLeftSideOrphanCount.Location = new System.Drawing.Point(8, 165);
            this.lblLeftSideOrphanCount.Name = "lblLeftSideOrphanCount";
            this.lblLeftSideOrphanCount.Size = new System.Drawing.Size(175, 15);
            this.lblLeftSideOrphanCount.TabIndex = 15;
            this.lblLeftSideOrphanCount.Text = "Left-Side Orphan Count :";
            // 
            // lblMatchDifferenceCount
            // 
            this.lblMatchDifferenceCount.AutoSize = true;
            this.lblMatchDifferenceCount.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatchDifferenceCount.ForeColor = System.Drawing.Color.Red;
            this.lblMatchDifferenceCount.Location = new System.Drawing.Point(8, 231);
            this.lblMatchDifferenceCount.Name = "lblMatchDifferenceCount";
            this.lblMatchDifferenceCount.Size = new System.Drawing.Size(175, 15);
            this.lblMatchDifferenceCount.TabIndex = 14;
            this.lblMatchDifferenceCount.Text = "Match Difference Count :";
            // 
            // lblMatchExactCount
            // 
            this.lblMatchExactCount.AutoSize = true;
            this.lblMatchExactCount.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatchExactCount.ForeColor = System.Drawing.Color.Green;
            this.lblMatchExactCount.Location = new System.Drawing.Point(8, 197);
            this.lblMatchExactCount.Name = "lblMatchExactCount";
            this.lblMatchExactCount.Size = new System.Drawing.Size(175, 15);
            this.lblMatchExactCount.TabIndex = 13;
            this.lblMatchExactCount.Text = "Match Exact Count      :";
            // 
            // lblRightSideRowCount
            // 
            this.lblRightSideRowCount.AutoSize = true;
            this.lblRightSideRowCount.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightSideRowCount.Location = new System.Drawing.Point(8, 135);
            this.lblRightSideRowCount.Name = "lblRightSideRowCount";
            this.lblRightSideRowCount.Size = new System.Drawing.Size(175, 15);
            this.lblRightSideRowCount.TabIndex = 12;
            this.lblRightSideRowCount.Text = "Right-Side Row Count   :";
            // 
            // lblLeftSideRowCount
            // 
            this.lblLeftSideRowCount.AutoSize = true;
            this.lblLeftSideRowCount.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftSideRowCount.Location = new System.Drawing.Point(8, 119);
            this.lblLeftSideRowCount.Name = "lblLeftSideRowCount";
            this.lblLeftSideRowCount.Size = new System.Drawing.Size(175, 15);
            this.lblLeftSideRowCount.TabIndex = 11;
            this.lblLeftSideRowCount.Text = "Left-Side Row Count    :";
            // 
            // lblUniqueKeyRowsRead
            // 
            this.lblUniqueKeyRowsRead.AutoSize = true;
            this.lblUniqueKeyRowsRead.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUniqueKeyRowsRead.Location = new System.Drawing.Point(8, 57);
            this.lblUniqueKeyRowsRead.Name = "lblUniqueKeyRowsRead";
            this.lblUniqueKeyRowsRead.Size = new System.Drawing.Size(175, 15);
            this.lblUniqueKeyRowsRead.TabIndex = 9;
            this.lblUniqueKeyRowsRead.Text = "Unique Key Rows Read   :";
            // 
            // lblRightQueryTime
            // 
            this.lblRightQueryTime.AutoSize = true;
            this.lblRightQueryTime.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightQueryTime.Location = new System.Drawing.Point(8, 27);
            this.lblRightQueryTime.Name = "lblRightQueryTime";
            this.lblRightQueryTime.Size = new System.Drawing.Size(175, 15);
            this.lblRightQueryTime.TabIndex = 7;
            this.lblRightQueryTime.Text = "Right Query Time       :";
            // 
            // lblLeftQueryTime
            // 
            this.lblLeftQueryTime.AutoSize = true;
            this.lblLeftQueryTime.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftQueryTime.Location = new System.Drawing.Point(8, 11);
            this.lblLeftQueryTime.Name = "lblLeftQueryTime";
            this.lblLeftQueryTime.Size = new System.Drawing.Size(175, 15);
            this.lblLeftQueryTime.TabIndex = 5;
            this.lblLeftQueryTime.Text = "Left Query Time        :";
            // 
            // lblAverageRPS
            // 
            this.lblAverageRPS.AutoSize = true;
            this.lblAverageRPS.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAverageRPS.Location = new System.Drawing.Point(8, 89);
            this.lblAverageRPS.Name = "lblAverageRPS";
            this.lblAverageRPS.Size = new System.Drawing.Size(175, 15);
            this.lblAverageRPS.TabIndex = 2;
            this.lblAverageRPS.Text = "Average RPS            :";
            // 
            // lblElapsedTime
            // 
            this.lblElapsedTime.AutoSize = true;
            this.lblElapsedTime.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElapsedTime.Location = new System.Drawing.Point(8, 73);
            this.lblElapsedTime.Name = "lblElapsedTime";
            this.lblElapsedTime.Size = new System.Drawing.Size(175, 15);
            this.lblElapsedTime.TabIndex = 1;
            this.lblElapsedTime.Text = "Elapsed Time           :";
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::dbCompare.Properties.Resources.Stop;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(4, 2);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(159, 30);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "   &Cancel Comparison";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(174, 10);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(66, 14);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "<Status>";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 302);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(391, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // frmCancelCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 324);
            this.ControlBox = false;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pnlResults);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmCancelCompare";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmCancelCompare";
            this.Load += new System.EventHandler(this.frmCancelCompare_Load);
            this.pnlResults.ResumeLayout(false);
            this.pnlResults.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
