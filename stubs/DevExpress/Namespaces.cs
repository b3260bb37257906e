// Stands in for the DevExpress control library: namespaces the first commit imports but takes no
// type from. A namespace exists only where a type does, so each holds one internal marker.
namespace DevExpress.LookAndFeel { internal static class Namespace { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class Namespace { } }
namespace DevExpress.XtraEditors.ViewInfo { internal static class Namespace { } }
namespace DevExpress.XtraEditors.Drawing { internal static class Namespace { } }
namespace DevExpress.XtraBars.Alerter { internal static class Namespace { } }
// Skeleton: namespaces whose types are still to come.
namespace DevExpress.XtraEditors { internal static class Namespace { } }
namespace DevExpress.XtraEditors.Controls { internal static class Namespace { } }
namespace DevExpress.XtraEditors.Repository { internal static class Namespace { } }
namespace DevExpress.XtraBars { internal static class Namespace { } }
namespace DevExpress.XtraBars.Ribbon { internal static class Namespace { } }
namespace DevExpress.XtraBars.Ribbon.ViewInfo { internal static class Namespace { } }
namespace DevExpress.XtraBars.Ribbon.Gallery { internal static class Namespace { } }
namespace DevExpress.XtraGrid { internal static class Namespace { } }
namespace DevExpress.XtraGrid.Columns { internal static class Namespace { } }
namespace DevExpress.XtraGrid.Views.Base { internal static class Namespace { } }
namespace DevExpress.XtraGrid.Views.Grid { internal static class Namespace { } }
namespace DevExpress.XtraRichEdit { internal static class Namespace { } }
namespace DevExpress.XtraRichEdit.API.Native { internal static class Namespace { } }
namespace DevExpress.XtraSplashScreen { internal static class Namespace { } }
namespace DevExpress.XtraTab { internal static class Namespace { } }
namespace DevExpress.XtraTreeList { internal static class Namespace { } }
namespace DevExpress.XtraTreeList.Columns { internal static class Namespace { } }
namespace DevExpress.XtraTreeList.Nodes { internal static class Namespace { } }
