/*
 * Maps display names in property operands back to data-member paths, as the reverse of
 * DisplayNameExpressionStringVisitor. Names containing "<parametersDatasourceName>." are mapped to
 * "Parameters." paths. Other names are resolved through an XRDataContext built from the report's
 * calculated fields only. GetDataTypeFromDataMember uses the same kind of context to find the type
 * of a member path.
 */
using DevExpress.Data.Filtering;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.Native.Data;
using DevExpress.XtraReports.UI;
using System;
using System.Security;
using DevExpress.Data.Browsing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Native.Parameters;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Clase interna del subreporte
    /// </summary>
    public class RealNameExpressionStringVisitor : ClientCriteriaVisitorBase
    {
        private string parametersDatasourceName;
        private XtraReport reportBase;

        public RealNameExpressionStringVisitor(XtraReport reportBase, string parametersDatasourceName)
        {
            this.parametersDatasourceName = parametersDatasourceName;
            this.reportBase = reportBase;
        }

        public override CriteriaOperator Visit(DevExpress.Data.Filtering.OperandProperty theOperand)
        {
            string realName = GetDataMemberFromDisplayName(reportBase, parametersDatasourceName, "", theOperand.PropertyName);
            // Only null counts as unresolved, so an empty result replaces the name.
            theOperand.PropertyName = realName != null ? realName : theOperand.PropertyName;
            return theOperand;
        }

        public static string GetDataMemberFromDisplayName(XtraReport report, string parametesDataSourceName, string dataMember, string displayName)
        {
            // The match ignores case and may sit anywhere in the name: with
            // parametesDataSourceName "Params", "Params.Year" becomes "Parameters.Year".
            if (displayName.IndexOf(parametesDataSourceName + '.', StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return "Parameters." + displayName.Substring(displayName.IndexOf(parametesDataSourceName + '.', StringComparison.InvariantCultureIgnoreCase) + (parametesDataSourceName + '.').Length);
            }
            using (XRDataContext context = new XRDataContext(report.CalculatedFields, true))
            {
                string dataMemberName = context.GetDataMemberFromDisplayName(report.DataSource, dataMember, displayName);
                // If the lookup relative to dataMember finds nothing, it is retried from the data
                // source root.
                if (string.IsNullOrEmpty(dataMemberName) && !string.IsNullOrEmpty(dataMember) && !string.IsNullOrEmpty(displayName))
                {
                    dataMemberName = context.GetDataMemberFromDisplayName(report.DataSource, "", displayName);
                }
                return dataMemberName;
            }
        }

        public static Type GetDataTypeFromDataMember(XtraReport report, string dataMember)
        {
            // The context is disposed once the type has been read from the report's data source.
            using (XRDataContext context = new XRDataContext(report.CalculatedFields, true))
            {
                return context.GetPropertyType(report.DataSource, dataMember);
            }
        }
    }
}
