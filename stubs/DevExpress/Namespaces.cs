// Stands in for the DevExpress control library: namespaces the first commit imports but takes no
// type from. A namespace exists only where a type does, so each holds one internal marker.
namespace DevExpress.LookAndFeel { internal static class Namespace { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class Namespace { } }
namespace DevExpress.XtraEditors.ViewInfo { internal static class Namespace { } }
namespace DevExpress.XtraEditors.Drawing { internal static class Namespace { } }
namespace DevExpress.XtraBars.Alerter { internal static class Namespace { } }
