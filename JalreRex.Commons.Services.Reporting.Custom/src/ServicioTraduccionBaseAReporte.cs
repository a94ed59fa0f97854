/*
 * Turns a base report's label expressions into DevExpress bindings, calculated fields and
 * summaries, and then trims the printed document. The constructor links this service to the root
 * report, collects that report and every nested detail report, and hooks AfterPrint.
 * CreateBindingForExpression parses each label expression and handles it in one of five ways: page
 * info, a direct binding, a Suma/ASuma summary, an expression evaluated from summaries, or a new
 * calculated field. The helper methods add every calculated field to the root report and number
 * the generated names with shared counters. Hidden summary labels store their values in a
 * dictionary that summary calculated fields read back, and their bricks are removed after
 * printing; for Excel output, growable label fonts shrink by one point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.Data.Browsing;
using System.Globalization;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraReports.Native;
using System.Data;
using JalreRex.Commons.Services.Reporting.Custom;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    public class ServicioTraduccionBaseAReporte
    {
        /// <summary>
        /// Name prefixes for generated labels and calculated fields; each is followed by the
        /// matching counter value, so the first one gets the suffix 1.
        /// </summary>
        public const string LabelSummaryText = "LabelSummary";
        public const string CalculatedFieldSummaryText = "CalculatedFieldSummary";
        public const string CalculatedFieldExpressionText = "CalculatedFieldExpression";
        public const string CalculatedFieldToResolveText = "CalculatedFieldToResolve";

        /// <summary>
        /// Root report; every calculated field created here goes into its CalculatedFields, even
        /// when its data member belongs to a nested detail report.
        /// </summary>
        protected ReportTelrovikBase report;
        protected ReportTarget reportTarget;

        /// <summary>
        /// Root report first, then each DetailReportBand found depth-first; filled once in the
        /// constructor and searched by data member in control_SummaryGetResult.
        /// </summary>
        protected List<XtraReportBase> reports;

        /// <summary>
        /// Lazily filled cache of one evaluator per resolve-property field, so the path is parsed
        /// only on the field's first GetValue.
        /// </summary>
        private Dictionary<CalculatedField, ExpressionEvaluator> expressionsToCalculateFieldToResolveProperty;
        /// <summary>
        /// Expression text for each label whose summary result is computed by
        /// control_SummaryGetResult; a later call for the same label replaces it.
        /// </summary>
        private Dictionary<XRLabel, string> expresionesForSummaryToControlWithExpressionWithSumaries;
        /// <summary>
        /// Latest summary value per hidden summary label; the keys also mark which label bricks
        /// report_AfterPrint removes.
        /// </summary>
        private Dictionary<XRLabel, object> summaries;

        public ServicioTraduccionBaseAReporte(ReportTelrovikBase report, ReportTarget reportTarget)
        {
            // Collections are created before the null check, so they exist even when the
            // constructor throws.
            reports = new List<XtraReportBase>();
            expressionsToCalculateFieldToResolveProperty = new Dictionary<CalculatedField, ExpressionEvaluator>();
            expresionesForSummaryToControlWithExpressionWithSumaries = new Dictionary<XRLabel, string>();
            summaries = new Dictionary<XRLabel, object>();

            if (report == null)
                throw new ArgumentNullException("report");

            this.report = report;
            // Back-reference so the report can reach this service.
            this.report.ServicioTraduccionBaseAReporte = this;
            report.AfterPrint += new EventHandler(report_AfterPrint);
            // Must run after this.report is set; bands added to the report later are not
            // collected.
            SearchReports(this.report);

            this.reportTarget = reportTarget;
        }

        /// <summary>
        /// Adds the report, then recurses only into DetailReportBand entries of its own Bands, so a
        /// parent always comes before its nested reports.
        /// </summary>
        void SearchReports(XtraReportBase report)
        {
            reports.Add(report);
            foreach (Band band in report.Bands)
            {
                if (band is DetailReportBand)
                    SearchReports((band as DetailReportBand));
            }
        }

        public int CountLabels { get; set; }

        /// <summary>
        /// This counter and the next three are pre-incremented by the Create methods before naming,
        /// and they only grow, which keeps generated names unique per instance.
        /// </summary>
        public int CountCalculatedFieldsExpression { get; set; }

        public int CountLabelsSummary { get; set; }

        public int CountCalculatedFieldsSummary { get; set; }

        public int CountCalculatedFieldsToResolve { get; set; }

        void report_AfterPrint(object sender, EventArgs e)
        {
            // Removes the printed bricks of hidden summary labels; only label bricks directly
            // inside a page's composite bricks are checked, and ToArray takes a snapshot so Remove
            // does not disturb the loop.
            foreach (var page in report.PrintingSystem.Document.Pages)
                foreach (var childBrick in ((Page)page).InnerBricks)
                    if (childBrick is CompositeBrick)
                        foreach (var brick in (childBrick as CompositeBrick).InnerBricks.ToArray())
                            if (brick is LabelBrick)
                            {
                                var labelBrick = (brick as LabelBrick);
                                if (summaries.Keys.Contains((IBrickOwner)labelBrick.BrickOwner))
                                    (childBrick as CompositeBrick).InnerBricks.Remove(labelBrick);
                            }


            // For Excel, label bricks whose owning XRLabel can grow are collected across the whole
            // document, including those nested in panel bricks, and are then shrunk.
            if (reportTarget == ReportTarget.Excel)
            {
                List<LabelBrick> bricksMultiLine = new List<LabelBrick>();

                DocumentBrickEnumerator brickEnumerator = new DocumentBrickEnumerator(report.PrintingSystem.Document);
                while (brickEnumerator.MoveNext())
                {
                    var brick = brickEnumerator.Brick;
                    // An exact type match, so types derived from LabelBrick are skipped here,
                    // while any PanelBrick is searched recursively.
                    if (brick.GetType() == typeof(LabelBrick))
                    {
                        var labelBrick = (brickEnumerator.Brick as LabelBrick);
                        if ((labelBrick.BrickOwner as XRLabel).CanGrow)
                            bricksMultiLine.Add(labelBrick);
                    }
                    else if (brickEnumerator.Brick is PanelBrick)
                        BuscaMultilineLabelBricks(brickEnumerator.Brick as PanelBrick, bricksMultiLine);
                }

                // Each font is replaced by a new one that is one point smaller, e.g. 10pt becomes
                // 9pt, with the same family and style.
                foreach (LabelBrick b in bricksMultiLine)
                    b.Font = new Font(b.Font.FontFamily, (b.Font.SizeInPoints - 1), b.Font.Style);
            }
        }

        /// <summary>
        /// Same exact-type test as the Excel pass, recursing through panels inside panels to any
        /// depth.
        /// </summary>
        private void BuscaMultilineLabelBricks(PanelBrick panelBrick, List<LabelBrick> bricksMultiLine)
        {
            foreach (var brick in panelBrick.Bricks)
            {
                if (brick.GetType() == typeof(LabelBrick))
                {
                    var labelBrick = (brick as LabelBrick);
                    if ((labelBrick.BrickOwner as XRLabel).CanGrow)
                        bricksMultiLine.Add(labelBrick);
                }
                else if (brick is PanelBrick)
                    BuscaMultilineLabelBricks(brick as PanelBrick, bricksMultiLine);
            }
        }

        /// <summary>
        /// Para crear las bindings tenemos en cuenta:
        /// 
        /// * Si la propiedad empieza por 'Info' entonces es la función dessarrollada XPageInfo
        /// 
        /// * Si la expresión es 'Suma' o 'ASuma' entonces haremos los cálculos directamente y cambiamos el código de la expresión.
        ///   En caso de 'ASuma' además añadiremos un Summary.
        /// 
        /// * Si la expresión no tiene operador de evaluación crearemos una propiedad calculada para evaluarla,
        ///   y haremos un bindin con esa propiedad.
        ///   
        /// * En caso restante la expresión es solamente un operando, con lo que no tenemos que calcular nada
        /// </summary>
        public void CreateBindingForExpression(XRLabel control, string realExpression, string numberFormat)
        {
            // Unknown function names are parsed as custom FunctionOperators whose Operands[0]
            // holds the name as an OperandValue, which every test below relies on.
            var expression = CriteriaOperator.Parse(realExpression);
            string targetProperty = null;

            // Chequea Información Página
            if (expression is FunctionOperator && (((FunctionOperator)expression).OperatorType == FunctionOperatorType.Custom) &&
                (string)((OperandValue)((FunctionOperator)expression).Operands[0]).Value == "InfoPagina")
            {
                // Page info match is case-sensitive, unlike the sum names; the child XRPageInfo
                // shows page N of total and takes the optional second string operand as its format
                // when it is not empty.
                var pageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
                pageInfo.PageInfo = PageInfo.NumberOfTotal;
                if (((FunctionOperator)expression).Operands.Count > 1 && !string.IsNullOrEmpty((string)((OperandValue)((FunctionOperator)expression).Operands[1]).Value))
                    pageInfo.Format = (string)((OperandValue)((FunctionOperator)expression).Operands[1]).Value;

                pageInfo.WidthF = control.WidthF;
                pageInfo.HeightF = control.HeightF;
                control.Controls.Add(pageInfo);

                // Returns early: no binding and no Tag are set for page info.
                return;
            }

            // Chequea vinculación directa / Propiedad única
            if (expression is OperandProperty)
            {
                // A bare property such as [Importe] binds Text straight to that name.
                targetProperty = ((OperandProperty)expression).PropertyName;
            }
            // Chequea 'ASuma' o 'Suma'
            else if (expression is FunctionOperator && ((FunctionOperator)expression).OperatorType == FunctionOperatorType.Custom &&
                EsFuncionSuma((string)((OperandValue)((FunctionOperator)expression).Operands[0]).Value))
            {
                // Operands[1] is the value to sum; any further operands are ignored.
                var parameterToSum = ((FunctionOperator)expression).Operands[1];
                if (!(parameterToSum is OperandProperty))
                {
                    // A compound argument is rewritten by the visitor for the control's band and
                    // moved into a calculated field, so the summary sums a single field.
                    var visitor = new ProcessExpressionVisitor(this, control.Band);
                    parameterToSum = parameterToSum.Accept(visitor);

                    // The path is prefixed with the data member, e.g. data member Lines and the
                    // first such field give Lines.CalculatedFieldExpression1.
                    var calculatedField = CreateCalculatedFieldForExpression(control.Band.Report.DataMember, parameterToSum.ToString());
                    targetProperty = control.Band.Report.DataMember + "." + calculatedField.Name;
                }
                else
                    targetProperty = ((OperandProperty)((FunctionOperator)expression).Operands[1]).PropertyName;
                // For ASuma([Importe]) the label is bound to Importe and gets a Custom summary;
                // for Suma it gets a Sum summary.
                CreateSummaryInControl(control, (string)((OperandValue)((FunctionOperator)expression).Operands[0]).Value, numberFormat);
                // Tag keeps the unparsed expression text.
                control.Tag = realExpression;
            }
            else
            {
                //Comprueba si es una expresión mas compleja que una propiedad sola
                var visitor = new ProcessExpressionVisitor(this, control.Band);
                // Anything else is rewritten by the visitor, which also records the smallest
                // summary range it met.
                expression = expression.Accept(visitor);
                var expressionString = CriteriaOperator.ToString(expression);

                // When the expression uses summaries, no binding is made because targetProperty
                // stays null; the label's summary result is computed from the stored expression
                // string.
                if (visitor.minSummaryRunning != DevExpress.XtraReports.UI.SummaryRunning.None)
                {
                    CreateSummaryToControlWithExpressionWithSumaries(control, expressionString, visitor.minSummaryRunning, numberFormat);
                }
                else
                {
                    // Without summaries, the whole rewritten expression becomes a calculated field
                    // bound through the data member path.
                    var calculatedField = CreateCalculatedFieldForExpression(control.Band.Report.DataMember, expressionString);
                    targetProperty = control.Band.Report.DataMember + "." + calculatedField.Name;
                }

                control.Tag = realExpression;
            }

            if (targetProperty != null)
                control.DataBindings.Add(new XRBinding("Text", null, targetProperty, numberFormat));
        }

        public XRControl DuplicateControl(XRControl source)
        {
            // Requires a public parameterless constructor on the control's runtime type.
            XRControl dest = (XRControl)source.GetType().GetConstructor(Type.EmptyTypes).Invoke(null);
            CopyProperties(source, dest, true);
            // Iterates over an ArrayList copy of the children; each child is duplicated
            // recursively, bindings included, and added to the copy.
            foreach (XRControl child in new ArrayList(source.Controls))
            {
                XRControl copyChild = DuplicateControl(child);
                dest.Controls.Add(copyChild);
            }
            return dest;
        }

        public void CopyProperties(XRControl source, XRControl target, bool copiaBindings)
        {
            // The property list comes from the target's type but values are read from the source,
            // so both must expose the same properties; apart from string, Image and Font,
            // reference-type properties are not copied, and Name and Index are kept.
            foreach (PropertyInfo pi in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (pi.PropertyType.IsValueType || pi.PropertyType == typeof(string) ||
                    pi.PropertyType.FullName == "System.Drawing.Image" ||
                    pi.PropertyType.FullName == "System.Drawing.Font")
                    if (pi.CanWrite && pi.Name != "Index" && pi.Name != "Name")
                    {
                        object value = pi.GetValue(source, null);
                        pi.SetValue(target, value, null);
                    }

            if (copiaBindings)
                foreach (XRBinding binding in source.DataBindings)
                {
                    // Each binding is recreated with the same property, source, member and format
                    // instead of being shared.
                    target.DataBindings.Add(new XRBinding(binding.PropertyName, binding.DataSource, binding.DataMember, binding.FormatString));
                    var sourceXRLabel = source as XRLabel;
                    var targetXRLabel = target as XRLabel;
                    // The running summary is copied inside the binding loop, so an unbound label
                    // keeps no summary and a label with two bindings gets a new copy twice.
                    if (sourceXRLabel != null && targetXRLabel != null && sourceXRLabel.Summary != null && sourceXRLabel.Summary.Running != SummaryRunning.None)
                    {
                        XRSummary summary1 = new XRSummary(sourceXRLabel.Summary.Running, sourceXRLabel.Summary.Func, sourceXRLabel.Summary.FormatString);
                        summary1.IgnoreNullValues = sourceXRLabel.Summary.IgnoreNullValues;
                        targetXRLabel.Summary = summary1;
                    }
                }

            // Size is set again after the loop from the source.
            target.WidthF = source.WidthF;
            target.HeightF = source.HeightF;
            // The Tag object is shared with the source, not copied.
            target.Tag = source.Tag;
        }


        public CalculatedField CreateCalculatedFieldForExpression(string dataMember, string expression)
        {
            var calculatedField = new CalculatedField();
            calculatedField.DataSource = this.report.DataSource;
            calculatedField.DataMember = dataMember;
            calculatedField.Expression = expression;
            // Pre-increment gives names such as CalculatedFieldExpression1, then
            // CalculatedFieldExpression2.
            calculatedField.Name = string.Format("{0}{1}", CalculatedFieldExpressionText, ++CountCalculatedFieldsExpression);
            report.CalculatedFields.Add(calculatedField);
            return calculatedField;
        }

        /// <summary>
        /// Este método crea una propiedad calculada para resolver el enlace a una propiedad de la forma DataMember.Propiedad
        /// o DataMember1.DataMember2.Propiedad etc
        /// </summary>
        /// <param name="property">DataMember.Propiedad o DataMember1.DataMember2.Propiedad</param>
        public CalculatedField CreateCalculateFieldToResolveProperty(string dataMember, string property)
        {
            // Expression here holds the property path, which the GetValue handler reads back to
            // find the value.
            var calculatedFieldToResolveProperty = new CalculatedField();
            calculatedFieldToResolveProperty.DataSource = this.report.DataSource;
            calculatedFieldToResolveProperty.DataMember = dataMember;
            calculatedFieldToResolveProperty.Name = string.Format("{0}{1}", CalculatedFieldToResolveText, ++CountCalculatedFieldsToResolve);
            calculatedFieldToResolveProperty.GetValue += CalculateFieldToResolveProperty_GetValue;
            calculatedFieldToResolveProperty.Expression = property;
            report.CalculatedFields.Add(calculatedFieldToResolveProperty);
            return calculatedFieldToResolveProperty;
        }

        private void CalculateFieldToResolveProperty_GetValue(object sender, GetValueEventArgs e)
        {
            var calculatedFieldToResolveProperty = (CalculatedField)sender;
            string dataMemberPath, property;
            // The path is split again on every GetValue; only the evaluator is cached.
            SplitProperty(calculatedFieldToResolveProperty.Expression, calculatedFieldToResolveProperty.DataMember, out dataMemberPath, out property);

            // Uses the current row of the data browser for the path's first segment, so the value
            // follows that list's position.
            var itemToResolveProperty = report.DataContext.GetDataBrowser(report.DataSource, dataMemberPath, true).Current;
            e.Value = GetEvaluatorToField(calculatedFieldToResolveProperty).Evaluate(itemToResolveProperty);
        }

        private ExpressionEvaluator GetEvaluatorToField(CalculatedField calculatedFieldToResolveProperty)
        {
            // Cache hit: returns the evaluator built on an earlier call for this field.
            if (expressionsToCalculateFieldToResolveProperty.ContainsKey(calculatedFieldToResolveProperty))
                return expressionsToCalculateFieldToResolveProperty[calculatedFieldToResolveProperty];

            string dataMemberPath, expression;
            SplitProperty(calculatedFieldToResolveProperty.Expression, calculatedFieldToResolveProperty.DataMember, out dataMemberPath, out expression);

            // The evaluator is built on the properties of the leading data member and the
            // remaining path, e.g. Orders and Customer.Name.
            var container = report.DataContext.GetItemProperties(report.DataSource, dataMemberPath);
            var expressionEvaluator = new ExpressionEvaluator(container, CriteriaOperator.Parse(expression));
            expressionsToCalculateFieldToResolveProperty[calculatedFieldToResolveProperty] = expressionEvaluator;
            return expressionEvaluator;
        }

        /// <summary>
        /// Splits at the first dot only: Orders.Customer.Name gives Orders and Customer.Name, while
        /// Amount with default Lines gives Lines and Amount.
        /// </summary>
        private void SplitProperty(string fullProperty, string defaultDataMember, out string dataMember, out string property)
        {
            if (fullProperty.IndexOf(".") >= 0)
            {
                dataMember = fullProperty.Substring(0, fullProperty.IndexOf("."));
                property = fullProperty.Substring(fullProperty.IndexOf(".") + 1);
            }
            else
            {
                dataMember = defaultDataMember;
                property = fullProperty;
            }
        }

        public CalculatedField CreateCalculatedFieldWithSumary(string dataMember, XRLabel label)
        {
            var calculatedField = new CalculatedField();
            calculatedField.DataSource = this.report.DataSource;
            calculatedField.DataMember = dataMember;
            calculatedField.Name = string.Format("{0}{1}", CalculatedFieldSummaryText, ++CountCalculatedFieldsSummary);
            calculatedField.GetValue += CalculatedFieldWithSumary_GetValue;
            // Expression stores the hidden label's name, which CalculatedFieldWithSumary_GetValue
            // uses to find the label again.
            calculatedField.Expression = label.Name;
            report.CalculatedFields.Add(calculatedField);
            return calculatedField;
        }

        /// <summary>
        /// Copies the field into another report with the same label name and handler; no Name is
        /// set and no counter moves.
        /// </summary>
        public CalculatedField CloneCalculatedFieldWithSumary(XtraReport report, CalculatedField source)
        {
            var calculatedField = new CalculatedField();
            calculatedField.DataSource = source.DataSource;
            calculatedField.DataMember = source.DataMember;
            calculatedField.GetValue += CalculatedFieldWithSumary_GetValue;
            calculatedField.Expression = source.Expression;
            report.CalculatedFields.Add(calculatedField);
            return calculatedField;
        }

        private void CalculatedFieldWithSumary_GetValue(object sender, GetValueEventArgs e)
        {
            var field = (CalculatedField)sender;
            // The label is searched by name in the report being printed, including child controls;
            // before its summary has been calculated, the field yields 0.
            var label = (XRLabel)e.Report.FindControl(field.Expression, true);
            if (summaries.ContainsKey(label))
                e.Value = summaries[label];
            else
                e.Value = 0;
        }

        public void CreateSummaryInControl(XRLabel control, string functionName, string numberFormat)
        {
            XRSummary summary = new XRSummary();
            // Prefix test, ignoring case: ASuma and ASUMAYASUMAH give Custom, while Suma and
            // SUMAYASUMAH give Sum.
            summary.Func = functionName.StartsWith("ASUMA", true, CultureInfo.CurrentCulture) ? SummaryFunc.Custom : SummaryFunc.Sum;

            string dynamicroname = null;
            if (string.Compare(functionName, "SUMAYASUMAH", true) == 0)
                dynamicroname = "SUMAYASUMAH";
            else if (string.Compare(functionName, "ASUMAYASUMAH", true) == 0)
                dynamicroname = "ASUMAYASUMAH";
            // The two combined names add a suffix to the control name, e.g. lblTotal becomes
            // lblTotal_SUMAYASUMAH.
            if (dynamicroname != null)
                control.Name = string.Format("{0}_{1}", control.Name, dynamicroname);

            // A band inside a page or group band always selects Page or Group; a page or group
            // band itself does so only for Sum, so a Custom summary directly in a page footer runs
            // over the whole report.
            if ((summary.Func != SummaryFunc.Custom && (control.Band is PageHeaderBand || control.Band is PageFooterBand)) ||
                (control.Band.Parent != null && control.Band.Parent is PageHeaderBand || control.Band.Parent != null && control.Band.Parent is PageFooterBand))
                summary.Running = SummaryRunning.Page;
            else if ((summary.Func != SummaryFunc.Custom && (control.Band is GroupHeaderBand || control.Band is GroupFooterBand)) ||
                (control.Band.Parent != null && control.Band.Parent is GroupHeaderBand || control.Band.Parent != null && control.Band.Parent is GroupFooterBand))
                summary.Running = SummaryRunning.Group;
            else
                summary.Running = SummaryRunning.Report;
            control.Summary = summary;

            // Assigned after summary is attached to the control; the same object is modified, so
            // the format still applies.
            if (!string.IsNullOrEmpty(numberFormat)) summary.FormatString = numberFormat;
        }

        public void CreateSummaryToControlWithExpressionWithSumaries(XRLabel control, string expresion, SummaryRunning summaryRunning, string numberFormat)
        {
            XRSummary summary = new XRSummary();
            // RecordNumber only fills the summary slot; control_SummaryGetResult replaces its
            // result.
            summary.Func = DevExpress.XtraReports.UI.SummaryFunc.RecordNumber;
            summary.Running = summaryRunning;
            if (!string.IsNullOrEmpty(numberFormat)) summary.FormatString = numberFormat;
            control.Summary = summary;
            // Each call adds another handler to the control.
            control.SummaryGetResult += control_SummaryGetResult;
            expresionesForSummaryToControlWithExpressionWithSumaries[control] = expresion;
        }

        private void control_SummaryGetResult(object sender, SummaryGetResultEventArgs e)
        {
            XRLabel control = sender as XRLabel;
            string expression = expresionesForSummaryToControlWithExpressionWithSumaries[control];

            // Guarda el datasource actual del datamember donde se encuentra la propiedad
            XtraReportBase r = null;
            // Finds the collected report with the same data member, ignoring case; SingleOrDefault
            // throws if two collected reports share that data member.
            r = reports.SingleOrDefault(rep => string.Compare(rep.DataMember, control.Band.Report.DataMember, StringComparison.InvariantCultureIgnoreCase) == 0);
            object currentRow = null;
            // If no report matches, the expression is evaluated against a null row.
            if (r != null) currentRow = r.GetCurrentRow();

            // A new evaluator is parsed on each result request; unlike resolve-property fields,
            // nothing is cached.
            var expressionEvaluator = new ExpressionEvaluator(report.DataContext.GetItemProperties(report.DataSource, control.Band.Report.DataMember), CriteriaOperator.Parse(expression));
            e.Result = expressionEvaluator.Evaluate(currentRow);
            // Handled tells the summary to use this result instead of the record number.
            e.Handled = true;
        }

        public XRLabel CreateLabelWithSummary(Band band, string functionName, string dataMember)
        {
            // The name is mapped to a summary function, then the band decides the range.
            var func = CalculateFuncForSummary(functionName);
            return CreateLabelWithSummary(band, func, dataMember);
        }

        public XRLabel CreateLabelWithSummary(Band band, SummaryFunc func, string dataMember)
        {
            // The range comes from the band type alone; parent bands are not checked here.
            return CreateLabelWithSummary(band, func, CalculateRunningForSummary(band, func), dataMember);
        }

        public XRLabel CreateLabelWithSummary(Band band, SummaryFunc func, SummaryRunning running, string dataMember)
        {
            var lb = new XRLabel();
            // Each hidden label gets the next counter value, and LeftF places it side by side: the
            // third label sits at twice its own width.
            lb.Name = string.Format("{0}{1}", LabelSummaryText, ++CountLabelsSummary);
            lb.LeftF = (CountLabelsSummary - 1) * (lb.WidthF);
            // Bound to the given member under the band report's data member, e.g. Lines.Amount.
            lb.DataBindings.Add(new XRBinding("Text", null, band.Report.DataMember + "." + dataMember));

            // Impide que el label se imprima.
            // Esto vale para mostrar solamente las celdas y obtener los valores para
            // mostrar en el bricksFinales
            lb.PrintOnPage += Label_PrintOnPage;

            XRSummary summary = new XRSummary();
            summary.Func = func;
            summary.Running = running;
            lb.Summary = summary;
            // The calculated value goes to the summaries dictionary, where summary calculated
            // fields read it.
            lb.SummaryCalculated += LabelWithSummary_SummaryCalculated;
            band.Controls.Add(lb);
            // Index 0 puts the hidden label first among the band's controls.
            band.Controls.SetChildIndex(lb, 0);

            return lb;
        }

        private void Label_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            // Cancelling keeps the hidden label from printing on the page.
            e.Cancel = true;
        }

        internal SummaryRunning CalculateRunningForSummary(Band band, string functionName)
        {
            return CalculateRunningForSummary(band, CalculateFuncForSummary(functionName));
        }

        SummaryFunc CalculateFuncForSummary(string functionName)
        {
            // Exact match ignoring case: only ASUMA gives Custom; every other name, ASUMAYASUMAH
            // included, gives Sum.
            if (string.Compare(functionName, "ASUMA", true) == 0)
                return SummaryFunc.Custom;
            else
                return SummaryFunc.Sum;
        }

        internal SummaryRunning CalculateRunningForSummary(Band band, SummaryFunc func)
        {
            // Sum in a page band gives Page, Sum in a group band gives Group, and Custom or any
            // other band gives Report.
            if (func != SummaryFunc.Custom && 
                (band is PageHeaderBand || band is PageFooterBand))
                return SummaryRunning.Page;
            else if (func != SummaryFunc.Custom && 
                (band is GroupHeaderBand || band is GroupFooterBand))
                return SummaryRunning.Group;
            else
                return SummaryRunning.Report;
        }

        void LabelWithSummary_SummaryCalculated(object sender, TextFormatEventArgs e)
        {
            // Keeps only the latest value per label, so each new group or page overwrites the
            // previous one.
            if (!summaries.ContainsKey(sender as XRLabel))
                summaries.Add(sender as XRLabel, e.Value);
            else
                summaries[sender as XRLabel] = e.Value;
            // The text is cleared so the label shows nothing even where it is not cancelled.
            e.Text = "";
        }

        internal static bool EsFuncionSuma(string funcName)
        {
            // Accepts the four sum names in any casing, compared with the invariant culture.
            return string.Compare(funcName, "SUMA", true, CultureInfo.InvariantCulture) == 0 ||
                string.Compare(funcName, "ASUMA", true, CultureInfo.InvariantCulture) == 0 ||
                string.Compare(funcName, "SUMAYASUMAH", true, CultureInfo.InvariantCulture) == 0 ||
                string.Compare(funcName, "ASUMAYASUMAH", true, CultureInfo.InvariantCulture) == 0;
        }
    }
}
