// Stand-in for Actipro's commercial SyntaxEditor control, which cannot be had: a multi-line text
// box with the members the program sets.
using System.Windows.Forms;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor
{
    public class SyntaxEditor : TextBox
    {
        private readonly EditorDocument _document = new EditorDocument();

        public SyntaxEditor()
        {
            this.Multiline = true;
            this.ScrollBars = ScrollBars.Vertical;
        }

        public bool CanSplitHorizontally { get; set; }

        public EditorDocument Document
        {
            get { return _document; }
        }
    }

    public class EditorDocument
    {
        public bool AutoConvertTabsToSpaces { get; set; }
    }
}
