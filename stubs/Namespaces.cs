// Stand-in: namespaces of the DaldaTra library, FileHelper, sbDatabaseAccess and Actipro's
// editor that the program imports but takes nothing from. Empty declarations let the imports
// resolve.
namespace DaldaTra { }
namespace DaldaTra.StandardFunctions { }
namespace DaldaTra.Database.CommonControls { }
namespace DaldaTra.SQLServer2005Extract { }
namespace DaldaTra.Controls { }
namespace DaldaTra.Controls.sbGroupTreeView { }
namespace DaldaTra.DataCompare { }
namespace DaldaTra.Windows { }
namespace DaldaTra.Windows.HTML { }
namespace FileHelper { }
namespace sbDatabaseAccess { }
namespace ActiproSoftware.Text { }
namespace ActiproSoftware.Text.Utility { }
namespace ActiproSoftware.Text.WinForms { }
