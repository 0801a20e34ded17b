// Stand-in for DevExpress namespaces that the program's files import without using one of their types
// (XtraTab, XtraTreeList.Nodes, XtraGrid.Views.Grid.ViewInfo, XtraGrid.Views.Card/Layout, XtraGrid.Repository, XtraLayout.Helpers,
// Data.Filtering, DevExpress.Schedule, XtraRichEdit.Export): each holds one type of that namespace so the imports compile.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { public class GridHitInfo { } }
namespace DevExpress.XtraTab { public class XtraTabControl : System.Windows.Forms.TabControl { } }
namespace DevExpress.XtraTreeList.Nodes { public class TreeListNode { } }
namespace DevExpress.XtraGrid.Views.Card { public class CardView : DevExpress.XtraGrid.Views.Grid.GridView { } }
namespace DevExpress.XtraGrid.Views.Layout { public class LayoutView : DevExpress.XtraGrid.Views.Grid.GridView { } }
namespace DevExpress.XtraGrid.Views.Layout.Events { public class LayoutViewCustomCardLayoutEventArgs : System.EventArgs { } }
namespace DevExpress.XtraGrid.Repository { public class RepositoryItemGridLookUpEditBase : DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit { } }
namespace DevExpress.XtraLayout.Helpers { public class LayoutGroupHandler { } }
namespace DevExpress.Data.Filtering { public abstract class CriteriaOperator { } }
namespace DevExpress.Schedule { public class WorkDay { } }
namespace DevExpress.XtraRichEdit.Export { public class HtmlDocumentExporterOptions { } }
