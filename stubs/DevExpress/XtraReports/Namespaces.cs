// Stand-in for DevExpress (not served by any registry): namespaces that report files import but
// use no type of. Each holds one internal marker so that the imports resolve.
namespace DevExpress.XtraPrinting.Localization { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Preview { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrintingLinks { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.Serialization { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.UI.PivotGrid { internal static class NamespaceMarker { } }
namespace DevExpress.Export { internal static class NamespaceMarker { } }
namespace DevExpress.Printing.ExportHelpers { internal static class NamespaceMarker { } }
