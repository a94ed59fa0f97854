/*
 * Rewrites a criteria expression so that it can be evaluated against the band's report DataMember.
 * A property from another source is replaced by a calculated field that servicioTraduccion
 * creates. A custom function that EsFuncionSuma accepts is turned into a summary label on the
 * band, and the call is replaced by a calculated field that reads that label. While visiting,
 * minSummaryRunning keeps the narrowest running scope among the labels created, and it goes on
 * accumulating across calls on the same instance.
 */
using DevExpress.Data.Filtering;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Clase interna del Subreporte
    /// </summary>
    internal class ProcessExpressionVisitor : ClientCriteriaVisitorBase
    {
        /// <summary>
        /// The band's Report.DataMember is the source that references are resolved against, and
        /// summary labels are placed on this band.
        /// </summary>
        private Band band;
        private ServicioTraduccionBaseAReporte servicioTraduccion;

        /// <summary>
        /// Obtiene y establece el menor SummaryRunning
        /// </summary>
        public SummaryRunning minSummaryRunning;

        /// <summary>
        /// Crear una instancia de la clase ProcessExpressionVisitor
        /// </summary>
        /// <param name="servicioTraduccion"></param>
        /// <param name="band"></param>
        public ProcessExpressionVisitor(ServicioTraduccionBaseAReporte servicioTraduccion, Band band)
        {
            this.band = band;
            this.servicioTraduccion = servicioTraduccion;
        }

        public override CriteriaOperator Visit(OperandProperty theOperand)
        {
            string source = "";
            string propertyName = theOperand.PropertyName;
            // The name is split at its first dot into a source and a path: with DataMember
            // "Orders", "Orders.Total" becomes "Total". A name without a dot has an empty source.
            if (theOperand.PropertyName.IndexOf(".") >= 0)
            {
                source = theOperand.PropertyName.Substring(0, theOperand.PropertyName.IndexOf("."));
                propertyName = theOperand.PropertyName.Substring(theOperand.PropertyName.IndexOf(".") + 1);
            }
            if (string.Compare(band.Report.DataMember, source, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                string.Compare(source, "Parameters", true, CultureInfo.InvariantCulture) != 0)
            {
                // The full original name, prefix included, is handed over, and the call is
                // replaced by a reference to the new field: with DataMember "Orders",
                // "Customer.Name" becomes the calculated field's name.
                CalculatedField field = servicioTraduccion.CreateCalculateFieldToResolveProperty(band.Report.DataMember, theOperand.PropertyName);
                return new OperandProperty(field.Name);
            }
            else
            {
                if (string.Compare(source, "Parameters", true, CultureInfo.InvariantCulture) != 0)
                {
                    // Only same-source references lose their prefix; "Parameters." references are
                    // returned unchanged.
                    theOperand.PropertyName = propertyName;
                }
                return theOperand;
            }
        }

        public override CriteriaOperator Visit(FunctionOperator theOperator)
        {
            // A custom function is expected to carry its name as a string OperandValue in
            // Operands[0]. The summary branch also needs an argument at Operands[1], and any
            // operands after it are ignored.
            if (theOperator.OperatorType == FunctionOperatorType.Custom &&
                ServicioTraduccionBaseAReporte.EsFuncionSuma((string)((OperandValue)theOperator.Operands[0]).Value) && theOperator.Operands.Count > 1)
            {
                CriteriaOperator theOperand = theOperator.Operands[1];
                // The argument is visited first so that cross-source properties inside it are
                // already calculated fields. If the argument is still an expression such as
                // [A]*[B], its text is wrapped in a new calculated field so the summary binds to a
                // single field name.
                theOperand = theOperand.Accept(this);
                if (!(theOperand is OperandProperty))
                {
                    CalculatedField field = servicioTraduccion.CreateCalculatedFieldForExpression(band.Report.DataMember, theOperand.ToString());
                    theOperand = new OperandProperty(field.Name);
                }
                XRLabel control = servicioTraduccion.CreateLabelWithSummary(band, (string)((OperandValue)theOperator.Operands[0]).Value, ((OperandProperty)theOperand).PropertyName);
                // Each new summary narrows the scope recorded so far.
                minSummaryRunning = MinSummaryRunning(minSummaryRunning, RealSummaryRunning(control));
                return new OperandProperty(servicioTraduccion.CreateCalculatedFieldWithSumary(band.Report.DataMember, control).Name);
            }
            else
            {
                // Any other function is rebuilt with the same operator type and every operand
                // visited, so summaries nested deeper are still found.
                List<CriteriaOperator> operands = new List<CriteriaOperator>();
                foreach (CriteriaOperator theOperand in theOperator.Operands)
                {
                    CriteriaOperator newOperand = theOperand.Accept(this);
                    operands.Add(newOperand);
                }
                return new FunctionOperator(theOperator.OperatorType, operands);
            }
        }

        /// <summary>
        /// Orders scopes Group &lt; Page &lt; Report and returns the smaller, with None acting as
        /// "no value": (Page, Group) gives Group, and (None, Report) gives Report.
        /// </summary>
        private SummaryRunning MinSummaryRunning(SummaryRunning summaryRunning1, SummaryRunning summaryRunning2)
        {
            if (summaryRunning1 == SummaryRunning.None) return summaryRunning2;
            if (summaryRunning2 == SummaryRunning.None) return summaryRunning1;
            if (summaryRunning1 == SummaryRunning.Group)
            {
                if (summaryRunning2 == SummaryRunning.Page || summaryRunning2 == SummaryRunning.Report) return summaryRunning1;
                return summaryRunning2;
            }
            if (summaryRunning1 == SummaryRunning.Page && summaryRunning2 == SummaryRunning.Report) return summaryRunning1;
            else return summaryRunning2;
        }

        private SummaryRunning RealSummaryRunning(XRLabel control)
        {
            // A Report-scoped running sum or percentage on a page or margin band is counted as
            // Page scope; any other label keeps its declared Running.
            if (control.Summary.Running == SummaryRunning.Report && (control.Band is PageBand || control.Band is MarginBand))
            {
                if (control.Summary.Func == SummaryFunc.RunningSum || control.Summary.Func == SummaryFunc.Percentage) return SummaryRunning.Page;
            }
            return control.Summary.Running;
        }
    }
}
