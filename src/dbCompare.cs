/*
 * Declares the shared enums and callback delegates of the comparison program, a modal dialog that
 * lets the user pick comparison sets and check them before a run, and static accessors for
 * embedded bitmaps and application settings. In the dialog, the constructor fills a list view with
 * one item per set, keeping the set object in the item's Tag. It remembers which item descends
 * from the current set, and the Shown handler selects that item. The OK and Validate buttons run
 * each selected set's Validate and recolor its item. Only OK, and only when every selected set is
 * valid, sets DialogResult.OK, after which usrSelectedSets turns the selection back into set
 * objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using DaldaTra.Common;
using ActiproSoftware.Text;

namespace dbCompare
{
    public partial class frmMain : Form
    {
        #region Types
        #region "Types: Enums"
        /// <summary>
        /// Row filters for the results view. Members take implicit values from 0 upward in declared
        /// order, so ResultsShowAll is 0 and ResultsShowApproxMatches is 7. Inserting or reordering
        /// members changes the integer behind every later name, which matters wherever these values
        /// are cast or stored as numbers.
        /// </summary>
        private enum ResultsShowEnum
        {
            ResultsShowAll,
            ResultsShowDifferencesAndOrphans,
            ResultsShowOrphans,
            ResultsShowLeftOrphans,
            ResultsShowDifferences,
            ResultsShowRightOrphans,
            ResultsShowMatches,
            ResultsShowApproxMatches
        }

        /// <summary>
        /// Column sizing choices for the results. DisplayedCells and DisplayedCellsExceptHeader
        /// share names with DataGridViewAutoSizeColumnMode members, but this is a separate type, so
        /// moving between them needs an explicit mapping or cast. Standard and Tiny have no member
        /// of that name there.
        /// </summary>
        private enum ResultAutoSizeModeEnum
        {
            DisplayedCells,
            DisplayedCellsExceptHeader,
            Standard,
            Tiny
        }

        #endregion

        #endregion
    }


        #region frmSelectSets
/// <summary>
/// Modal picker for the comparisons to run. The Start button is the AcceptButton, so Enter runs its
/// handler, and Cancel is the CancelButton, so Esc closes with DialogResult.Cancel. ControlBox is
/// off, so there is no title-bar close box. The OK path is the only way the dialog ends with
/// DialogResult.OK, and then usrSelectedSets holds the sets the user chose.
/// </summary>
public class frmSelectSets
  : System.Windows.Forms.Form
{

	//Form overrides dispose to clean up the component list.
	
	#region constructor
    public frmSelectSets(List<clsDataCompareSet> sets, clsDataCompareSet currentSet)
    {
        // This must come first: it creates lvwSets, chSets, btnOK and the other controls that the
        // rest of the constructor touches, and they are null until it runs.
        InitializeComponent();

		// populate the list views
        this.lvwSets.Items.Clear();
        // Each item shows the set's FullName and carries the set itself in Tag, which
        // usrSelectedSets and both validation handlers cast back. An empty list yields an empty
        // view, and OK then only shows the "at least one" message.
        foreach (clsDataCompareSet set in sets)
        {
            ListViewItem item = new ListViewItem(set.FullName);
            item.Tag = set;
            this.lvwSets.Items.Add(item);
            // The remembered item is the set whose RunParentSetID equals the current set's ID, and
            // a null currentSet skips the test entirely. When several sets match, the last one in
            // list order wins. For example, with RunParentSetIDs 5, 7, 5 and currentSet.ID 5, the
            // third item is kept.
            if (currentSet != null && set.RunParentSetID == currentSet.ID) {
                _initialSelectedItem = item;
            }
        }

        // Create an instance of a ListView column sorter and assign it to the ListView control
        lvwColumnSorter = new clsListViewColumnSorter();
        // The sorter is kept in a field and attached to the list, so later Sort calls reuse
        // whatever column and order are set on it.
        this.lvwSets.ListViewItemSorter = lvwColumnSorter;

        // Specify the default sort.
        // Sort in ascending order by the first column
        this.lvwColumnSorter.SortColumn = 0;
        this.lvwColumnSorter.Order = SortOrder.Ascending;
        // The sort runs only after the column and order are set, so the first display is ordered
        // by column 0, ascending, under the sorter's own comparison.
        this.lvwSets.Sort();

        // The resize handler is called directly, with null arguments it never reads, so the single
        // column fits the list before the first real Resize event. With the designer width of 732,
        // the column becomes 728.
        this.Handle_frmSelectSets_Resize(null, null);
        // btnOK is also the AcceptButton, so Enter triggers the same validation path as clicking
        // Start.
        this.btnOK.Focus();
    }

    /// <summary>
    /// Shown fires once, the first time the form appears. Selecting here rather than in the
    /// constructor means the list already has its final size when EnsureVisible scrolls the
    /// remembered item into view. With no match, nothing is preselected.
    /// </summary>
    private void Handle_frmSelectSets_Shown(object sender, EventArgs e)
    {
        if (_initialSelectedItem != null)
        {
            _initialSelectedItem.Selected = true;
            _initialSelectedItem.EnsureVisible();
        }
    }
	#endregion
		
	#region public properties
	
	/// <summary>
	/// Builds a new list on every read from the items currently selected, in the list's display
	/// order, casting each Tag back to its set. With no selection it returns an empty list, not
	/// null. The list is not cached, so selection changes after a read are not reflected in a list
	/// already returned.
	/// </summary>
	public List<clsDataCompareSet> usrSelectedSets 
	{
		get
        {
			List<clsDataCompareSet> ret;
			ret = new List<clsDataCompareSet>();
			foreach (ListViewItem item in this.lvwSets.SelectedItems) {
				ret.Add((clsDataCompareSet) item.Tag);
			}
			return ret;
		}
	}
		
	#endregion		
		
	#region "Event Handlers (controls)"
    /// <summary>
    /// Keeps the single column as wide as the list whenever the form resizes, so long set names use
    /// the full width instead of the designer's 376.
    /// </summary>
    private void Handle_frmSelectSets_Resize(object sender, EventArgs e)
    {
        this.chSets.Width = this.lvwSets.Width - 4; // -4 for the outside border of the listview.
    }

    /// <summary>
    /// Setting DialogResult on a modally shown form closes it with that result.
    /// </summary>
    private void Handle_btnCancel_Click(object sender, EventArgs e)
    {
        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    /// <summary>
    /// Refuses an empty selection and leaves the dialog open. Otherwise it validates every selected
    /// set, without stopping at the first invalid one, so each item shows its own state. The dialog
    /// closes with OK only when all selected sets pass. btnOK has no DialogResult of its own, so
    /// the form stays open unless the final assignment is reached.
    /// </summary>
    private void Handle_btnOK_Click(object sender, EventArgs e)
    {
        if (lvwSets.SelectedItems.Count == 0)
        {
            AppMain.AppMessageBoxInfo("At least one set must be selected");
            return;
        }
        bool isAllValid = true;
        foreach (ListViewItem item in lvwSets.SelectedItems)
        {
            clsDataCompareSet set = (clsDataCompareSet)item.Tag;
            // IsValid is read right after Validate, so each mark reflects this click rather than
            // an earlier check.
            set.Validate();

            if (!set.IsValid)
            {
                isAllValid = false;
                item.ForeColor = Color.Red;
                // The text is rebuilt from FullName each time rather than prefixed onto the
                // current text, so repeated clicks never stack labels. For example, "(invalid)
                // Orders" becomes "(valid) Orders" once the set passes.
                item.Text = "(invalid) " + set.FullName;
            }
            else
            {
                item.ForeColor = Color.Green;
                item.Text = "(valid) " + set.FullName;
            }
            // The icon is refreshed after Validate, so it follows whatever IconIndex the set
            // reports after this check.
            item.ImageIndex = set.IconIndex;

        }
        if (!isAllValid)
        {
            AppMain.AppMessageBoxInfo("All sets must be valid");
            return;
        }
        // Reached only when the selection is non-empty and every selected set passed; this closes
        // the dialog, and the caller then reads usrSelectedSets.
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    /// <summary>
    /// Runs the same checks and marking as Start, but never closes the dialog, so the user can fix
    /// or deselect sets and try again.
    /// </summary>
    private void Handle_btnValidate_Click(object sender, EventArgs e)
    {
        if (lvwSets.SelectedItems.Count == 0)
        {
            AppMain.AppMessageBoxInfo("At least one set must be selected");
            return;
        }
        bool isAllValid = true;
        foreach (ListViewItem item in lvwSets.SelectedItems)
        {
            clsDataCompareSet set = (clsDataCompareSet)item.Tag;
            set.Validate();

            if (!set.IsValid)
            {
                isAllValid = false;
                item.ForeColor = Color.Red;
                item.Text = "(invalid) " + set.FullName;
            }
            else
            {
                item.ForeColor = Color.Green;
                item.Text = "(valid) " + set.FullName;
            }
            item.ImageIndex = set.IconIndex;

        }
        if (!isAllValid)
        {
            AppMain.AppMessageBoxInfo("All sets must be valid");
        }
        // DialogResult.None keeps a modal form open, even after the "All sets must be valid"
        // message.
        this.DialogResult = System.Windows.Forms.DialogResult.None;
    }

    /// <summary>
    /// Selects every item one by one. Focus then returns to the list so keyboard navigation
    /// continues there; HideSelection is off, so the highlight is visible either way.
    /// </summary>
    private void Handle_btnSelectAll_Click(object sender, EventArgs e)
    {
        foreach (ListViewItem item in this.lvwSets.Items)
        {
            item.Selected = true;
        }
        this.lvwSets.Focus();
    }

    /// <summary>
    /// Clearing SelectedItems deselects every item without removing any; a following Start click
    /// then stops at the "at least one" message.
    /// </summary>
    private void Handle_btnSelectNone_Click(object sender, EventArgs e)
    {
        this.lvwSets.SelectedItems.Clear();
        this.lvwSets.Focus();
    }
	#endregion
/// <summary>
/// Kept as a field so the sort column and order live as long as the list that uses this sorter.
/// </summary>
private clsListViewColumnSorter lvwColumnSorter;
/// <summary>
/// Set by the constructor and read only by the Shown handler; it stays null when no set descends
/// from the current one.
/// </summary>
private System.Windows.Forms.ListViewItem _initialSelectedItem;

#region UI Designer generated code
 	#region Windows Form Designer generated code


	//Required by the Windows Form Designer
	private System.ComponentModel.IContainer components;
					
	//NOTE: The following procedure is required by the Windows Form Designer
	//It can be modified using the Windows Form Designer.  
	//Do not modify it using the code editor.
	protected override void Dispose(bool disposing)
	{
		// Managed components are released only on an explicit Dispose (disposing true); the base
		// class then frees the form's own resources in both cases.
		if (disposing)
		{
			if ((components != null))
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// The list docks Fill and is added to Controls before pnlBottom. WinForms lays out docked
	/// controls from the highest child index down, so the bottom panel takes its 42 pixels first
	/// and the list fills the 456 above it.
	/// </summary>
	private System.Windows.Forms.ListView lvwSets;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.ColumnHeader chSets;
    private System.Windows.Forms.Button btnValidate;
				
	//Required by the Windows Form Designer
	private void InitializeComponent()
	{
            this.lvwSets = new System.Windows.Forms.ListView();
            this.chSets = new System.Windows.Forms.ColumnHeader();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnValidate = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwSets
            // 
            this.lvwSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSets});
            this.lvwSets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwSets.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lvwSets.FullRowSelect = true;
            this.lvwSets.GridLines = true;
            this.lvwSets.HideSelection = false;
            this.lvwSets.Location = new System.Drawing.Point(0, 0);
            this.lvwSets.Margin = new System.Windows.Forms.Padding(4);
            this.lvwSets.Name = "lvwSets";
            this.lvwSets.Size = new System.Drawing.Size(732, 456);
            this.lvwSets.TabIndex = 0;
            this.lvwSets.UseCompatibleStateImageBehavior = false;
            this.lvwSets.View = System.Windows.Forms.View.Details;
            // 
            // chSets
            // 
            this.chSets.Text = "Comparisons";
            this.chSets.Width = 376;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(653, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Handle_btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(574, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&Start";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.Handle_btnOK_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnValidate);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 456);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(732, 42);
            this.pnlBottom.TabIndex = 4;
            // 
            // btnValidate
            // 
            this.btnValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValidate.Location = new System.Drawing.Point(13, 7);
            this.btnValidate.Margin = new System.Windows.Forms.Padding(4);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(75, 28);
            this.btnValidate.TabIndex = 2;
            this.btnValidate.Text = "&Validate";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new System.EventHandler(this.Handle_btnValidate_Click);
            // 
            // frmSelectSets
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(732, 498);
            this.ControlBox = false;
            this.Controls.Add(this.lvwSets);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmSelectSets";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Comparisons to Execute";
            this.Shown += new System.EventHandler(this.Handle_frmSelectSets_Shown);
            this.Resize += new System.EventHandler(this.Handle_frmSelectSets_Resize);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

	}
	#endregion
#endregion
	
}
#endregion


	#region Classes and Structures

	#region Class and Structure: public
    /// <summary>
    /// Callback shapes for status text, cancel permission and statistics refresh. A delegate of
    /// these types can be handed to Control.Invoke or BeginInvoke to run on the thread that owns a
    /// control.
    /// </summary>
    public delegate void UpdateUIStatusDelegate(string message);
    public delegate void AllowUICancelDelegate();
    public delegate void UpdateUIStatisticsDelegate();

    /// <summary>
    /// Key, Data and Ignored get values 0, 1 and 2, the same as DataCompareSetColumnCatagoryEnum,
    /// but the two are distinct types, so converting one to the other takes a cast.
    /// </summary>
    public enum ColumnTypeEnum
    {
        Key,
        Data,
        Ignored
    }


    /// <summary>
    /// NotYetExecuted is 0, so it is the value of any status field or array slot that was never
    /// assigned.
    /// </summary>
    public enum CompareStatusEnum
    {
        NotYetExecuted,
        Executing,
        Succeeded,
        Canceled,
        Error
    }

    /// <summary>
    /// Undefined is 0 and is therefore the default value; None is a separate member with value 1.
    /// </summary>
    public enum DataCompareSetColumnAffinityEnum
    {
        Undefined,
        None,
        Numeric,
        Integer,
        Text,
        Real
    }

    /// <summary>
    /// The trailing comma after Ignored is allowed in C# and adds no member; the values are 0, 1
    /// and 2.
    /// </summary>
    public enum DataCompareSetColumnCatagoryEnum
    {
        Key,
        Data,
        Ignored,
    }

    /// <summary>
    /// Undefined is 0 and is the default. The remaining names follow .NET primitive type names in
    /// declared order, so Boolean is 1 and String is 14 under the implicit numbering.
    /// </summary>
    public enum DataCompareSetColumnTypeEnum
    {
        Undefined,
        Boolean,
        Bytes,
        Char,
        Chars,
        Guid,
        DateTime,
        Decimal,
        Double,
        Single,
        Byte,
        Int16,
        Int32,
        Int64,
        String
    }
	
	/// <summary>
	/// LeftSide is 0, so an unset side field reads as LeftSide, not as an absent value.
	/// </summary>
	public enum LeftRightSideEnum
    {
        LeftSide,
        RightSide
    }
	
    /// <summary>
    /// None is 0 and is the default for a result column whose kind was never set.
    /// </summary>
    public enum ResultColumnTypeEnum
    {
        None,
        Key,
        Difference,
        Match,
        Ignored
    }

    /// <summary>
    /// None is 0, so a filter field starts out as no filter.
    /// </summary>
    public enum ResultDisplayFilterEnum
    {
        None,
        ColumnSelect,
        CustomSelect
    }
	
	/// <summary>
	/// NotSet is 0 and is the default. Fail, Pass, Provisional and Review share names with the
	/// Result_* bitmaps in Resources.
	/// </summary>
	public enum ResultRunPassFailEnum
    {
        NotSet,
        Fail,
        Pass,
        Provisional,
        Review
    }

    /// <summary>
    /// The kinds of file whose recent list frmRecentFileList shows.
    /// </summary>
    public enum RecentFileTypeEnum
    {
        /// <summary>
        /// With a single member, DcmpFile is also the value 0 and the default of any field of this
        /// type.
        /// </summary>
        DcmpFile
    }

    /// <summary>
    /// What the recent-file dialog was closed with: its Open or New button, or a picked file.
    /// </summary>
    public enum RecentFileDialogResult
    {
        /// <summary>
        /// Open is 0, so a variable of this type that was never assigned reads as Open.
        /// </summary>
        Open,
        New,
        SelectedFile
    }

    /// <summary>
    /// Positions of the columns of clsDataCompareSetColumns.ColumnTable, as the validation grid
    /// addresses them; they follow its COL_* constants.
    /// </summary>
    public enum ColumnListFieldEnum
    {
        /// <summary>
        /// Enum initializers must be compile-time constants, so each COL_* referenced here must be
        /// a const. Two constants with the same value would make these members aliases of one
        /// another.
        /// </summary>
        StatusCode = clsDataCompareSetColumns.COL_SELECTED,
        ErrorMsg = clsDataCompareSetColumns.COL_IMAGE,
        GenericId = clsDataCompareSetColumns.COL_TYPE,
        Ordinal = clsDataCompareSetColumns.COL_NUMBER,
        ColumnUsage = clsDataCompareSetColumns.COL_CATEGORY,
        LeftFieldName = clsDataCompareSetColumns.COL_LEFT_NAME,
        LeftFieldType = clsDataCompareSetColumns.COL_LEFT_TYPE,
        RightFieldType = clsDataCompareSetColumns.COL_RIGHT_TYPE,
        RightFieldName = clsDataCompareSetColumns.COL_RIGHT_NAME,
        RemarkMsg = clsDataCompareSetColumns.COL_ERROR,
        ColumnKey = clsDataCompareSetColumns.COL_DIFFERENCE_COUNT,
        LeftGenericTypeId = clsDataCompareSetColumns.COL_APPROX_MATCH_COUNT
    }
#endregion

	#endregion
}

namespace dbCompare.Properties
{
    /// <summary>
    /// Lazily creates one ResourceManager for the "dbCompare.Properties.Resources" resources of
    /// this assembly. Each bitmap property then asks it for an object by name, using the Culture
    /// override when one is set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        /// <summary>
        /// Stays null until the first ResourceManager read, which then creates and stores the
        /// manager; later reads return that stored instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null by default; GetObject with a null culture falls back to the thread's current UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    // The manager is built in a local and then stored, so resourceMan holds either
                    // null or a fully constructed manager.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("dbCompare.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Setting Culture affects every later lookup through the properties below, but not bitmaps
        /// already fetched.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap app_log
        {
            get
            {
                // GetObject returns null for a name with no resource, and the cast then yields
                // null. A resource that exists but is not a Bitmap makes the cast throw
                // InvalidCastException.
                object obj = ResourceManager.GetObject("app_log", resourceCulture);
                // The same lookup-and-cast pattern repeats in each property below; only the
                // resource name string differs, and it must match the resource entry exactly.
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ClearPassFail
        {
            get
            {
                object obj = ResourceManager.GetObject("ClearPassFail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CloseButton
        {
            get
            {
                object obj = ResourceManager.GetObject("CloseButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cmdFilter
        {
            get
            {
                object obj = ResourceManager.GetObject("cmdFilter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cmdFilterEnabled
        {
            get
            {
                object obj = ResourceManager.GetObject("cmdFilterEnabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cmdFilterQuick
        {
            get
            {
                object obj = ResourceManager.GetObject("cmdFilterQuick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cmdFilterRemove
        {
            get
            {
                object obj = ResourceManager.GetObject("cmdFilterRemove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Column_Difference
        {
            get
            {
                object obj = ResourceManager.GetObject("Column_Difference", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Column_Key
        {
            get
            {
                object obj = ResourceManager.GetObject("Column_Key", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ColumnWidthData
        {
            get
            {
                object obj = ResourceManager.GetObject("ColumnWidthData", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ColumnWidthFull
        {
            get
            {
                object obj = ResourceManager.GetObject("ColumnWidthFull", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ColumnWidthStandard
        {
            get
            {
                object obj = ResourceManager.GetObject("ColumnWidthStandard", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ColumnWidthTiny
        {
            get
            {
                object obj = ResourceManager.GetObject("ColumnWidthTiny", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CompareData
        {
            get
            {
                object obj = ResourceManager.GetObject("CompareData", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CompareStructure
        {
            get
            {
                object obj = ResourceManager.GetObject("CompareStructure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CopyLeft
        {
            get
            {
                object obj = ResourceManager.GetObject("CopyLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CopyRight
        {
            get
            {
                object obj = ResourceManager.GetObject("CopyRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Delete
        {
            get
            {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Edit
        {
            get
            {
                object obj = ResourceManager.GetObject("Edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Ellipsis
        {
            get
            {
                object obj = ResourceManager.GetObject("Ellipsis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ExternalCompare
        {
            get
            {
                object obj = ResourceManager.GetObject("ExternalCompare", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FileClose
        {
            get
            {
                object obj = ResourceManager.GetObject("FileClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FileNew
        {
            get
            {
                object obj = ResourceManager.GetObject("FileNew", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FileOpen
        {
            get
            {
                object obj = ResourceManager.GetObject("FileOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FileOpenRecent
        {
            get
            {
                object obj = ResourceManager.GetObject("FileOpenRecent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FileSave
        {
            get
            {
                object obj = ResourceManager.GetObject("FileSave", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap IconAppFolderUp
        {
            get
            {
                object obj = ResourceManager.GetObject("IconAppFolderUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap IconAppRefresh
        {
            get
            {
                object obj = ResourceManager.GetObject("IconAppRefresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Locked
        {
            get
            {
                object obj = ResourceManager.GetObject("Locked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MatchedDifference
        {
            get
            {
                object obj = ResourceManager.GetObject("MatchedDifference", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Matches
        {
            get
            {
                object obj = ResourceManager.GetObject("Matches", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MatchesApprox
        {
            get
            {
                object obj = ResourceManager.GetObject("MatchesApprox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Move_All_Left
        {
            get
            {
                object obj = ResourceManager.GetObject("Move_All_Left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Move_All_Right
        {
            get
            {
                object obj = ResourceManager.GetObject("Move_All_Right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Move_Left
        {
            get
            {
                object obj = ResourceManager.GetObject("Move_Left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Move_Right
        {
            get
            {
                object obj = ResourceManager.GetObject("Move_Right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NewFolder
        {
            get
            {
                object obj = ResourceManager.GetObject("NewFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NewFolder2
        {
            get
            {
                object obj = ResourceManager.GetObject("NewFolder2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NewSet
        {
            get
            {
                object obj = ResourceManager.GetObject("NewSet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NewSet2
        {
            get
            {
                object obj = ResourceManager.GetObject("NewSet2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NewSet3
        {
            get
            {
                object obj = ResourceManager.GetObject("NewSet3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NextDifference
        {
            get
            {
                object obj = ResourceManager.GetObject("NextDifference", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NextDifferenceByRow
        {
            get
            {
                object obj = ResourceManager.GetObject("NextDifferenceByRow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Nothing
        {
            get
            {
                object obj = ResourceManager.GetObject("Nothing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Pivot
        {
            get
            {
                object obj = ResourceManager.GetObject("Pivot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PivotHorizontal
        {
            get
            {
                object obj = ResourceManager.GetObject("PivotHorizontal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PivotVertical
        {
            get
            {
                object obj = ResourceManager.GetObject("PivotVertical", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PrevDifference
        {
            get
            {
                object obj = ResourceManager.GetObject("PrevDifference", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PrevDifferenceByRow
        {
            get
            {
                object obj = ResourceManager.GetObject("PrevDifferenceByRow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Print
        {
            get
            {
                object obj = ResourceManager.GetObject("Print", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ResetAll
        {
            get
            {
                object obj = ResourceManager.GetObject("ResetAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// One of four Result_* images whose names match the pass, fail, provisional and review
        /// members of ResultRunPassFailEnum. The lookup goes through the same name-based GetObject
        /// call as every other property here.
        /// </summary>
        internal static System.Drawing.Bitmap Result_Fail
        {
            get
            {
                object obj = ResourceManager.GetObject("Result_Fail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Result_Pass
        {
            get
            {
                object obj = ResourceManager.GetObject("Result_Pass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Result_Provisional
        {
            get
            {
                object obj = ResourceManager.GetObject("Result_Provisional", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Result_Review
        {
            get
            {
                object obj = ResourceManager.GetObject("Result_Review", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ResultASync
        {
            get
            {
                object obj = ResourceManager.GetObject("ResultASync", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ResultBottom
        {
            get
            {
                object obj = ResourceManager.GetObject("ResultBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ResultBottomPivotHorizontal
        {
            get
            {
                object obj = ResourceManager.GetObject("ResultBottomPivotHorizontal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ResultBottomPivotVertical
        {
            get
            {
                object obj = ResourceManager.GetObject("ResultBottomPivotVertical", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ResultSync
        {
            get
            {
                object obj = ResourceManager.GetObject("ResultSync", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Run
        {
            get
            {
                object obj = ResourceManager.GetObject("Run", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShowAll
        {
            get
            {
                object obj = ResourceManager.GetObject("ShowAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShowDifferencesAndOrphans
        {
            get
            {
                object obj = ResourceManager.GetObject("ShowDifferencesAndOrphans", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShowHideColumns
        {
            get
            {
                object obj = ResourceManager.GetObject("ShowHideColumns", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShowLeftOrphans
        {
            get
            {
                object obj = ResourceManager.GetObject("ShowLeftOrphans", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShowOrphans
        {
            get
            {
                object obj = ResourceManager.GetObject("ShowOrphans", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShowRightOrphans
        {
            get
            {
                object obj = ResourceManager.GetObject("ShowRightOrphans", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShowWhitespace
        {
            get
            {
                object obj = ResourceManager.GetObject("ShowWhitespace", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Stop
        {
            get
            {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SwapSides
        {
            get
            {
                object obj = ResourceManager.GetObject("SwapSides", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToggleInputOutput
        {
            get
            {
                object obj = ResourceManager.GetObject("ToggleInputOutput", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToggleSetManager
        {
            get
            {
                object obj = ResourceManager.GetObject("ToggleSetManager", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Unlocked
        {
            get
            {
                object obj = ResourceManager.GetObject("Unlocked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Looked up by the name "Validate" like the others, so renaming the resource entry without
        /// updating this string makes the property return null.
        /// </summary>
        internal static System.Drawing.Bitmap Validate
        {
            get
            {
                object obj = ResourceManager.GetObject("Validate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

namespace dbCompare.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.8.0." +
        "0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        /// <summary>
        /// Created once, when the type is first used, and wrapped by
        /// ApplicationSettingsBase.Synchronized so that access to setting values is synchronized
        /// across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Returns the same synchronized instance on every read, so all parts of the program share
        /// one settings object.
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
