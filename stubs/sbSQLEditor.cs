// Stand-in for DaldaTra.SQLEditor.sbSQLEditor, the maker's SQL editor control built on Actipro's
// SyntaxEditor, which cannot be had: a plain multi-line text box with the members the program
// calls. A typed Tab follows the tab options; the other display options are kept but change
// nothing in a text box.
using System.Text;
using System.Windows.Forms;
using DaldaTra.Database;

namespace DaldaTra.SQLEditor
{
    public class sbSQLEditor : UserControl
    {
        private readonly TextBox _text = new TextBox();

        public sbSQLEditor()
        {
            _text.Multiline = true;
            _text.AcceptsTab = true;
            _text.AcceptsReturn = true;
            _text.WordWrap = false;
            _text.ScrollBars = ScrollBars.Both;
            _text.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f);
            _text.Dock = DockStyle.Fill;
            _text.KeyDown += this.Handle_text_KeyDown;
            this.Controls.Add(_text);
        }

        /// <summary>A typed Tab becomes usrTabSize spaces when usrIsAutoConvertTabsToSpaces is on.</summary>
        private void Handle_text_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Tab || !usrIsAutoConvertTabsToSpaces) return;
            _text.SelectedText = new string(' ', usrTabSize);
            e.SuppressKeyPress = true;
        }

        public string usrText
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        /// <summary>The text without its SQL comments (-- to the line's end, and /* */); quoted text is kept as is.</summary>
        public string usrTextNoComment
        {
            get
            {
                string sql = _text.Text;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < sql.Length; i++)
                {
                    char c = sql[i];
                    if (c == '\'' || c == '"')
                    {
                        int end = sql.IndexOf(c, i + 1);
                        if (end < 0) end = sql.Length - 1;
                        sb.Append(sql, i, end - i + 1);
                        i = end;
                    }
                    else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                    {
                        while (i < sql.Length && sql[i] != '\n' && sql[i] != '\r') i++;
                        i--;
                    }
                    else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                    {
                        int end = sql.IndexOf("*/", i + 2);
                        i = end < 0 ? sql.Length : end + 1;
                        sb.Append(' ');
                    }
                    else sb.Append(c);
                }
                return sb.ToString();
            }
        }

        /// <summary>The database whose schema the editor offers; null when none is loaded.</summary>
        public clsDatabase usrDatabase { get; set; }

        public int usrTabSize { get; set; }
        public bool usrIsOutlining { get; set; }
        public bool usrIsToolStripVisible { get; set; }
        public bool usrIsStatusStripVisible { get; set; }
        public bool usrIsIndicatorMarginVisible { get; set; }
        public bool usrIsAutoConvertTabsToSpaces { get; set; }
        public bool usrIsLineNumberMarginVisible { get; set; }
        public bool usrAreIndentationLinesVisible { get; set; }
        public bool usrIsCurrentLineHighlightingEnabled { get; set; }
        public bool usrIsConfigureForDbView { get; set; }
        public bool usrIsVirtualSpaceAtLineEndEnabled { get; set; }
    }
}
