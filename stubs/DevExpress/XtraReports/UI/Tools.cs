// Stand-in for DevExpress XtraReports (not served by any registry): the print tool that previews
// and prints a report, the designer tool, and the designer extensions that reports register.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public class ReportPrintTool : IDisposable
    {
        private readonly XtraReport report;
        // Read by name through reflection by the parameters form: one entry a visible parameter.
        private readonly List<ParameterInfo> parametersInfo;

        public ReportPrintTool(XtraReport report)
        {
            this.report = report;
            parametersInfo = new List<ParameterInfo>();
        }

        /// <summary>Prepares an editor for each visible parameter given.</summary>
        public void ApproveParameters(Parameter[] parameters, bool requestParameters)
        {
            parametersInfo.Clear();
            parametersInfo.AddRange(parameters.Where(p => p.Visible).Select(p => new ParameterInfo(p, Native.ParametersControl.CreateEditor(p))));
        }

        public XtraReport Report => report;
        public bool AutoShowParametersPanel { get; set; } = true;
        public PrintingSystemBase PrintingSystem => report.PrintingSystem;

        public void ShowPreview() => report.ShowPreview();

        public void ShowPreviewDialog() => report.ShowPreviewDialog();

        public DialogResult PrintDialog() => report.PrintDialog();

        public void Print() => report.Print();

        public void Print(string printerName) => report.Print(printerName);

        public void Dispose() { }
    }

    /// <summary>The visual report designer is not part of this stand-in; opening it says so.</summary>
    public class ReportDesignTool : IDisposable
    {
        public ReportDesignTool(XtraReport report) { Report = report; }

        public XtraReport Report { get; }

        public void ShowDesignerDialog() => ShowDesigner();

        public void ShowDesigner()
            => MessageBox.Show("El diseñador de reportes no está disponible en esta instalación.", Report.DisplayName ?? Report.Name,
                MessageBoxButtons.OK, MessageBoxIcon.Information);

        public void Dispose() { }
    }
}

namespace DevExpress.XtraReports.Extensions
{
    /// <summary>A designer extension: parameter types it offers and how it stores their values.</summary>
    public abstract class ReportDesignExtension
    {
        private static readonly Dictionary<string, ReportDesignExtension> Extensions = new Dictionary<string, ReportDesignExtension>();

        public static void RegisterExtension(ReportDesignExtension extension, string contextName) => Extensions[contextName] = extension;

        public static ReportDesignExtension GetExtension(string contextName)
            => Extensions.TryGetValue(contextName, out var extension) ? extension : null;

        public virtual void AddParameterTypes(IDictionary<Type, string> dictionary) { }

        protected virtual bool CanSerialize(object data) => false;

        protected virtual string SerializeData(object data, UI.XtraReport report) => null;

        protected virtual bool CanDeserialize(string value, string typeName) => false;

        protected virtual object DeserializeData(string value, string typeName, UI.XtraReport report) => null;
    }
}
