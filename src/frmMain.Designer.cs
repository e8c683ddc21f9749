namespace dbCompare
{
    public partial class frmMain
    {
        private void InitializeComponent()
        {
components = new System.ComponentModel.Container();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
sbrApp = new System.Windows.Forms.StatusStrip();
tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
tsslFileSize = new System.Windows.Forms.ToolStripStatusLabel();
tsslAppDataFolder = new System.Windows.Forms.ToolStripStatusLabel();
tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
tsmiFileExit = new System.Windows.Forms.ToolStripMenuItem();
mnuApp = new System.Windows.Forms.MenuStrip();
tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
tsmiEditCopyComparison = new System.Windows.Forms.ToolStripMenuItem();
tsmiEditPasteComparison = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
tsmiEditCopyConnection = new System.Windows.Forms.ToolStripMenuItem();
tsmiEditPasteConnection = new System.Windows.Forms.ToolStripMenuItem();
tsmiCompare = new System.Windows.Forms.ToolStripMenuItem();
tsmiView = new System.Windows.Forms.ToolStripMenuItem();
tsmiViewShowSets = new System.Windows.Forms.ToolStripMenuItem();
tsmiViewShowResults = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
tsmiViewShowDetail = new System.Windows.Forms.ToolStripMenuItem();
tsmiTools = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
tsmiToolsDeleteAllResults = new System.Windows.Forms.ToolStripMenuItem();
tsmiToolsDeleteOldResults = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
tsmiToolsClearAllResultFlags = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
tsmiToolsCompact = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
tsmiToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
tsmiHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
tsmiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
tbrApp = new System.Windows.Forms.ToolStrip();
toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
tsslSetName = new System.Windows.Forms.ToolStripLabel();
pnlCompareDetail = new System.Windows.Forms.Panel();
pnlCompareDetailLeftRight = new System.Windows.Forms.Panel();
pnlCompareDetailRight = new System.Windows.Forms.Panel();
splCompareDetailMiddle = new System.Windows.Forms.Splitter();
pnlCompareDetailMiddle = new System.Windows.Forms.Panel();
splCompareDetailLeft = new System.Windows.Forms.Splitter();
pnlCompareDetailLeft = new System.Windows.Forms.Panel();
splCompareDetailBottom = new System.Windows.Forms.Splitter();
pnlCompareDetailBottom = new System.Windows.Forms.Panel();
tbrResultDetail2 = new System.Windows.Forms.ToolStrip();
tscboResultsMaxRows = new System.Windows.Forms.ToolStripComboBox();
toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
tsslResultsRowCount = new System.Windows.Forms.ToolStripStatusLabel();
imgApp = new System.Windows.Forms.ImageList(components);
imgSets = new System.Windows.Forms.ImageList(components);
pnlResultDetail = new System.Windows.Forms.Panel();
cmsManageSet = new System.Windows.Forms.ContextMenuStrip(components);
toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
tsmiManageSetClear = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageSetDeleteResults = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageSetDeleteResultsOld = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
tsmiManageSetApplyGrouping = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
tsmiManageSetCopy = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageSetPaste = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
tsmiManageSetConnectionCopy = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageSetConnectionPaste = new System.Windows.Forms.ToolStripMenuItem();
cmsManageResult = new System.Windows.Forms.ContextMenuStrip(components);
tsmiManageResultClear = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
tsmiManageResultCopy = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageResultPaste = new System.Windows.Forms.ToolStripMenuItem();
toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
tsmiManageResultConnectionCopy = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageResultConnectionDivider = new System.Windows.Forms.ToolStripSeparator();
tsmiManageResultMarkAsNone = new System.Windows.Forms.ToolStripMenuItem();
pnlNavigator = new System.Windows.Forms.Panel();
pnlNavigatorFilter = new System.Windows.Forms.Panel();
lblNavigatorFilter = new System.Windows.Forms.Label();
tbrNavigator = new System.Windows.Forms.ToolStrip();
toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
tipForm = new System.Windows.Forms.ToolTip(components);
pnlDetail2 = new System.Windows.Forms.Panel();
webDetail = new System.Windows.Forms.WebBrowser();
tsDetail = new System.Windows.Forms.ToolStrip();
splDetail = new System.Windows.Forms.Splitter();
tabMain = new System.Windows.Forms.TabControl();
tpgMainSets = new System.Windows.Forms.TabPage();
tpgMainResults = new System.Windows.Forms.TabPage();
pnlDetail = new System.Windows.Forms.Panel();
pnlDetailFiller = new System.Windows.Forms.Panel();
toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
tsbNavFilter = new System.Windows.Forms.ToolStripButton();
tsbNavUnfilter = new System.Windows.Forms.ToolStripButton();
tsbNavNewSet = new System.Windows.Forms.ToolStripButton();
tsbNavEditSet = new System.Windows.Forms.ToolStripButton();
tsbNavDeleteSet = new System.Windows.Forms.ToolStripButton();
tsbNavRun = new System.Windows.Forms.ToolStripButton();
tsbNavExpandAll = new System.Windows.Forms.ToolStripButton();
tsbNavCollapseAll = new System.Windows.Forms.ToolStripButton();
tsbResultsShowSelection = new System.Windows.Forms.ToolStripDropDownButton();
tsmiResultsShowAll = new System.Windows.Forms.ToolStripMenuItem();
tsmiResultsShowMatches = new System.Windows.Forms.ToolStripMenuItem();
tsmiResultsShowApproxMatches = new System.Windows.Forms.ToolStripMenuItem();
tsmiResultsShowDifferences = new System.Windows.Forms.ToolStripMenuItem();
tsmiResultsShowDifferencesAndOrphans = new System.Windows.Forms.ToolStripMenuItem();
tsmiResultsShowOrphans = new System.Windows.Forms.ToolStripMenuItem();
tsmiResultsShowLeftOrphans = new System.Windows.Forms.ToolStripMenuItem();
tsmiResultsShowRightSideOrphans = new System.Windows.Forms.ToolStripMenuItem();
tsbResultsPrevDifferenceByCol = new System.Windows.Forms.ToolStripButton();
tsbResultsNextDifferenceByCol = new System.Windows.Forms.ToolStripButton();
tsbResultsPrevDifferenceByRow = new System.Windows.Forms.ToolStripButton();
tsbResultsNextDifferenceByRow = new System.Windows.Forms.ToolStripButton();
tsbResultsShowHideColumns = new System.Windows.Forms.ToolStripButton();
tsbResultsShowHideColumnsKeyErrorOnly = new System.Windows.Forms.ToolStripButton();
tsbResultsFilterDifferences = new System.Windows.Forms.ToolStripButton();
tsbResultsCustomFilter = new System.Windows.Forms.ToolStripButton();
tsbResultsRemoveFilters = new System.Windows.Forms.ToolStripButton();
tsbResultsWhitespace = new System.Windows.Forms.ToolStripButton();
tsbResultsSetColumnWidthFull = new System.Windows.Forms.ToolStripButton();
tsbResultsSetColumnWidthData = new System.Windows.Forms.ToolStripButton();
tsbResultsSetColumnWidthStandard = new System.Windows.Forms.ToolStripButton();
tsbResultsSetColumnWidthTiny = new System.Windows.Forms.ToolStripButton();
tsbResultsShowDifferences = new System.Windows.Forms.ToolStripButton();
tsbResultsBottomLayout = new System.Windows.Forms.ToolStripButton();
tsbResultsSync = new System.Windows.Forms.ToolStripButton();
tsbResultsEdit = new System.Windows.Forms.ToolStripButton();
tsbResultsCompare = new System.Windows.Forms.ToolStripButton();
tsbResultsSaveAsText = new System.Windows.Forms.ToolStripButton();
tsbHide = new System.Windows.Forms.ToolStripButton();
tsbDetailPrint = new System.Windows.Forms.ToolStripButton();
tsbDetailSave = new System.Windows.Forms.ToolStripButton();
tsbAppNewFile = new System.Windows.Forms.ToolStripButton();
tsbAppOpenFile = new System.Windows.Forms.ToolStripButton();
tsbAppOpenFileRecent = new System.Windows.Forms.ToolStripButton();
tsbAppReload = new System.Windows.Forms.ToolStripButton();
tsbAppShowHideDetail = new System.Windows.Forms.ToolStripButton();
tsbAppSearchAppLog = new System.Windows.Forms.ToolStripButton();
tsmiFileNewDataCompare = new System.Windows.Forms.ToolStripMenuItem();
tsmiFileOpenDataCompare = new System.Windows.Forms.ToolStripMenuItem();
tsmiFileOpenRecentDataCompare = new System.Windows.Forms.ToolStripMenuItem();
tsmiFileReload = new System.Windows.Forms.ToolStripMenuItem();
tsmiEditNew = new System.Windows.Forms.ToolStripMenuItem();
tsmiEditEdit = new System.Windows.Forms.ToolStripMenuItem();
tsmiEditDelete = new System.Windows.Forms.ToolStripMenuItem();
tsmiCompareRun = new System.Windows.Forms.ToolStripMenuItem();
tsmiToolsSearchAppLog = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageSetRun = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageSetEdit = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageSetDelete = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageSetCompare = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageResultEdit = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageResultDelete = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageResultCompare = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageResultMarkAsPass = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageResultMarkAsProvisional = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageResultMarkAsFail = new System.Windows.Forms.ToolStripMenuItem();
tsmiManageResultMarkAsReview = new System.Windows.Forms.ToolStripMenuItem();
sbrApp.SuspendLayout();
mnuApp.SuspendLayout();
tbrApp.SuspendLayout();
pnlCompareDetail.SuspendLayout();
pnlCompareDetailLeftRight.SuspendLayout();
tbrResultDetail2.SuspendLayout();
pnlResultDetail.SuspendLayout();
cmsManageSet.SuspendLayout();
cmsManageResult.SuspendLayout();
pnlNavigator.SuspendLayout();
pnlNavigatorFilter.SuspendLayout();
tbrNavigator.SuspendLayout();
pnlDetail2.SuspendLayout();
tsDetail.SuspendLayout();
tabMain.SuspendLayout();
tpgMainSets.SuspendLayout();
tpgMainResults.SuspendLayout();
pnlDetail.SuspendLayout();
this.SuspendLayout();
// 
// sbrApp
// 
sbrApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsslStatus, tsslFileSize, tsslAppDataFolder });
sbrApp.Location = new System.Drawing.Point(0, 644);
sbrApp.Name = "sbrApp";
sbrApp.Size = new System.Drawing.Size(1190, 24);
sbrApp.TabIndex = 3;
sbrApp.Text = "statusStrip1";
// 
// tsslStatus
// 
tsslStatus.Name = "tsslStatus";
tsslStatus.Size = new System.Drawing.Size(1037, 19);
tsslStatus.Spring = true;
tsslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
// 
// tsslFileSize
// 
tsslFileSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
tsslFileSize.ForeColor = System.Drawing.SystemColors.GrayText;
tsslFileSize.Name = "tsslFileSize";
tsslFileSize.Size = new System.Drawing.Size(65, 19);
tsslFileSize.Text = "<file size>";
tsslFileSize.ToolTipText = "file size";
// 
// tsslAppDataFolder
// 
tsslAppDataFolder.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
tsslAppDataFolder.ForeColor = System.Drawing.SystemColors.GrayText;
tsslAppDataFolder.Name = "tsslAppDataFolder";
tsslAppDataFolder.Size = new System.Drawing.Size(73, 19);
tsslAppDataFolder.Text = "<app data>";
tsslAppDataFolder.ToolTipText = "application data folder";
// 
// tsmiFile
// 
tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiFileNewDataCompare, tsmiFileOpenDataCompare, tsmiFileOpenRecentDataCompare, toolStripMenuItem4, tsmiFileReload, toolStripMenuItem1, tsmiFileExit });
tsmiFile.Name = "tsmiFile";
tsmiFile.Size = new System.Drawing.Size(40, 20);
tsmiFile.Text = "&File";
// 
// toolStripMenuItem4
// 
toolStripMenuItem4.Name = "toolStripMenuItem4";
toolStripMenuItem4.Size = new System.Drawing.Size(247, 6);
// 
// toolStripMenuItem1
// 
toolStripMenuItem1.Name = "toolStripMenuItem1";
toolStripMenuItem1.Size = new System.Drawing.Size(247, 6);
// 
// tsmiFileExit
// 
tsmiFileExit.Name = "tsmiFileExit";
tsmiFileExit.ShortcutKeys = System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt;
tsmiFileExit.Size = new System.Drawing.Size(250, 22);
tsmiFileExit.Text = "E&xit";
tsmiFileExit.Click += new System.EventHandler(Handle_tsmiFileExit_Click);
// 
// mnuApp
// 
mnuApp.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
mnuApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiFile, tsmiEdit, tsmiCompare, tsmiView, tsmiTools, tsmiHelp });
mnuApp.Location = new System.Drawing.Point(0, 0);
mnuApp.Name = "mnuApp";
mnuApp.Size = new System.Drawing.Size(1190, 24);
mnuApp.TabIndex = 0;
mnuApp.Text = "mbrApp";
// 
// tsmiEdit
// 
tsmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiEditNew, tsmiEditEdit, tsmiEditDelete, toolStripMenuItem14, tsmiEditCopyComparison, tsmiEditPasteComparison, toolStripMenuItem15, tsmiEditCopyConnection, tsmiEditPasteConnection });
tsmiEdit.Name = "tsmiEdit";
tsmiEdit.Size = new System.Drawing.Size(43, 20);
tsmiEdit.Text = "&Edit";
tsmiEdit.DropDownOpening += new System.EventHandler(Handle_tsmiEdit_DropDownOpening);
// 
// toolStripMenuItem14
// 
toolStripMenuItem14.Name = "toolStripMenuItem14";
toolStripMenuItem14.Size = new System.Drawing.Size(269, 6);
// 
// tsmiEditCopyComparison
// 
tsmiEditCopyComparison.Name = "tsmiEditCopyComparison";
tsmiEditCopyComparison.Size = new System.Drawing.Size(272, 22);
tsmiEditCopyComparison.Text = "&Copy Comparison";
tsmiEditCopyComparison.Click += new System.EventHandler(Handle_tsmiEditCopy_Click);
// 
// tsmiEditPasteComparison
// 
tsmiEditPasteComparison.Name = "tsmiEditPasteComparison";
tsmiEditPasteComparison.Size = new System.Drawing.Size(272, 22);
tsmiEditPasteComparison.Text = "&Paste As New Comparison";
tsmiEditPasteComparison.Click += new System.EventHandler(Handle_tsmiEditPaste_Click);
// 
// toolStripMenuItem15
// 
toolStripMenuItem15.Name = "toolStripMenuItem15";
toolStripMenuItem15.Size = new System.Drawing.Size(269, 6);
// 
// tsmiEditCopyConnection
// 
tsmiEditCopyConnection.Name = "tsmiEditCopyConnection";
tsmiEditCopyConnection.Size = new System.Drawing.Size(272, 22);
tsmiEditCopyConnection.Text = "C&opy Connection";
tsmiEditCopyConnection.Click += new System.EventHandler(Handle_tsmiEditCopyConnection_Click);
// 
// tsmiEditPasteConnection
// 
tsmiEditPasteConnection.Name = "tsmiEditPasteConnection";
tsmiEditPasteConnection.Size = new System.Drawing.Size(272, 22);
tsmiEditPasteConnection.Text = "Pa&ste Connection";
tsmiEditPasteConnection.Click += new System.EventHandler(Handle_tsmiEditPasteConnection_Click);
// 
// tsmiCompare
// 
tsmiCompare.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiCompareRun });
tsmiCompare.Name = "tsmiCompare";
tsmiCompare.Size = new System.Drawing.Size(43, 20);
tsmiCompare.Text = "&Run";
tsmiCompare.DropDownOpening += new System.EventHandler(Handle_tsmiRun_DropDownOpening);
// 
// tsmiView
// 
tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiViewShowSets, tsmiViewShowResults, toolStripMenuItem13, tsmiViewShowDetail });
tsmiView.Name = "tsmiView";
tsmiView.Size = new System.Drawing.Size(49, 20);
tsmiView.Text = "View";
// 
// tsmiViewShowSets
// 
tsmiViewShowSets.Name = "tsmiViewShowSets";
tsmiViewShowSets.ShortcutKeys = System.Windows.Forms.Keys.F7;
tsmiViewShowSets.Size = new System.Drawing.Size(181, 22);
tsmiViewShowSets.Text = "Show Sets";
tsmiViewShowSets.Click += new System.EventHandler(Handle_tsmiViewShowSets_Click);
// 
// tsmiViewShowResults
// 
tsmiViewShowResults.Name = "tsmiViewShowResults";
tsmiViewShowResults.ShortcutKeys = System.Windows.Forms.Keys.F8;
tsmiViewShowResults.Size = new System.Drawing.Size(181, 22);
tsmiViewShowResults.Text = "Show Results";
tsmiViewShowResults.Click += new System.EventHandler(Handle_tsmiViewShowResults_Click);
// 
// toolStripMenuItem13
// 
toolStripMenuItem13.Name = "toolStripMenuItem13";
toolStripMenuItem13.Size = new System.Drawing.Size(178, 6);
// 
// tsmiViewShowDetail
// 
tsmiViewShowDetail.Name = "tsmiViewShowDetail";
tsmiViewShowDetail.ShortcutKeys = System.Windows.Forms.Keys.F9;
tsmiViewShowDetail.Size = new System.Drawing.Size(181, 22);
tsmiViewShowDetail.Text = "Hide Detail";
tsmiViewShowDetail.ToolTipText = "show/hide right-side detail panel";
tsmiViewShowDetail.Click += new System.EventHandler(Handle_tsmiViewShowDetail_Click);
// 
// tsmiTools
// 
tsmiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiToolsSearchAppLog, toolStripMenuItem12, tsmiToolsDeleteAllResults, tsmiToolsDeleteOldResults, toolStripMenuItem16, tsmiToolsClearAllResultFlags, toolStripMenuItem11, tsmiToolsCompact, toolStripMenuItem6, tsmiToolsOptions });
tsmiTools.Name = "tsmiTools";
tsmiTools.Size = new System.Drawing.Size(51, 20);
tsmiTools.Text = "&Tools";
tsmiTools.DropDownOpening += new System.EventHandler(Handle_tsmiTools_DropDownOpening);
// 
// toolStripMenuItem12
// 
toolStripMenuItem12.Name = "toolStripMenuItem12";
toolStripMenuItem12.Size = new System.Drawing.Size(229, 6);
// 
// tsmiToolsDeleteAllResults
// 
tsmiToolsDeleteAllResults.Name = "tsmiToolsDeleteAllResults";
tsmiToolsDeleteAllResults.Size = new System.Drawing.Size(232, 22);
tsmiToolsDeleteAllResults.Text = "Delete *ALL* Results";
tsmiToolsDeleteAllResults.Click += new System.EventHandler(Handle_tsmiToolsDeleteAllResults_Click);
// 
// tsmiToolsDeleteOldResults
// 
tsmiToolsDeleteOldResults.Name = "tsmiToolsDeleteOldResults";
tsmiToolsDeleteOldResults.Size = new System.Drawing.Size(232, 22);
tsmiToolsDeleteOldResults.Text = "Delete *OLD* Results";
tsmiToolsDeleteOldResults.Click += new System.EventHandler(Handle_tsmiToolsDeleteOldResults_Click);
// 
// toolStripMenuItem16
// 
toolStripMenuItem16.Name = "toolStripMenuItem16";
toolStripMenuItem16.Size = new System.Drawing.Size(229, 6);
// 
// tsmiToolsClearAllResultFlags
// 
tsmiToolsClearAllResultFlags.Name = "tsmiToolsClearAllResultFlags";
tsmiToolsClearAllResultFlags.Size = new System.Drawing.Size(232, 22);
tsmiToolsClearAllResultFlags.Text = "Clear *ALL* Result Flags";
tsmiToolsClearAllResultFlags.Click += new System.EventHandler(Handle_tsmiToolsClearAllResultFlags_Click);
// 
// toolStripMenuItem11
// 
toolStripMenuItem11.Name = "toolStripMenuItem11";
toolStripMenuItem11.Size = new System.Drawing.Size(229, 6);
// 
// tsmiToolsCompact
// 
tsmiToolsCompact.Name = "tsmiToolsCompact";
tsmiToolsCompact.Size = new System.Drawing.Size(232, 22);
tsmiToolsCompact.Text = "Compact File ...";
tsmiToolsCompact.Click += new System.EventHandler(Handle_tsmiToolsCompact_Click);
// 
// toolStripMenuItem6
// 
toolStripMenuItem6.Name = "toolStripMenuItem6";
toolStripMenuItem6.Size = new System.Drawing.Size(229, 6);
// 
// tsmiToolsOptions
// 
tsmiToolsOptions.Name = "tsmiToolsOptions";
tsmiToolsOptions.Size = new System.Drawing.Size(232, 22);
tsmiToolsOptions.Text = "Options ...";
tsmiToolsOptions.Click += new System.EventHandler(Handle_tsmiToolsOptions_Click);
// 
// tsmiHelp
// 
tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiHelpHelp, toolStripMenuItem2, tsmiHelpAbout });
tsmiHelp.Name = "tsmiHelp";
tsmiHelp.Size = new System.Drawing.Size(47, 20);
tsmiHelp.Text = "&Help";
// 
// tsmiHelpHelp
// 
tsmiHelpHelp.Enabled = false;
tsmiHelpHelp.Name = "tsmiHelpHelp";
tsmiHelpHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
tsmiHelpHelp.Size = new System.Drawing.Size(188, 22);
tsmiHelpHelp.Text = "&Help";
tsmiHelpHelp.Click += new System.EventHandler(Handle_tsmiHelpHelp_Click);
// 
// toolStripMenuItem2
// 
toolStripMenuItem2.Name = "toolStripMenuItem2";
toolStripMenuItem2.Size = new System.Drawing.Size(185, 6);
// 
// tsmiHelpAbout
// 
tsmiHelpAbout.Name = "tsmiHelpAbout";
tsmiHelpAbout.Size = new System.Drawing.Size(188, 22);
tsmiHelpAbout.Text = "&About dbCompare";
tsmiHelpAbout.Click += new System.EventHandler(Handle_tsmiHelpAbout_Click);
// 
// tbrApp
// 
tbrApp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
tbrApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbAppNewFile, tsbAppOpenFile, tsbAppOpenFileRecent, toolStripSeparator2, tsbAppReload, toolStripSeparator13, tsbAppShowHideDetail, toolStripSeparator15, tsslSetName, tsbAppSearchAppLog });
tbrApp.Location = new System.Drawing.Point(0, 24);
tbrApp.Name = "tbrApp";
tbrApp.Size = new System.Drawing.Size(1190, 25);
tbrApp.TabIndex = 1;
// 
// toolStripSeparator2
// 
toolStripSeparator2.Name = "toolStripSeparator2";
toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator13
// 
toolStripSeparator13.Name = "toolStripSeparator13";
toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator15
// 
toolStripSeparator15.Name = "toolStripSeparator15";
toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
// 
// tsslSetName
// 
tsslSetName.ForeColor = System.Drawing.Color.Maroon;
tsslSetName.Name = "tsslSetName";
tsslSetName.Size = new System.Drawing.Size(88, 22);
tsslSetName.Text = "<tsslSetName>";
// 
// pnlCompareDetail
// 
pnlCompareDetail.Controls.Add(pnlCompareDetailLeftRight);
pnlCompareDetail.Controls.Add(splCompareDetailBottom);
pnlCompareDetail.Controls.Add(pnlCompareDetailBottom);
pnlCompareDetail.Dock = System.Windows.Forms.DockStyle.Fill;
pnlCompareDetail.Location = new System.Drawing.Point(3, 28);
pnlCompareDetail.Name = "pnlCompareDetail";
pnlCompareDetail.Size = new System.Drawing.Size(744, 532);
pnlCompareDetail.TabIndex = 1;
// 
// pnlCompareDetailLeftRight
// 
pnlCompareDetailLeftRight.Controls.Add(pnlCompareDetailRight);
pnlCompareDetailLeftRight.Controls.Add(splCompareDetailMiddle);
pnlCompareDetailLeftRight.Controls.Add(pnlCompareDetailMiddle);
pnlCompareDetailLeftRight.Controls.Add(splCompareDetailLeft);
pnlCompareDetailLeftRight.Controls.Add(pnlCompareDetailLeft);
pnlCompareDetailLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
pnlCompareDetailLeftRight.Location = new System.Drawing.Point(0, 0);
pnlCompareDetailLeftRight.Name = "pnlCompareDetailLeftRight";
pnlCompareDetailLeftRight.Size = new System.Drawing.Size(744, 399);
pnlCompareDetailLeftRight.TabIndex = 11;
pnlCompareDetailLeftRight.Resize += new System.EventHandler(Handle_pnlCompareDetailLeftRight_Resize);
// 
// pnlCompareDetailRight
// 
pnlCompareDetailRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
pnlCompareDetailRight.Dock = System.Windows.Forms.DockStyle.Fill;
pnlCompareDetailRight.Location = new System.Drawing.Point(351, 0);
pnlCompareDetailRight.Name = "pnlCompareDetailRight";
pnlCompareDetailRight.Size = new System.Drawing.Size(393, 399);
pnlCompareDetailRight.TabIndex = 3;
// 
// splCompareDetailMiddle
// 
splCompareDetailMiddle.Location = new System.Drawing.Point(345, 0);
splCompareDetailMiddle.Name = "splCompareDetailMiddle";
splCompareDetailMiddle.Size = new System.Drawing.Size(6, 399);
splCompareDetailMiddle.TabIndex = 8;
splCompareDetailMiddle.TabStop = false;
splCompareDetailMiddle.Visible = false;
// 
// pnlCompareDetailMiddle
// 
pnlCompareDetailMiddle.Dock = System.Windows.Forms.DockStyle.Left;
pnlCompareDetailMiddle.Location = new System.Drawing.Point(274, 0);
pnlCompareDetailMiddle.Name = "pnlCompareDetailMiddle";
pnlCompareDetailMiddle.Size = new System.Drawing.Size(71, 399);
pnlCompareDetailMiddle.TabIndex = 7;
pnlCompareDetailMiddle.Visible = false;
// 
// splCompareDetailLeft
// 
splCompareDetailLeft.Location = new System.Drawing.Point(268, 0);
splCompareDetailLeft.Name = "splCompareDetailLeft";
splCompareDetailLeft.Size = new System.Drawing.Size(6, 399);
splCompareDetailLeft.TabIndex = 6;
splCompareDetailLeft.TabStop = false;
// 
// pnlCompareDetailLeft
// 
pnlCompareDetailLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
pnlCompareDetailLeft.Dock = System.Windows.Forms.DockStyle.Left;
pnlCompareDetailLeft.Location = new System.Drawing.Point(0, 0);
pnlCompareDetailLeft.Name = "pnlCompareDetailLeft";
pnlCompareDetailLeft.Size = new System.Drawing.Size(268, 399);
pnlCompareDetailLeft.TabIndex = 1;
// 
// splCompareDetailBottom
// 
splCompareDetailBottom.BackColor = System.Drawing.SystemColors.Control;
splCompareDetailBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
splCompareDetailBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
splCompareDetailBottom.Location = new System.Drawing.Point(0, 399);
splCompareDetailBottom.Name = "splCompareDetailBottom";
splCompareDetailBottom.Size = new System.Drawing.Size(744, 6);
splCompareDetailBottom.TabIndex = 4;
splCompareDetailBottom.TabStop = false;
// 
// pnlCompareDetailBottom
// 
pnlCompareDetailBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
pnlCompareDetailBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
pnlCompareDetailBottom.Location = new System.Drawing.Point(0, 405);
pnlCompareDetailBottom.Name = "pnlCompareDetailBottom";
pnlCompareDetailBottom.Size = new System.Drawing.Size(744, 127);
pnlCompareDetailBottom.TabIndex = 0;
// 
// tbrResultDetail2
// 
tbrResultDetail2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
tbrResultDetail2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbResultsShowSelection, tscboResultsMaxRows, toolStripSeparator3, tsbResultsPrevDifferenceByCol, tsbResultsNextDifferenceByCol, tsbResultsPrevDifferenceByRow, tsbResultsNextDifferenceByRow, toolStripSeparator10, tsbResultsShowHideColumns, tsbResultsShowHideColumnsKeyErrorOnly, toolStripSeparator7, tsbResultsFilterDifferences, tsbResultsCustomFilter, tsbResultsRemoveFilters, toolStripSeparator8, tsbResultsWhitespace, toolStripSeparator14, tsbResultsSetColumnWidthFull, tsbResultsSetColumnWidthData, tsbResultsSetColumnWidthStandard, tsbResultsSetColumnWidthTiny, toolStripSeparator1, tsbResultsShowDifferences, tsbResultsBottomLayout, tsbResultsSync, toolStripSeparator9, tsbResultsEdit, tsbResultsCompare, tsbResultsSaveAsText, toolStripSeparator11, tsslResultsRowCount });
tbrResultDetail2.Location = new System.Drawing.Point(3, 3);
tbrResultDetail2.Name = "tbrResultDetail2";
tbrResultDetail2.Size = new System.Drawing.Size(744, 25);
tbrResultDetail2.TabIndex = 10;
tbrResultDetail2.Text = "toolStrip1";
// 
// tscboResultsMaxRows
// 
tscboResultsMaxRows.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
tscboResultsMaxRows.Items.AddRange(new object[] { "  2,500", "  5,000", "10,000", "25,000", "50,000", "All" });
tscboResultsMaxRows.Name = "tscboResultsMaxRows";
tscboResultsMaxRows.Size = new System.Drawing.Size(75, 25);
tscboResultsMaxRows.ToolTipText = "maximium number of rows to display";
tscboResultsMaxRows.SelectedIndexChanged += new System.EventHandler(Handle_tscboResultsMaxRows_SelectedIndexChanged);
// 
// toolStripSeparator3
// 
toolStripSeparator3.Name = "toolStripSeparator3";
toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator10
// 
toolStripSeparator10.Name = "toolStripSeparator10";
toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator7
// 
toolStripSeparator7.Name = "toolStripSeparator7";
toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator8
// 
toolStripSeparator8.Name = "toolStripSeparator8";
toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator14
// 
toolStripSeparator14.Name = "toolStripSeparator14";
toolStripSeparator14.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator1
// 
toolStripSeparator1.Name = "toolStripSeparator1";
toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator9
// 
toolStripSeparator9.Name = "toolStripSeparator9";
toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator11
// 
toolStripSeparator11.Name = "toolStripSeparator11";
toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
// 
// tsslResultsRowCount
// 
tsslResultsRowCount.ForeColor = System.Drawing.SystemColors.GrayText;
tsslResultsRowCount.Name = "tsslResultsRowCount";
tsslResultsRowCount.Size = new System.Drawing.Size(48, 20);
tsslResultsRowCount.Text = "<rows>";
tsslResultsRowCount.ToolTipText = "actual number of rows displayed";
// 
// imgApp
// 
imgApp.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgApp.ImageStream")));
imgApp.TransparentColor = System.Drawing.Color.Transparent;
imgApp.Images.SetKeyName(0, "Nothing.ico");
imgApp.Images.SetKeyName(1, "Set_NotRun.ico");
imgApp.Images.SetKeyName(2, "Set_Match.ico");
imgApp.Images.SetKeyName(3, "Set_Diff.ico");
imgApp.Images.SetKeyName(4, "Set_Orphan.ico");
imgApp.Images.SetKeyName(5, "Set_DiffOrphan.ico");
imgApp.Images.SetKeyName(6, "Set_CancelError.ico");
imgApp.Images.SetKeyName(7, "Locked.ico");
imgApp.Images.SetKeyName(8, "Unlocked.ico");
imgApp.Images.SetKeyName(9, "Column_Key.ico");
imgApp.Images.SetKeyName(10, "Column_Match.ico");
imgApp.Images.SetKeyName(11, "Column_Difference.ico");
imgApp.Images.SetKeyName(12, "Column_Ignored.ico");
// 
// imgSets
// 
imgSets.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSets.ImageStream")));
imgSets.TransparentColor = System.Drawing.Color.Transparent;
imgSets.Images.SetKeyName(0, "Set_NotRun.ico");
imgSets.Images.SetKeyName(1, "Set_Match.ico");
imgSets.Images.SetKeyName(2, "Set_Diff.ico");
imgSets.Images.SetKeyName(3, "Set_Orphan.ico");
imgSets.Images.SetKeyName(4, "Set_DiffOrphan.ico");
imgSets.Images.SetKeyName(5, "Set_CancelError.ico");
imgSets.Images.SetKeyName(6, "Set_Match_Pass.ico");
imgSets.Images.SetKeyName(7, "Set_Diff_Pass.ico");
imgSets.Images.SetKeyName(8, "Set_Orphan_Pass.ico");
imgSets.Images.SetKeyName(9, "Set_DiffOrphan_Pass.ico");
imgSets.Images.SetKeyName(10, "Set_CancelError_Pass.ico");
imgSets.Images.SetKeyName(11, "Set_Match_Fail.ico");
imgSets.Images.SetKeyName(12, "Set_Diff_Fail.ico");
imgSets.Images.SetKeyName(13, "Set_Orphan_Fail.ico");
imgSets.Images.SetKeyName(14, "Set_DiffOrphan_Fail.ico");
imgSets.Images.SetKeyName(15, "Set_CancelError_Fail.ico");
imgSets.Images.SetKeyName(16, "Set_Match_Accept.ico");
imgSets.Images.SetKeyName(17, "Set_Diff_Accept.ico");
imgSets.Images.SetKeyName(18, "Set_Orphan_Accept.ico");
imgSets.Images.SetKeyName(19, "Set_DiffOrphan_Accept.ico");
imgSets.Images.SetKeyName(20, "Set_CancelError_Accept.ico");
imgSets.Images.SetKeyName(21, "Set_Match_Review.ico");
imgSets.Images.SetKeyName(22, "Set_Diff_Review.ico");
imgSets.Images.SetKeyName(23, "Set_Orphan_Review.ico");
imgSets.Images.SetKeyName(24, "Set_DiffOrphan_Review.ico");
imgSets.Images.SetKeyName(25, "Set_CancelError_Review.ico");
imgSets.Images.SetKeyName(26, "Folder.ico");
// 
// pnlResultDetail
// 
pnlResultDetail.BackColor = System.Drawing.SystemColors.Control;
pnlResultDetail.Controls.Add(pnlCompareDetail);
pnlResultDetail.Controls.Add(tbrResultDetail2);
pnlResultDetail.Dock = System.Windows.Forms.DockStyle.Fill;
pnlResultDetail.Location = new System.Drawing.Point(3, 3);
pnlResultDetail.Name = "pnlResultDetail";
pnlResultDetail.Padding = new System.Windows.Forms.Padding(3);
pnlResultDetail.Size = new System.Drawing.Size(750, 563);
pnlResultDetail.TabIndex = 14;
// 
// cmsManageSet
// 
cmsManageSet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiManageSetRun, toolStripMenuItem3, tsmiManageSetEdit, tsmiManageSetClear, tsmiManageSetDelete, tsmiManageSetDeleteResults, tsmiManageSetDeleteResultsOld, tsmiManageSetCompare, toolStripMenuItem8, tsmiManageSetApplyGrouping, toolStripMenuItem10, tsmiManageSetCopy, tsmiManageSetPaste, toolStripMenuItem7, tsmiManageSetConnectionCopy, tsmiManageSetConnectionPaste });
cmsManageSet.Name = "cmsManageSet";
cmsManageSet.Size = new System.Drawing.Size(224, 292);
cmsManageSet.Opening += new System.ComponentModel.CancelEventHandler(Handle_cmsManageSet_Opening);
// 
// toolStripMenuItem3
// 
toolStripMenuItem3.Name = "toolStripMenuItem3";
toolStripMenuItem3.Size = new System.Drawing.Size(220, 6);
// 
// tsmiManageSetClear
// 
tsmiManageSetClear.Name = "tsmiManageSetClear";
tsmiManageSetClear.Size = new System.Drawing.Size(223, 22);
tsmiManageSetClear.Text = "Clear Results ...";
tsmiManageSetClear.ToolTipText = "Clear result data for all selected sets and results";
tsmiManageSetClear.Click += new System.EventHandler(Handle_tsmiEditClear_Click);
// 
// tsmiManageSetDeleteResults
// 
tsmiManageSetDeleteResults.Name = "tsmiManageSetDeleteResults";
tsmiManageSetDeleteResults.Size = new System.Drawing.Size(223, 22);
tsmiManageSetDeleteResults.Text = "Delete *ALL* Results Only ...";
tsmiManageSetDeleteResults.ToolTipText = "Delete all results for selected sets";
tsmiManageSetDeleteResults.Click += new System.EventHandler(Handle_tsmiManageSetDeleteResults_Click);
// 
// tsmiManageSetDeleteResultsOld
// 
tsmiManageSetDeleteResultsOld.Name = "tsmiManageSetDeleteResultsOld";
tsmiManageSetDeleteResultsOld.Size = new System.Drawing.Size(223, 22);
tsmiManageSetDeleteResultsOld.Text = "Delete *OLD* Results Only ...";
tsmiManageSetDeleteResultsOld.ToolTipText = "Delete all but most current result for selected sets";
tsmiManageSetDeleteResultsOld.Click += new System.EventHandler(Handle_tsmiManageSetDeleteResultsOld_Click);
// 
// toolStripMenuItem8
// 
toolStripMenuItem8.Name = "toolStripMenuItem8";
toolStripMenuItem8.Size = new System.Drawing.Size(220, 6);
// 
// tsmiManageSetApplyGrouping
// 
tsmiManageSetApplyGrouping.Name = "tsmiManageSetApplyGrouping";
tsmiManageSetApplyGrouping.Size = new System.Drawing.Size(223, 22);
tsmiManageSetApplyGrouping.Text = "Apply Grouping ...";
tsmiManageSetApplyGrouping.Click += new System.EventHandler(Handle_tsmiManageSetApplyGrouping_Click);
// 
// toolStripMenuItem10
// 
toolStripMenuItem10.Name = "toolStripMenuItem10";
toolStripMenuItem10.Size = new System.Drawing.Size(220, 6);
// 
// tsmiManageSetCopy
// 
tsmiManageSetCopy.Name = "tsmiManageSetCopy";
tsmiManageSetCopy.Size = new System.Drawing.Size(223, 22);
tsmiManageSetCopy.Text = "Copy Comparison";
tsmiManageSetCopy.Click += new System.EventHandler(Handle_tsmiEditCopy_Click);
// 
// tsmiManageSetPaste
// 
tsmiManageSetPaste.Name = "tsmiManageSetPaste";
tsmiManageSetPaste.Size = new System.Drawing.Size(223, 22);
tsmiManageSetPaste.Text = "Paste As New Comparison";
tsmiManageSetPaste.Click += new System.EventHandler(Handle_tsmiEditPaste_Click);
// 
// toolStripMenuItem7
// 
toolStripMenuItem7.Name = "toolStripMenuItem7";
toolStripMenuItem7.Size = new System.Drawing.Size(220, 6);
// 
// tsmiManageSetConnectionCopy
// 
tsmiManageSetConnectionCopy.Name = "tsmiManageSetConnectionCopy";
tsmiManageSetConnectionCopy.Size = new System.Drawing.Size(223, 22);
tsmiManageSetConnectionCopy.Text = "Copy Connection";
tsmiManageSetConnectionCopy.Click += new System.EventHandler(Handle_tsmiEditCopyConnection_Click);
// 
// tsmiManageSetConnectionPaste
// 
tsmiManageSetConnectionPaste.Name = "tsmiManageSetConnectionPaste";
tsmiManageSetConnectionPaste.Size = new System.Drawing.Size(223, 22);
tsmiManageSetConnectionPaste.Text = "Paste Connection";
tsmiManageSetConnectionPaste.Click += new System.EventHandler(Handle_tsmiEditPasteConnection_Click);
// 
// cmsManageResult
// 
cmsManageResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiManageResultEdit, tsmiManageResultClear, tsmiManageResultDelete, tsmiManageResultCompare, toolStripMenuItem9, tsmiManageResultCopy, tsmiManageResultPaste, toolStripMenuItem5, tsmiManageResultConnectionCopy, tsmiManageResultConnectionDivider, tsmiManageResultMarkAsPass, tsmiManageResultMarkAsProvisional, tsmiManageResultMarkAsFail, tsmiManageResultMarkAsReview, tsmiManageResultMarkAsNone });
cmsManageResult.Name = "cmsManageSet";
cmsManageResult.Size = new System.Drawing.Size(214, 286);
cmsManageResult.Opening += new System.ComponentModel.CancelEventHandler(Handle_cmsManageResult_Opening);
// 
// tsmiManageResultClear
// 
tsmiManageResultClear.Name = "tsmiManageResultClear";
tsmiManageResultClear.Size = new System.Drawing.Size(213, 22);
tsmiManageResultClear.Text = "Clear Results ...";
tsmiManageResultClear.Click += new System.EventHandler(Handle_tsmiEditClear_Click);
// 
// toolStripMenuItem9
// 
toolStripMenuItem9.Name = "toolStripMenuItem9";
toolStripMenuItem9.Size = new System.Drawing.Size(210, 6);
// 
// tsmiManageResultCopy
// 
tsmiManageResultCopy.Name = "tsmiManageResultCopy";
tsmiManageResultCopy.Size = new System.Drawing.Size(213, 22);
tsmiManageResultCopy.Text = "Copy Comparison";
tsmiManageResultCopy.Click += new System.EventHandler(Handle_tsmiEditCopy_Click);
// 
// tsmiManageResultPaste
// 
tsmiManageResultPaste.Name = "tsmiManageResultPaste";
tsmiManageResultPaste.Size = new System.Drawing.Size(213, 22);
tsmiManageResultPaste.Text = "Paste As New Comparison";
tsmiManageResultPaste.Click += new System.EventHandler(Handle_tsmiEditPaste_Click);
// 
// toolStripMenuItem5
// 
toolStripMenuItem5.Name = "toolStripMenuItem5";
toolStripMenuItem5.Size = new System.Drawing.Size(210, 6);
// 
// tsmiManageResultConnectionCopy
// 
tsmiManageResultConnectionCopy.Name = "tsmiManageResultConnectionCopy";
tsmiManageResultConnectionCopy.Size = new System.Drawing.Size(213, 22);
tsmiManageResultConnectionCopy.Text = "Copy Connection";
tsmiManageResultConnectionCopy.Click += new System.EventHandler(Handle_tsmiEditCopyConnection_Click);
// 
// tsmiManageResultConnectionDivider
// 
tsmiManageResultConnectionDivider.Name = "tsmiManageResultConnectionDivider";
tsmiManageResultConnectionDivider.Size = new System.Drawing.Size(210, 6);
// 
// tsmiManageResultMarkAsNone
// 
tsmiManageResultMarkAsNone.Name = "tsmiManageResultMarkAsNone";
tsmiManageResultMarkAsNone.Size = new System.Drawing.Size(213, 22);
tsmiManageResultMarkAsNone.Text = "Clear Flag";
tsmiManageResultMarkAsNone.Click += new System.EventHandler(tsmiManageResultMarkAsNone_Click);
// 
// pnlNavigator
// 
pnlNavigator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
pnlNavigator.Controls.Add(pnlNavigatorFilter);
pnlNavigator.Controls.Add(tbrNavigator);
pnlNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
pnlNavigator.Location = new System.Drawing.Point(3, 3);
pnlNavigator.Name = "pnlNavigator";
pnlNavigator.Size = new System.Drawing.Size(750, 562);
pnlNavigator.TabIndex = 9;
// 
// pnlNavigatorFilter
// 
pnlNavigatorFilter.BackColor = System.Drawing.SystemColors.Control;
pnlNavigatorFilter.Controls.Add(lblNavigatorFilter);
pnlNavigatorFilter.Dock = System.Windows.Forms.DockStyle.Top;
pnlNavigatorFilter.Location = new System.Drawing.Point(0, 25);
pnlNavigatorFilter.Name = "pnlNavigatorFilter";
pnlNavigatorFilter.Size = new System.Drawing.Size(746, 27);
pnlNavigatorFilter.TabIndex = 11;
pnlNavigatorFilter.Visible = false;
// 
// lblNavigatorFilter
// 
lblNavigatorFilter.AutoSize = true;
lblNavigatorFilter.Location = new System.Drawing.Point(10, 5);
lblNavigatorFilter.Name = "lblNavigatorFilter";
lblNavigatorFilter.Size = new System.Drawing.Size(131, 14);
lblNavigatorFilter.TabIndex = 0;
lblNavigatorFilter.Text = "<lblNavigatorFilter>";
// 
// tbrNavigator
// 
tbrNavigator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
tbrNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbNavFilter, tsbNavUnfilter, toolStripSeparator12, tsbNavNewSet, tsbNavEditSet, tsbNavDeleteSet, toolStripSeparator5, tsbNavRun, toolStripSeparator6, tsbNavExpandAll, tsbNavCollapseAll, toolStripSeparator4 });
tbrNavigator.Location = new System.Drawing.Point(0, 0);
tbrNavigator.Name = "tbrNavigator";
tbrNavigator.Size = new System.Drawing.Size(746, 25);
tbrNavigator.TabIndex = 10;
tbrNavigator.Text = "toolStrip1";
// 
// toolStripSeparator12
// 
toolStripSeparator12.Name = "toolStripSeparator12";
toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator5
// 
toolStripSeparator5.Name = "toolStripSeparator5";
toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator6
// 
toolStripSeparator6.Name = "toolStripSeparator6";
toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
// 
// toolStripSeparator4
// 
toolStripSeparator4.Name = "toolStripSeparator4";
toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
// 
// pnlDetail2
// 
pnlDetail2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
pnlDetail2.Controls.Add(webDetail);
pnlDetail2.Controls.Add(tsDetail);
pnlDetail2.Dock = System.Windows.Forms.DockStyle.Fill;
pnlDetail2.Location = new System.Drawing.Point(0, 21);
pnlDetail2.Name = "pnlDetail2";
pnlDetail2.Size = new System.Drawing.Size(420, 574);
pnlDetail2.TabIndex = 15;
// 
// webDetail
// 
webDetail.AllowNavigation = false;
webDetail.AllowWebBrowserDrop = false;
webDetail.Dock = System.Windows.Forms.DockStyle.Fill;
webDetail.IsWebBrowserContextMenuEnabled = false;
webDetail.Location = new System.Drawing.Point(0, 25);
webDetail.MinimumSize = new System.Drawing.Size(20, 20);
webDetail.Name = "webDetail";
webDetail.Size = new System.Drawing.Size(416, 545);
webDetail.TabIndex = 3;
webDetail.TabStop = false;
// 
// tsDetail
// 
tsDetail.BackColor = System.Drawing.SystemColors.Control;
tsDetail.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
tsDetail.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbHide, toolStripSeparator16, tsbDetailPrint, tsbDetailSave });
tsDetail.Location = new System.Drawing.Point(0, 0);
tsDetail.Name = "tsDetail";
tsDetail.Size = new System.Drawing.Size(416, 25);
tsDetail.TabIndex = 2;
tsDetail.Text = "toolStrip1";
// 
// splDetail
// 
splDetail.Dock = System.Windows.Forms.DockStyle.Right;
splDetail.Location = new System.Drawing.Point(764, 49);
splDetail.Name = "splDetail";
splDetail.Size = new System.Drawing.Size(6, 595);
splDetail.TabIndex = 16;
splDetail.TabStop = false;
// 
// tabMain
// 
tabMain.Controls.Add(tpgMainSets);
tabMain.Controls.Add(tpgMainResults);
tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
tabMain.Location = new System.Drawing.Point(0, 49);
tabMain.Name = "tabMain";
tabMain.SelectedIndex = 0;
tabMain.Size = new System.Drawing.Size(764, 595);
tabMain.TabIndex = 17;
tabMain.SelectedIndexChanged += new System.EventHandler(tabMain_SelectedIndexChanged);
// 
// tpgMainSets
// 
tpgMainSets.Controls.Add(pnlNavigator);
tpgMainSets.Location = new System.Drawing.Point(4, 23);
tpgMainSets.Name = "tpgMainSets";
tpgMainSets.Padding = new System.Windows.Forms.Padding(3);
tpgMainSets.Size = new System.Drawing.Size(756, 568);
tpgMainSets.TabIndex = 0;
tpgMainSets.Text = "sets";
tpgMainSets.UseVisualStyleBackColor = true;
// 
// tpgMainResults
// 
tpgMainResults.Controls.Add(pnlResultDetail);
tpgMainResults.Location = new System.Drawing.Point(4, 23);
tpgMainResults.Name = "tpgMainResults";
tpgMainResults.Padding = new System.Windows.Forms.Padding(3);
tpgMainResults.Size = new System.Drawing.Size(756, 568);
tpgMainResults.TabIndex = 1;
tpgMainResults.Text = "results";
tpgMainResults.UseVisualStyleBackColor = true;
// 
// pnlDetail
// 
pnlDetail.Controls.Add(pnlDetail2);
pnlDetail.Controls.Add(pnlDetailFiller);
pnlDetail.Dock = System.Windows.Forms.DockStyle.Right;
pnlDetail.Location = new System.Drawing.Point(770, 49);
pnlDetail.Name = "pnlDetail";
pnlDetail.Size = new System.Drawing.Size(420, 595);
pnlDetail.TabIndex = 18;
// 
// pnlDetailFiller
// 
pnlDetailFiller.Dock = System.Windows.Forms.DockStyle.Top;
pnlDetailFiller.Location = new System.Drawing.Point(0, 0);
pnlDetailFiller.Name = "pnlDetailFiller";
pnlDetailFiller.Size = new System.Drawing.Size(420, 21);
pnlDetailFiller.TabIndex = 0;
// 
// toolStripSeparator16
// 
toolStripSeparator16.Name = "toolStripSeparator16";
toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
// 
// tsbNavFilter
// 
tsbNavFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbNavFilter.Image = Properties.Resources.cmdFilter;
tsbNavFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbNavFilter.Name = "tsbNavFilter";
tsbNavFilter.Size = new System.Drawing.Size(23, 22);
tsbNavFilter.Text = "apply set filter";
tsbNavFilter.Click += new System.EventHandler(Handle_tsbNavFilter_Click);
// 
// tsbNavUnfilter
// 
tsbNavUnfilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbNavUnfilter.Image = Properties.Resources.cmdFilterRemove;
tsbNavUnfilter.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbNavUnfilter.Name = "tsbNavUnfilter";
tsbNavUnfilter.Size = new System.Drawing.Size(23, 22);
tsbNavUnfilter.Text = "remove set filter";
tsbNavUnfilter.Click += new System.EventHandler(Handle_tsbNavUnfilter_Click);
// 
// tsbNavNewSet
// 
tsbNavNewSet.Image = Properties.Resources.NewSet3;
tsbNavNewSet.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbNavNewSet.Name = "tsbNavNewSet";
tsbNavNewSet.Size = new System.Drawing.Size(122, 22);
tsbNavNewSet.Text = "add new compare";
tsbNavNewSet.ToolTipText = "new comparison";
tsbNavNewSet.Click += new System.EventHandler(Handle_tsmiEditNew_Click);
// 
// tsbNavEditSet
// 
tsbNavEditSet.Image = Properties.Resources.Edit;
tsbNavEditSet.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbNavEditSet.Name = "tsbNavEditSet";
tsbNavEditSet.Size = new System.Drawing.Size(47, 22);
tsbNavEditSet.Text = "edit";
tsbNavEditSet.ToolTipText = "edit selected item";
tsbNavEditSet.Click += new System.EventHandler(Handle_tsmiEditEdit_Click);
// 
// tsbNavDeleteSet
// 
tsbNavDeleteSet.Image = Properties.Resources.Delete;
tsbNavDeleteSet.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbNavDeleteSet.Name = "tsbNavDeleteSet";
tsbNavDeleteSet.Size = new System.Drawing.Size(59, 22);
tsbNavDeleteSet.Text = "delete";
tsbNavDeleteSet.ToolTipText = "delete selected items";
tsbNavDeleteSet.Click += new System.EventHandler(Handle_tsmiEditDelete_Click);
// 
// tsbNavRun
// 
tsbNavRun.Image = ((System.Drawing.Image)(resources.GetObject("tsbNavRun.Image")));
tsbNavRun.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbNavRun.Name = "tsbNavRun";
tsbNavRun.Size = new System.Drawing.Size(45, 22);
tsbNavRun.Text = "run";
tsbNavRun.ToolTipText = "run comparison(s)";
tsbNavRun.Click += new System.EventHandler(Handle_tsmiRunRun_Click);
// 
// tsbNavExpandAll
// 
tsbNavExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
tsbNavExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbNavExpandAll.Image")));
tsbNavExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbNavExpandAll.Name = "tsbNavExpandAll";
tsbNavExpandAll.Size = new System.Drawing.Size(27, 22);
tsbNavExpandAll.Text = "++";
tsbNavExpandAll.ToolTipText = "expand all sets";
tsbNavExpandAll.Click += new System.EventHandler(Handle_tsbNavigatorExpandAll_Click);
// 
// tsbNavCollapseAll
// 
tsbNavCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
tsbNavCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbNavCollapseAll.Image")));
tsbNavCollapseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbNavCollapseAll.Name = "tsbNavCollapseAll";
tsbNavCollapseAll.Size = new System.Drawing.Size(23, 22);
tsbNavCollapseAll.Text = "--";
tsbNavCollapseAll.ToolTipText = "collapse all sets";
tsbNavCollapseAll.Click += new System.EventHandler(Handle_tsbNavigatorCollapseAll_Click);
// 
// tsbResultsShowSelection
// 
tsbResultsShowSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsShowSelection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiResultsShowAll, tsmiResultsShowMatches, tsmiResultsShowApproxMatches, tsmiResultsShowDifferences, tsmiResultsShowDifferencesAndOrphans, tsmiResultsShowOrphans, tsmiResultsShowLeftOrphans, tsmiResultsShowRightSideOrphans });
tsbResultsShowSelection.Image = ((System.Drawing.Image)(resources.GetObject("tsbResultsShowSelection.Image")));
tsbResultsShowSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsShowSelection.Name = "tsbResultsShowSelection";
tsbResultsShowSelection.Size = new System.Drawing.Size(29, 22);
// 
// tsmiResultsShowAll
// 
tsmiResultsShowAll.Image = ((System.Drawing.Image)(resources.GetObject("tsmiResultsShowAll.Image")));
tsmiResultsShowAll.Name = "tsmiResultsShowAll";
tsmiResultsShowAll.Size = new System.Drawing.Size(236, 22);
tsmiResultsShowAll.Text = "Show All";
tsmiResultsShowAll.Click += new System.EventHandler(Handle_tsmiResultsShowAll_Click);
// 
// tsmiResultsShowMatches
// 
tsmiResultsShowMatches.Image = Properties.Resources.Matches;
tsmiResultsShowMatches.Name = "tsmiResultsShowMatches";
tsmiResultsShowMatches.Size = new System.Drawing.Size(236, 22);
tsmiResultsShowMatches.Text = "Show Matches";
tsmiResultsShowMatches.ToolTipText = "Show Matches";
tsmiResultsShowMatches.Click += new System.EventHandler(Handle_tsmiResultsShowMatches_Click);
// 
// tsmiResultsShowApproxMatches
// 
tsmiResultsShowApproxMatches.Image = Properties.Resources.MatchesApprox;
tsmiResultsShowApproxMatches.Name = "tsmiResultsShowApproxMatches";
tsmiResultsShowApproxMatches.Size = new System.Drawing.Size(236, 22);
tsmiResultsShowApproxMatches.Text = "Show Approximate Matches";
tsmiResultsShowApproxMatches.ToolTipText = "Show Approximate Matches";
tsmiResultsShowApproxMatches.Click += new System.EventHandler(Handle_tsmiResultsShowApproxMatches_Click);
// 
// tsmiResultsShowDifferences
// 
tsmiResultsShowDifferences.Image = ((System.Drawing.Image)(resources.GetObject("tsmiResultsShowDifferences.Image")));
tsmiResultsShowDifferences.Name = "tsmiResultsShowDifferences";
tsmiResultsShowDifferences.Size = new System.Drawing.Size(236, 22);
tsmiResultsShowDifferences.Text = "Show Differences";
tsmiResultsShowDifferences.ToolTipText = "Show Differences";
tsmiResultsShowDifferences.Click += new System.EventHandler(Handle_tsmiResultsShowDifferences_Click);
// 
// tsmiResultsShowDifferencesAndOrphans
// 
tsmiResultsShowDifferencesAndOrphans.Image = ((System.Drawing.Image)(resources.GetObject("tsmiResultsShowDifferencesAndOrphans.Image")));
tsmiResultsShowDifferencesAndOrphans.Name = "tsmiResultsShowDifferencesAndOrphans";
tsmiResultsShowDifferencesAndOrphans.Size = new System.Drawing.Size(236, 22);
tsmiResultsShowDifferencesAndOrphans.Text = "Show Differences and Orphans";
tsmiResultsShowDifferencesAndOrphans.ToolTipText = "Show Differences and Orphans";
tsmiResultsShowDifferencesAndOrphans.Click += new System.EventHandler(Handle_tsmiResultsShowDifferencesAndOrphans_Click);
// 
// tsmiResultsShowOrphans
// 
tsmiResultsShowOrphans.Image = ((System.Drawing.Image)(resources.GetObject("tsmiResultsShowOrphans.Image")));
tsmiResultsShowOrphans.Name = "tsmiResultsShowOrphans";
tsmiResultsShowOrphans.Size = new System.Drawing.Size(236, 22);
tsmiResultsShowOrphans.Text = "Show Orphans";
tsmiResultsShowOrphans.ToolTipText = "Show Orphans";
tsmiResultsShowOrphans.Click += new System.EventHandler(Handle_tsmiResultsShowOrphans_Click);
// 
// tsmiResultsShowLeftOrphans
// 
tsmiResultsShowLeftOrphans.Image = ((System.Drawing.Image)(resources.GetObject("tsmiResultsShowLeftOrphans.Image")));
tsmiResultsShowLeftOrphans.Name = "tsmiResultsShowLeftOrphans";
tsmiResultsShowLeftOrphans.Size = new System.Drawing.Size(236, 22);
tsmiResultsShowLeftOrphans.Text = "Show Left Orphans";
tsmiResultsShowLeftOrphans.ToolTipText = "Show Left Orphans";
tsmiResultsShowLeftOrphans.Click += new System.EventHandler(Handle_tsmiResultsShowLeftOrphans_Click);
// 
// tsmiResultsShowRightSideOrphans
// 
tsmiResultsShowRightSideOrphans.Image = ((System.Drawing.Image)(resources.GetObject("tsmiResultsShowRightSideOrphans.Image")));
tsmiResultsShowRightSideOrphans.Name = "tsmiResultsShowRightSideOrphans";
tsmiResultsShowRightSideOrphans.Size = new System.Drawing.Size(236, 22);
tsmiResultsShowRightSideOrphans.Text = "Show Right Orphans";
tsmiResultsShowRightSideOrphans.ToolTipText = "Show Right Orphans";
tsmiResultsShowRightSideOrphans.Click += new System.EventHandler(Handle_tsmiResultsShowRightOrphans_Click);
// 
// tsbResultsPrevDifferenceByCol
// 
tsbResultsPrevDifferenceByCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsPrevDifferenceByCol.Image = ((System.Drawing.Image)(resources.GetObject("tsbResultsPrevDifferenceByCol.Image")));
tsbResultsPrevDifferenceByCol.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsPrevDifferenceByCol.Name = "tsbResultsPrevDifferenceByCol";
tsbResultsPrevDifferenceByCol.Size = new System.Drawing.Size(23, 22);
tsbResultsPrevDifferenceByCol.ToolTipText = "prev difference up";
tsbResultsPrevDifferenceByCol.Click += new System.EventHandler(Handle_tsbResultsPrevDifferenceByCol_Click);
// 
// tsbResultsNextDifferenceByCol
// 
tsbResultsNextDifferenceByCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsNextDifferenceByCol.Image = ((System.Drawing.Image)(resources.GetObject("tsbResultsNextDifferenceByCol.Image")));
tsbResultsNextDifferenceByCol.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsNextDifferenceByCol.Name = "tsbResultsNextDifferenceByCol";
tsbResultsNextDifferenceByCol.Size = new System.Drawing.Size(23, 22);
tsbResultsNextDifferenceByCol.ToolTipText = "next difference down";
tsbResultsNextDifferenceByCol.Click += new System.EventHandler(Handle_tsbResultsNextDifferenceByCol_Click);
// 
// tsbResultsPrevDifferenceByRow
// 
tsbResultsPrevDifferenceByRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsPrevDifferenceByRow.Image = Properties.Resources.PrevDifferenceByRow;
tsbResultsPrevDifferenceByRow.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsPrevDifferenceByRow.Name = "tsbResultsPrevDifferenceByRow";
tsbResultsPrevDifferenceByRow.Size = new System.Drawing.Size(23, 22);
tsbResultsPrevDifferenceByRow.ToolTipText = "prev difference left";
tsbResultsPrevDifferenceByRow.Click += new System.EventHandler(Handle_tsbResultsPrevDifferenceByRow_Click);
// 
// tsbResultsNextDifferenceByRow
// 
tsbResultsNextDifferenceByRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsNextDifferenceByRow.Image = Properties.Resources.NextDifferenceByRow;
tsbResultsNextDifferenceByRow.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsNextDifferenceByRow.Name = "tsbResultsNextDifferenceByRow";
tsbResultsNextDifferenceByRow.Size = new System.Drawing.Size(23, 22);
tsbResultsNextDifferenceByRow.Text = "toolStripButton2";
tsbResultsNextDifferenceByRow.ToolTipText = "next difference right";
tsbResultsNextDifferenceByRow.Click += new System.EventHandler(Handle_tsbResultsNextDifferenceByRow_Click);
// 
// tsbResultsShowHideColumns
// 
tsbResultsShowHideColumns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsShowHideColumns.Image = Properties.Resources.ShowHideColumns;
tsbResultsShowHideColumns.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsShowHideColumns.Name = "tsbResultsShowHideColumns";
tsbResultsShowHideColumns.Size = new System.Drawing.Size(23, 22);
tsbResultsShowHideColumns.ToolTipText = "select columns to display";
tsbResultsShowHideColumns.Click += new System.EventHandler(Handle_tsbResultsShowHideColumns_Click);
// 
// tsbResultsShowHideColumnsKeyErrorOnly
// 
tsbResultsShowHideColumnsKeyErrorOnly.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsShowHideColumnsKeyErrorOnly.Image = ((System.Drawing.Image)(resources.GetObject("tsbResultsShowHideColumnsKeyErrorOnly.Image")));
tsbResultsShowHideColumnsKeyErrorOnly.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsShowHideColumnsKeyErrorOnly.Name = "tsbResultsShowHideColumnsKeyErrorOnly";
tsbResultsShowHideColumnsKeyErrorOnly.Size = new System.Drawing.Size(23, 22);
tsbResultsShowHideColumnsKeyErrorOnly.Text = "toolStripButton1";
tsbResultsShowHideColumnsKeyErrorOnly.ToolTipText = "display only key and difference columns";
tsbResultsShowHideColumnsKeyErrorOnly.Click += new System.EventHandler(Handle_tsbResultsShowHideColumnsKeyErrorOnly_Click);
// 
// tsbResultsFilterDifferences
// 
tsbResultsFilterDifferences.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsFilterDifferences.Image = Properties.Resources.cmdFilterQuick;
tsbResultsFilterDifferences.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsFilterDifferences.Name = "tsbResultsFilterDifferences";
tsbResultsFilterDifferences.Size = new System.Drawing.Size(23, 22);
tsbResultsFilterDifferences.ToolTipText = "quick difference filter\r\n(press SHIFT key to exclude other non-key columns)";
tsbResultsFilterDifferences.Click += new System.EventHandler(Handle_tsbResultsFilterDifferences_Click);
// 
// tsbResultsCustomFilter
// 
tsbResultsCustomFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsCustomFilter.Image = Properties.Resources.cmdFilter;
tsbResultsCustomFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsCustomFilter.Name = "tsbResultsCustomFilter";
tsbResultsCustomFilter.Size = new System.Drawing.Size(23, 22);
tsbResultsCustomFilter.Text = "toolStripButton1";
tsbResultsCustomFilter.ToolTipText = "advanced filtering";
tsbResultsCustomFilter.Click += new System.EventHandler(Handle_tsbResultsCustomFilter_Click);
// 
// tsbResultsRemoveFilters
// 
tsbResultsRemoveFilters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsRemoveFilters.Image = Properties.Resources.cmdFilterRemove;
tsbResultsRemoveFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsRemoveFilters.Name = "tsbResultsRemoveFilters";
tsbResultsRemoveFilters.Size = new System.Drawing.Size(23, 22);
tsbResultsRemoveFilters.Text = "toolStripButton1";
tsbResultsRemoveFilters.ToolTipText = "remove filtering";
tsbResultsRemoveFilters.Click += new System.EventHandler(Handle_tsbResultsRemoveFilters_Click);
// 
// tsbResultsWhitespace
// 
tsbResultsWhitespace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsWhitespace.Image = Properties.Resources.ShowWhitespace;
tsbResultsWhitespace.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsWhitespace.Name = "tsbResultsWhitespace";
tsbResultsWhitespace.Size = new System.Drawing.Size(23, 22);
tsbResultsWhitespace.Text = "toolStripButton1";
tsbResultsWhitespace.ToolTipText = "show spaces/tabs/nulls";
tsbResultsWhitespace.Click += new System.EventHandler(Handle_tsbResultsWhitespace_Click);
// 
// tsbResultsSetColumnWidthFull
// 
tsbResultsSetColumnWidthFull.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsSetColumnWidthFull.Image = Properties.Resources.ColumnWidthFull;
tsbResultsSetColumnWidthFull.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsSetColumnWidthFull.Name = "tsbResultsSetColumnWidthFull";
tsbResultsSetColumnWidthFull.Size = new System.Drawing.Size(23, 22);
tsbResultsSetColumnWidthFull.ToolTipText = "resize all columns to full width";
tsbResultsSetColumnWidthFull.Click += new System.EventHandler(Handle_tsbResultsSetColumnWidthFull_Click);
// 
// tsbResultsSetColumnWidthData
// 
tsbResultsSetColumnWidthData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsSetColumnWidthData.Image = Properties.Resources.ColumnWidthData;
tsbResultsSetColumnWidthData.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsSetColumnWidthData.Name = "tsbResultsSetColumnWidthData";
tsbResultsSetColumnWidthData.Size = new System.Drawing.Size(23, 22);
tsbResultsSetColumnWidthData.ToolTipText = "resize all columns to data width";
tsbResultsSetColumnWidthData.Click += new System.EventHandler(Handle_tsbResultsSetColumnWidthData_Click);
// 
// tsbResultsSetColumnWidthStandard
// 
tsbResultsSetColumnWidthStandard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsSetColumnWidthStandard.Image = Properties.Resources.ColumnWidthStandard;
tsbResultsSetColumnWidthStandard.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsSetColumnWidthStandard.Name = "tsbResultsSetColumnWidthStandard";
tsbResultsSetColumnWidthStandard.Size = new System.Drawing.Size(23, 22);
tsbResultsSetColumnWidthStandard.ToolTipText = "resize all columns to standard width";
tsbResultsSetColumnWidthStandard.Click += new System.EventHandler(Handle_tsbResultsSetColumnWidthStandard_Click);
// 
// tsbResultsSetColumnWidthTiny
// 
tsbResultsSetColumnWidthTiny.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsSetColumnWidthTiny.Image = Properties.Resources.ColumnWidthTiny;
tsbResultsSetColumnWidthTiny.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsSetColumnWidthTiny.Name = "tsbResultsSetColumnWidthTiny";
tsbResultsSetColumnWidthTiny.Size = new System.Drawing.Size(23, 22);
tsbResultsSetColumnWidthTiny.ToolTipText = "resize all columns to tiny width";
tsbResultsSetColumnWidthTiny.Click += new System.EventHandler(Handle_tsbResultsSetColumnWidthTiny_Click);
// 
// tsbResultsShowDifferences
// 
tsbResultsShowDifferences.CheckOnClick = true;
tsbResultsShowDifferences.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
tsbResultsShowDifferences.Image = ((System.Drawing.Image)(resources.GetObject("tsbResultsShowDifferences.Image")));
tsbResultsShowDifferences.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsShowDifferences.Name = "tsbResultsShowDifferences";
tsbResultsShowDifferences.Size = new System.Drawing.Size(29, 22);
tsbResultsShowDifferences.Text = "diff";
tsbResultsShowDifferences.ToolTipText = "toggle difference column";
tsbResultsShowDifferences.Click += new System.EventHandler(Handle_tsbResultsShowDifferences_Click);
// 
// tsbResultsBottomLayout
// 
tsbResultsBottomLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsBottomLayout.Image = Properties.Resources.ResultBottomPivotVertical;
tsbResultsBottomLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsBottomLayout.Name = "tsbResultsBottomLayout";
tsbResultsBottomLayout.Size = new System.Drawing.Size(23, 22);
tsbResultsBottomLayout.Text = "bottom pivot";
tsbResultsBottomLayout.ToolTipText = "toggle row detail layout";
tsbResultsBottomLayout.Click += new System.EventHandler(Handle_tsbResultsBottomLayout_Click);
// 
// tsbResultsSync
// 
tsbResultsSync.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsSync.Image = Properties.Resources.ResultSync;
tsbResultsSync.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsSync.Name = "tsbResultsSync";
tsbResultsSync.Size = new System.Drawing.Size(23, 22);
tsbResultsSync.Text = "sync";
tsbResultsSync.ToolTipText = "toggle result synchronization";
tsbResultsSync.Click += new System.EventHandler(Handle_tsbResultsSync_Click);
// 
// tsbResultsEdit
// 
tsbResultsEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsEdit.Image = Properties.Resources.Edit;
tsbResultsEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsEdit.Name = "tsbResultsEdit";
tsbResultsEdit.Size = new System.Drawing.Size(23, 22);
tsbResultsEdit.Text = "edit set";
tsbResultsEdit.ToolTipText = "edit current comparison";
tsbResultsEdit.Click += new System.EventHandler(Handle_tsbResultSummaryEdit_Click);
// 
// tsbResultsCompare
// 
tsbResultsCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsCompare.Image = Properties.Resources.ExternalCompare;
tsbResultsCompare.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsCompare.Name = "tsbResultsCompare";
tsbResultsCompare.Size = new System.Drawing.Size(23, 22);
tsbResultsCompare.ToolTipText = "compare left and right sql using external compare utility";
tsbResultsCompare.Click += new System.EventHandler(Handle_tsbResultSummaryCompare_Click);
// 
// tsbResultsSaveAsText
// 
tsbResultsSaveAsText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbResultsSaveAsText.Image = Properties.Resources.FileSave;
tsbResultsSaveAsText.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbResultsSaveAsText.Name = "tsbResultsSaveAsText";
tsbResultsSaveAsText.Size = new System.Drawing.Size(23, 22);
tsbResultsSaveAsText.Text = "save";
tsbResultsSaveAsText.ToolTipText = "save results To tab-delimited text file";
tsbResultsSaveAsText.Click += new System.EventHandler(Handle_tsbResultsSaveAsText_Click);
// 
// tsbHide
// 
tsbHide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbHide.Image = Properties.Resources.CloseButton;
tsbHide.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbHide.Name = "tsbHide";
tsbHide.Size = new System.Drawing.Size(23, 22);
tsbHide.Text = "hide";
tsbHide.ToolTipText = "hide sidebar";
tsbHide.Click += new System.EventHandler(tsbHide_Click);
// 
// tsbDetailPrint
// 
tsbDetailPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbDetailPrint.Image = Properties.Resources.Print;
tsbDetailPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbDetailPrint.Name = "tsbDetailPrint";
tsbDetailPrint.Size = new System.Drawing.Size(23, 22);
tsbDetailPrint.Text = "print";
tsbDetailPrint.ToolTipText = "print preview";
tsbDetailPrint.Click += new System.EventHandler(Handle_tsbDetailPrint_Click);
// 
// tsbDetailSave
// 
tsbDetailSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbDetailSave.Image = Properties.Resources.FileSave;
tsbDetailSave.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbDetailSave.Name = "tsbDetailSave";
tsbDetailSave.Size = new System.Drawing.Size(23, 22);
tsbDetailSave.Text = "save as html file";
tsbDetailSave.Click += new System.EventHandler(Handle_tsbDetailSave_Click);
// 
// tsbAppNewFile
// 
tsbAppNewFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbAppNewFile.Image = Properties.Resources.FileNew;
tsbAppNewFile.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbAppNewFile.Name = "tsbAppNewFile";
tsbAppNewFile.Size = new System.Drawing.Size(23, 22);
tsbAppNewFile.Text = "new file";
tsbAppNewFile.ToolTipText = "create new dbCompare file ...";
tsbAppNewFile.Click += new System.EventHandler(Handle_tsmiFileNew_Click);
// 
// tsbAppOpenFile
// 
tsbAppOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbAppOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("tsbAppOpenFile.Image")));
tsbAppOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbAppOpenFile.Name = "tsbAppOpenFile";
tsbAppOpenFile.Size = new System.Drawing.Size(23, 22);
tsbAppOpenFile.Text = "open file";
tsbAppOpenFile.ToolTipText = "open existing dbCompare file ...";
tsbAppOpenFile.Click += new System.EventHandler(Handle_tsmiFileOpen_Click);
// 
// tsbAppOpenFileRecent
// 
tsbAppOpenFileRecent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbAppOpenFileRecent.Image = Properties.Resources.FileOpenRecent;
tsbAppOpenFileRecent.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbAppOpenFileRecent.Name = "tsbAppOpenFileRecent";
tsbAppOpenFileRecent.Size = new System.Drawing.Size(23, 22);
tsbAppOpenFileRecent.Text = "recent files";
tsbAppOpenFileRecent.ToolTipText = "open recent dbCompare file ...";
tsbAppOpenFileRecent.Click += new System.EventHandler(Handle_tsmiFileOpenRecent_Click);
// 
// tsbAppReload
// 
tsbAppReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbAppReload.Image = Properties.Resources.IconAppRefresh;
tsbAppReload.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbAppReload.Name = "tsbAppReload";
tsbAppReload.Size = new System.Drawing.Size(23, 22);
tsbAppReload.Text = "toolStripButton2";
tsbAppReload.ToolTipText = "reload current file";
tsbAppReload.Click += new System.EventHandler(Handle_tsmiFileReload_Click);
// 
// tsbAppShowHideDetail
// 
tsbAppShowHideDetail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
tsbAppShowHideDetail.Image = ((System.Drawing.Image)(resources.GetObject("tsbAppShowHideDetail.Image")));
tsbAppShowHideDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbAppShowHideDetail.Name = "tsbAppShowHideDetail";
tsbAppShowHideDetail.Size = new System.Drawing.Size(66, 22);
tsbAppShowHideDetail.Text = "hide detail";
tsbAppShowHideDetail.ToolTipText = "show/hide right-side detail panel";
tsbAppShowHideDetail.Click += new System.EventHandler(tsbAppShowHideDetail_Click);
// 
// tsbAppSearchAppLog
// 
tsbAppSearchAppLog.BackColor = System.Drawing.Color.Yellow;
tsbAppSearchAppLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
tsbAppSearchAppLog.Image = Properties.Resources.app_log;
tsbAppSearchAppLog.ImageTransparentColor = System.Drawing.Color.Magenta;
tsbAppSearchAppLog.Name = "tsbAppSearchAppLog";
tsbAppSearchAppLog.Size = new System.Drawing.Size(23, 22);
tsbAppSearchAppLog.Text = "<query log>";
tsbAppSearchAppLog.ToolTipText = "Search Application log";
tsbAppSearchAppLog.Visible = false;
tsbAppSearchAppLog.Click += new System.EventHandler(Handle_tsmiToolsSearchAppLog_Click);
// 
// tsmiFileNewDataCompare
// 
tsmiFileNewDataCompare.Image = Properties.Resources.FileNew;
tsmiFileNewDataCompare.Name = "tsmiFileNewDataCompare";
tsmiFileNewDataCompare.Size = new System.Drawing.Size(250, 22);
tsmiFileNewDataCompare.Text = "&New File ...";
tsmiFileNewDataCompare.Click += new System.EventHandler(Handle_tsmiFileNew_Click);
// 
// tsmiFileOpenDataCompare
// 
tsmiFileOpenDataCompare.Image = ((System.Drawing.Image)(resources.GetObject("tsmiFileOpenDataCompare.Image")));
tsmiFileOpenDataCompare.Name = "tsmiFileOpenDataCompare";
tsmiFileOpenDataCompare.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
tsmiFileOpenDataCompare.Size = new System.Drawing.Size(250, 22);
tsmiFileOpenDataCompare.Text = "&Open File ...";
tsmiFileOpenDataCompare.Click += new System.EventHandler(Handle_tsmiFileOpen_Click);
// 
// tsmiFileOpenRecentDataCompare
// 
tsmiFileOpenRecentDataCompare.Image = Properties.Resources.FileOpenRecent;
tsmiFileOpenRecentDataCompare.Name = "tsmiFileOpenRecentDataCompare";
tsmiFileOpenRecentDataCompare.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
tsmiFileOpenRecentDataCompare.Size = new System.Drawing.Size(250, 22);
tsmiFileOpenRecentDataCompare.Text = "&Recent Files ...";
tsmiFileOpenRecentDataCompare.Click += new System.EventHandler(Handle_tsmiFileOpenRecent_Click);
// 
// tsmiFileReload
// 
tsmiFileReload.Image = Properties.Resources.IconAppRefresh;
tsmiFileReload.Name = "tsmiFileReload";
tsmiFileReload.ShortcutKeys = System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control;
tsmiFileReload.Size = new System.Drawing.Size(250, 22);
tsmiFileReload.Text = "Re&load File";
tsmiFileReload.Click += new System.EventHandler(Handle_tsmiFileReload_Click);
// 
// tsmiEditNew
// 
tsmiEditNew.Image = Properties.Resources.NewSet3;
tsmiEditNew.Name = "tsmiEditNew";
tsmiEditNew.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
tsmiEditNew.Size = new System.Drawing.Size(272, 22);
tsmiEditNew.Text = "Add &New Comparison ...";
tsmiEditNew.Click += new System.EventHandler(Handle_tsmiEditNew_Click);
// 
// tsmiEditEdit
// 
tsmiEditEdit.Image = Properties.Resources.Edit;
tsmiEditEdit.Name = "tsmiEditEdit";
tsmiEditEdit.ShortcutKeys = System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control;
tsmiEditEdit.Size = new System.Drawing.Size(272, 22);
tsmiEditEdit.Text = "&Edit ...";
tsmiEditEdit.ToolTipText = "Edit Set/Result";
tsmiEditEdit.Click += new System.EventHandler(Handle_tsmiEditEdit_Click);
// 
// tsmiEditDelete
// 
tsmiEditDelete.Image = Properties.Resources.Delete;
tsmiEditDelete.Name = "tsmiEditDelete";
tsmiEditDelete.ShortcutKeys = System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control;
tsmiEditDelete.Size = new System.Drawing.Size(272, 22);
tsmiEditDelete.Text = "&Delete ...";
tsmiEditDelete.Click += new System.EventHandler(Handle_tsmiEditDelete_Click);
// 
// tsmiCompareRun
// 
tsmiCompareRun.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCompareRun.Image")));
tsmiCompareRun.Name = "tsmiCompareRun";
tsmiCompareRun.ShortcutKeys = System.Windows.Forms.Keys.F5;
tsmiCompareRun.Size = new System.Drawing.Size(232, 22);
tsmiCompareRun.Text = "&Run Comparison(s) ...";
tsmiCompareRun.Click += new System.EventHandler(Handle_tsmiRunRun_Click);
// 
// tsmiToolsSearchAppLog
// 
tsmiToolsSearchAppLog.Image = Properties.Resources.app_log;
tsmiToolsSearchAppLog.Name = "tsmiToolsSearchAppLog";
tsmiToolsSearchAppLog.Size = new System.Drawing.Size(232, 22);
tsmiToolsSearchAppLog.Text = "Search Application Log ...";
tsmiToolsSearchAppLog.Click += new System.EventHandler(Handle_tsmiToolsSearchAppLog_Click);
// 
// tsmiManageSetRun
// 
tsmiManageSetRun.Image = Properties.Resources.Run;
tsmiManageSetRun.Name = "tsmiManageSetRun";
tsmiManageSetRun.Size = new System.Drawing.Size(223, 22);
tsmiManageSetRun.Text = "Run ...";
tsmiManageSetRun.ToolTipText = "Run Comparison(s)";
tsmiManageSetRun.Click += new System.EventHandler(Handle_tsmiRunRun_Click);
// 
// tsmiManageSetEdit
// 
tsmiManageSetEdit.Image = Properties.Resources.Edit;
tsmiManageSetEdit.Name = "tsmiManageSetEdit";
tsmiManageSetEdit.Size = new System.Drawing.Size(223, 22);
tsmiManageSetEdit.Text = "Edit ...";
tsmiManageSetEdit.Click += new System.EventHandler(Handle_tsmiEditEdit_Click);
// 
// tsmiManageSetDelete
// 
tsmiManageSetDelete.Image = Properties.Resources.Delete;
tsmiManageSetDelete.Name = "tsmiManageSetDelete";
tsmiManageSetDelete.Size = new System.Drawing.Size(223, 22);
tsmiManageSetDelete.Text = "Delete ...";
tsmiManageSetDelete.ToolTipText = "Delete all selected sets and results";
tsmiManageSetDelete.Click += new System.EventHandler(Handle_tsmiEditDelete_Click);
// 
// tsmiManageSetCompare
// 
tsmiManageSetCompare.Image = Properties.Resources.ExternalCompare;
tsmiManageSetCompare.Name = "tsmiManageSetCompare";
tsmiManageSetCompare.Size = new System.Drawing.Size(223, 22);
tsmiManageSetCompare.Text = "Compare ...";
tsmiManageSetCompare.Click += new System.EventHandler(Handle_Compare_Click);
// 
// tsmiManageResultEdit
// 
tsmiManageResultEdit.Image = Properties.Resources.Edit;
tsmiManageResultEdit.Name = "tsmiManageResultEdit";
tsmiManageResultEdit.Size = new System.Drawing.Size(213, 22);
tsmiManageResultEdit.Text = "Edit ...";
tsmiManageResultEdit.Click += new System.EventHandler(Handle_tsmiEditEdit_Click);
// 
// tsmiManageResultDelete
// 
tsmiManageResultDelete.Image = Properties.Resources.Delete;
tsmiManageResultDelete.Name = "tsmiManageResultDelete";
tsmiManageResultDelete.Size = new System.Drawing.Size(213, 22);
tsmiManageResultDelete.Text = "&Delete ...";
tsmiManageResultDelete.Click += new System.EventHandler(Handle_tsmiEditDelete_Click);
// 
// tsmiManageResultCompare
// 
tsmiManageResultCompare.Image = Properties.Resources.ExternalCompare;
tsmiManageResultCompare.Name = "tsmiManageResultCompare";
tsmiManageResultCompare.Size = new System.Drawing.Size(213, 22);
tsmiManageResultCompare.Text = "Compare ...";
tsmiManageResultCompare.Click += new System.EventHandler(Handle_Compare_Click);
// 
// tsmiManageResultMarkAsPass
// 
tsmiManageResultMarkAsPass.Image = Properties.Resources.Result_Pass;
tsmiManageResultMarkAsPass.Name = "tsmiManageResultMarkAsPass";
tsmiManageResultMarkAsPass.Size = new System.Drawing.Size(213, 22);
tsmiManageResultMarkAsPass.Text = "Flag as Pass";
tsmiManageResultMarkAsPass.Click += new System.EventHandler(tsmiManageResultMarkAsPass_Click);
// 
// tsmiManageResultMarkAsProvisional
// 
tsmiManageResultMarkAsProvisional.Image = Properties.Resources.Result_Provisional;
tsmiManageResultMarkAsProvisional.Name = "tsmiManageResultMarkAsProvisional";
tsmiManageResultMarkAsProvisional.Size = new System.Drawing.Size(213, 22);
tsmiManageResultMarkAsProvisional.Text = "Flag as Provisional Pass";
tsmiManageResultMarkAsProvisional.Click += new System.EventHandler(tsmiManageResultMarkAsProvisional_Click);
// 
// tsmiManageResultMarkAsFail
// 
tsmiManageResultMarkAsFail.Image = Properties.Resources.Result_Fail;
tsmiManageResultMarkAsFail.Name = "tsmiManageResultMarkAsFail";
tsmiManageResultMarkAsFail.Size = new System.Drawing.Size(213, 22);
tsmiManageResultMarkAsFail.Text = "Flag as Fail";
tsmiManageResultMarkAsFail.Click += new System.EventHandler(tsmiManageResultMarkAsFail_Click);
// 
// tsmiManageResultMarkAsReview
// 
tsmiManageResultMarkAsReview.Image = Properties.Resources.Result_Review;
tsmiManageResultMarkAsReview.Name = "tsmiManageResultMarkAsReview";
tsmiManageResultMarkAsReview.Size = new System.Drawing.Size(213, 22);
tsmiManageResultMarkAsReview.Text = "Flag as Review";
tsmiManageResultMarkAsReview.Click += new System.EventHandler(tsmiManageResultMarkAsReview_Click);
// 
// frmMain
// 
AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
ClientSize = new System.Drawing.Size(1190, 668);
Controls.Add(tabMain);
Controls.Add(splDetail);
Controls.Add(pnlDetail);
Controls.Add(tbrApp);
Controls.Add(mnuApp);
Controls.Add(sbrApp);
Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
KeyPreview = true;
Margin = new System.Windows.Forms.Padding(4);
Name = "frmMain";
Text = "dbComp";
WindowState = System.Windows.Forms.FormWindowState.Maximized;
Load += new System.EventHandler(Handle_frmMain_Load);
Shown += new System.EventHandler(Handle_frmMain_Shown);
KeyDown += new System.Windows.Forms.KeyEventHandler(Handle_frmMain_KeyDown);
sbrApp.ResumeLayout(false);
sbrApp.PerformLayout();
mnuApp.ResumeLayout(false);
mnuApp.PerformLayout();
tbrApp.ResumeLayout(false);
tbrApp.PerformLayout();
pnlCompareDetail.ResumeLayout(false);
pnlCompareDetailLeftRight.ResumeLayout(false);
tbrResultDetail2.ResumeLayout(false);
tbrResultDetail2.PerformLayout();
pnlResultDetail.ResumeLayout(false);
pnlResultDetail.PerformLayout();
cmsManageSet.ResumeLayout(false);
cmsManageResult.ResumeLayout(false);
pnlNavigator.ResumeLayout(false);
pnlNavigator.PerformLayout();
pnlNavigatorFilter.ResumeLayout(false);
pnlNavigatorFilter.PerformLayout();
tbrNavigator.ResumeLayout(false);
tbrNavigator.PerformLayout();
pnlDetail2.ResumeLayout(false);
pnlDetail2.PerformLayout();
tsDetail.ResumeLayout(false);
tsDetail.PerformLayout();
tabMain.ResumeLayout(false);
tpgMainSets.ResumeLayout(false);
tpgMainResults.ResumeLayout(false);
pnlDetail.ResumeLayout(false);
this.ResumeLayout(false);
this.PerformLayout();
        }
    }
}
