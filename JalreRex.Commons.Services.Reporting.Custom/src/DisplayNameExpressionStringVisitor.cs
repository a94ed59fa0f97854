/*
 * Rewrites the property operands of a DevExpress criteria expression so that data-member paths
 * become display names. Visit changes each OperandProperty in place through
 * GetDataMemberDisplayName. Names containing "Parameters." are turned into the given parameters
 * data source name plus the rest of the path. All other names are looked up through an
 * XRDataContext built from the report's calculated fields and parameters.
 * RealNameExpressionStringVisitor performs the reverse mapping.
 */
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.Native.Data;
using DevExpress.XtraReports.UI;
using System;
using System.Security;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Clase intenra del Subreporte
    /// </summary>
    public class DisplayNameExpressionStringVisitor : ClientCriteriaVisitorBase
    {
        private XtraReport reportBase;
        private string parametersDatasourceName;

        /// <summary>
        /// Crear una instancia de la clase DisplayNameExpressionStringVisitor
        /// </summary>
        /// <param name="reportBase"></param>
        /// <param name="parametersDatasourceName"></param>
        public DisplayNameExpressionStringVisitor(XtraReport reportBase, string parametersDatasourceName)
        {
            this.reportBase = reportBase;
            this.parametersDatasourceName = parametersDatasourceName;
        }

        /// <summary>
        /// Visitante
        /// </summary>
        /// <param name="theOperand"></param>
        /// <returns></returns>
        public override CriteriaOperator Visit(DevExpress.Data.Filtering.OperandProperty theOperand)
        {
            // An empty dataMember makes the lookup start at the data source root; the operand
            // object itself is mutated and returned.
            theOperand.PropertyName = GetDataMemberDisplayName(reportBase, parametersDatasourceName, "", theOperand.PropertyName);
            return theOperand;
        }

        public static string GetDataMemberDisplayName(XtraReport report, string parametersDatasourceName, string dataMember, string dataMemberName)
        {
            // The match ignores case and may sit anywhere, so any text before the first
            // "Parameters." is dropped: with parametersDatasourceName "Params", "Parameters.Year"
            // becomes "Params.Year".
            if (dataMemberName.IndexOf("Parameters.", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return parametersDatasourceName + '.' + dataMemberName.Substring(dataMemberName.IndexOf("Parameters.", StringComparison.InvariantCultureIgnoreCase) + "Parameters.".Length);
            }
            using (XRDataContext context = new XRDataContext(report.CalculatedFields, report.Parameters, true))
            {
                string displayName = context.GetDataMemberDisplayName(report.DataSource, dataMember, dataMemberName);
                // If the lookup relative to dataMember finds nothing, it is retried from the root;
                // the result can still be null or empty.
                if (String.IsNullOrEmpty(displayName) && !String.IsNullOrEmpty(dataMember) && !String.IsNullOrEmpty(dataMemberName))
                {
                    displayName = context.GetDataMemberDisplayName(report.DataSource, "", dataMemberName);
                }
                return displayName;
            }
        }
    }
}
