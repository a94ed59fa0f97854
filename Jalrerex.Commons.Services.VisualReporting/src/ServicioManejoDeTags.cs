/*
 * Builds and restyles the layout of a DevExpress report held as a ReportTelrovikBase. It adds
 * table cells with labels bound by expressions to report fields, group headers, sum rows and
 * amount rows, removes columns, sizes bands to the page and pushes fonts and colours through
 * nested controls. Almost every builder goes through ObtenerContenedor, which returns the first
 * XRTable of a band, and then through that table's first row, so the band must already hold a
 * table with at least one row. GetDesglosePropertyDescriptor decides whether a name becomes a
 * bound label or plain text. The sizing methods record the usable page width in widthEncabezado.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Presentation;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using JalreRex.Presentation.Reporting;
using Opus.BusinessDomain.Recursos;

namespace Jalrerex.Commons.Services.VisualReporting
{
    public partial class ServicioManejoDeTags<TObject>  where TObject : ReportTelrovikBase
    {


        /// <summary>
        /// The report that every method reads and edits; a constructor sets it once and nothing
        /// here reassigns it.
        /// </summary>
        ReportTelrovikBase reporte;
        ControlPresentation presentation;

        #region Constructores

        /// <summary>
        /// Leaves presentation null; the shown methods work on reporte alone.
        /// </summary>
        public ServicioManejoDeTags(TObject reporteBase)
        { 
          
            this.reporte = reporteBase;
        }

        public ServicioManejoDeTags(TObject reporteBase, ControlPresentation controlPresentation)
        { 
            this.reporte = reporteBase;
            this.presentation = controlPresentation;
        }
        #endregion

        #region Sumarios de bandas


        /// <summary>
        /// Usable width: the page width less the left and right margins, e.g. 850 − 100 − 100 =
        /// 650. It stays 0 until FormatoAjusteTablas (on a first pass) or
        /// FormatoAjusteTodasLasBandas runs.
        /// </summary>
        private  int widthEncabezado;
        public int WidthEncabezado
        {
            get
            {
                return this.widthEncabezado;
            }
        }

        /// <summary>
        /// Same as the four-argument overload with agregarAlPrincipio set to false.
        /// </summary>
        public void CreaSumariosEnBanda(Band band, string labelTotal, List<string>camposSumarios)
        {
            CreaSumariosEnBanda(band, labelTotal, camposSumarios, false);
        }

        /// <summary>
        /// Makes room in the first row of the band's table. Then, for each field in order, it
        /// checks that the field exists, restyles matching controls and appends a total cell built
        /// by the four-argument CreaTotalEnRow, so the new cells land after the existing ones.
        /// </summary>
        public void CreaSumariosEnBanda(Band band, string labelTotal, List<string> camposSumarios, bool agregarAlPrincipio)
        {
            XRTableRow tbRow;

            // Fails if the band has no XRTable (ObtenerContenedor returns null) or if the table
            // has no rows.
            tbRow = ObtenerContenedor(band).Rows[0];

            foreach (XRControl control in tbRow.Controls)
            {
                // Every existing control grows by 100 before any total cell is added, e.g. three
                // cells of 150 become 250 each.
                control.Width += 100;
            }

            // The row is then set back to the table's width.
            tbRow.Width = ObtenerContenedor(band).Width;

            bool firstSummary = true;

            foreach (string s in camposSumarios)
            {
                // Only this binding's DataMember is used afterwards: CreaTotalEnRow reads it to
                // build the total label's expression and does not attach the binding itself.
                XRBinding binding = new XRBinding("Text", null, s);

                PropertyDescriptor property;
                property = reporte.GetDesglosePropertyDescriptor(s);
                // A missing field stops the loop with an exception, but the cells already added
                // for earlier fields stay in the row.
                if (property == null)
                {
                    throw new Exception(string.Format("Error en reporte {0}, campo {1} no encontrado", reporte.GetType().ToString(), s));
                }
                // The whole field list is restyled on each pass, so with three fields every
                // matching control goes through FormatearControlSumario three times.
                DarFormatoControlesCoincidentes(band, labelTotal, camposSumarios);

                if(firstSummary)
                {
                    firstSummary = false;
                }
                // The cell's label is named "label" plus the property's name as the descriptor
                // returns it.
                CreaTotalEnRow(tbRow, new XRLabel(), binding, "label" + property.Name);
                
            }
        }



        /// <summary>
        /// Works only on the first row of the band's table, in two passes: first the caption
        /// labels, then the controls bound to any of the given fields.
        /// </summary>
        public void DarFormatoControlesCoincidentes(Band band, string labelTotal, List<string> campos)
        {

            XRTableRow tbRow;


            tbRow = ObtenerContenedor(band).Rows[0];

            foreach (XRControl control in tbRow.Controls)
            {
                // Only the label's text is trimmed, and the comparison is exact and
                // case-sensitive. So "  Total " matches "Total", is rewritten without the spaces,
                // and has CanGrow turned off so it keeps its height.
                if ((control as XRLabel) != null && (control as XRLabel).Text != null && (control as XRLabel).Text.Trim().Equals(labelTotal))
                {
                    (control as XRLabel).Text = labelTotal;

                    (control as XRLabel).CanGrow = false;
                }
            }

            // A null field list skips this pass. A control with several bindings in the list is
            // passed to FormatearControlSumario once per matching binding.
            if (campos != null)
            {
                foreach (XRControl control in tbRow.Controls)
                    foreach (XRBinding binding in control.DataBindings)
                    {
                        if (campos.Contains(binding.DataMember))
                        {
                            FormatearControlSumario(control);
                        }

                    }


            }


        }


        /// <summary>
        /// A null list, or a name found neither among the report's bands nor below them, leaves the
        /// report untouched.
        /// </summary>
        public void QuitarColumnasDeTabla(string bandName, List<string> columns)
        {
            if (columns == null)
            {
                return;
            }

            // Top-level bands are searched first; GetSubBandByName only looks beneath them.
            Band band = GetBandByName(bandName);
            if (band == null)
            {
                band = GetSubBandByName(bandName);
            }

            if (band == null)
            {
                return;
            }

            foreach (string column in columns)
            {
                LocalizaDelete(band, column);
            }
        }

        /// <summary>
        /// Always returns true, so callers cannot tell whether the column existed. It first scans
        /// every row for a cell bound through "Text" to col, and only if one is found removes every
        /// such cell from every row. The match compares DataMember exactly, case included, and
        /// looks at bindings on the cells themselves, not on labels inside them. The band must hold
        /// a table, since a null from ObtenerContenedor is not checked.
        /// </summary>
        bool LocalizaDelete(Band band, string col)
        {
            if (band == null || col == null)
            {
                return true;
            }

            bool localizado = false;
            foreach (XRTableRow tbr in ObtenerContenedor(band).Rows)
                foreach (XRControl control in tbr.Controls)
                    foreach (XRBinding binding in control.DataBindings)
                    {
                        if (binding.PropertyName == "Text" && binding.DataMember.Equals(col))
                        {
                            localizado = true;
                            break;
                        }
                    }

            if (localizado)
            {
                if (band!=null)
                {
                    foreach (var tbr in ObtenerContenedor(band).Rows)
                    {
                        // Cells are walked from last to first, so removing one does not shift the
                        // indices still to be visited.
                        for (int i = ((XRTableRow)tbr).Cells.Count - 1; i >= 0; i--)
                        {
                            var control = ((XRTableRow)tbr).Cells[i];
                            foreach (XRBinding binding in control.DataBindings)
                            {
                                if (binding.PropertyName == "Text" && binding.DataMember.Equals(col))
                                {
                                    ((XRTableRow)tbr).Cells.Remove(control);
                                    // Once the cell is removed, its other bindings need no further
                                    // checking.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Lays out the bands and the page only on a first pass; when recInfo.EsRecalculo is true
        /// nothing changes. A null recInfo is replaced by new RecalculoInfo(1, 1) and then handled
        /// like any other.
        /// </summary>
        public void FormatoAjusteTablas(RecalculoInfo recInfo)
        {
            if (recInfo == null)
            {
                recInfo = new RecalculoInfo(1, 1);
            }

            if (!recInfo.EsRecalculo)
            {
                // ReportHeader and ReportFooter must exist at this point.
                reporte.ReportHeader.Height = 100;
                reporte.ReportFooter.Height = 1;

                foreach (Band band in reporte.Bands)
                {
                    if (band is DetailBand)
                    {
                        band.Height = 1;
                    }
                    if (band is TopMarginBand)
                    {
                        // The top margin takes recInfo.AnchoHoja and the bottom margin takes
                        // recInfo.AltoHoja.
                        band.Height = recInfo.AnchoHoja;
                    }
                    if (band is BottomMarginBand)
                    {
                        band.Height = recInfo.AltoHoja;
                    }
                    if (band is SubBand)
                    {
                        // AplicaAjuste is called for sub, detail-report and group-header bands,
                        // but it changes only group headers.
                        AplicaAjuste(band);
                    }
                    if (band is DetailReportBand)
                    {
                        AplicaAjuste(band);
                    }
                    if (band is GroupHeaderBand)
                    {
                        AplicaAjuste(band);
                    }
                }

                reporte.PageHeight = recInfo.AltoHoja;
                reporte.PageWidth = recInfo.AnchoHoja;
                reporte.PaperKind = recInfo.LargoHoja;
                // The margins are replaced by a new object holding the same four values.
                reporte.Margins = new System.Drawing.Printing.Margins(reporte.Margins.Left, reporte.Margins.Right, reporte.Margins.Top, reporte.Margins.Bottom);
                widthEncabezado = reporte.PageWidth - reporte.Margins.Left - reporte.Margins.Right;

            }
        }
        
        /// <summary>
        /// Sizes and styles the controls of one band and, by recursion, any bands nested inside
        /// those controls. The default width is the page width less the side margins; inside a
        /// SubBand it is the parent's width split evenly among the band's controls, and
        /// widthEncabezado follows the same choice. recInfo is only passed down.
        /// </summary>
        public void FormatoAjusteTodasLasBandas(Band band, RecalculoInfo recInfo)

        {

            int medidasControles = (reporte.PageWidth - reporte.Margins.Left - reporte.Margins.Right);
            widthEncabezado = medidasControles;
            if (band is SubBand)
            {
                // Example: a parent 600 wide with 3 controls gives 200 each. A SubBand with no
                // controls makes this integer division throw DivideByZeroException.
                medidasControles=(band.Parent.Width) / (band.Controls.Count);
                widthEncabezado = band.Parent.Width;
            }

            foreach (XRControl control in band.Controls)
            {
                #region Ancho del control
                // Only controls without a width (below 1) get the default, so controls that are
                // already sized keep theirs.
                if(  control.WidthF < 1)
                {
                    control.WidthF = medidasControles;
                }
                #endregion


                #region Alto del Control
                // A zero height becomes 20; any other height stays.
                if (control.HeightF == 0)
                {
                    control.HeightF = 20;
                }

                if (control is XRTable)
                {
                    ((XRTable)control).Font = GetControlFont(control);
                }
                else
                {
                    control.Font = GetControlFont(control);
                }

                control.BackColor = GetControlBackColor(control);
                // Only child controls that are bands are recursed into; other children are not
                // styled here.
                for (int i = 0; i < control.Controls.Count; i++)
                {
                    Band subBand = control.Controls[i] as Band;
                    if (subBand != null)
                    {
                        FormatoAjusteTodasLasBandas(subBand, recInfo);
                    }
                }
                #endregion
            }
        }


        /// <summary>
        /// Acts only on group headers: each direct XRLabel gets the band's height and can neither
        /// grow nor shrink, so the labels fill the band exactly. Any other band type returns at
        /// once.
        /// </summary>
        private void AplicaAjuste(Band b)
        {
            GroupHeaderBand gh = b as GroupHeaderBand;
            if (gh == null)
            {
                return;
            }
            foreach (XRControl control in gh.Controls)
            {
                XRLabel xrl = control as XRLabel;
                if (xrl != null)
                {
                    xrl.HeightF = gh.Height;

                    xrl.CanGrow = false;
                    xrl.CanShrink = false;
                }
            }
        
        }
      
        public void DarFormato(RecalculoInfo recInfo, XRControl control)
        {
            // Sheet width less the side margins, divided by the number of report controls plus
            // one, in integer division: (850 − 50 − 50) / (3 + 1) = 187. Each child recursed into
            // below gets the same width.
            control.Width = (recInfo.AnchoHoja  - reporte.Margins.Left - reporte.Margins.Right) / (reporte.Controls.Count + 1);
            // A zero height becomes 20. Fonts and back colours come from the report itself, and
            // recInfo must not be null.
            if (control.HeightF == 0)
            {
                control.HeightF = 20;
            }
           
            if (control is XRTable)
            {
                ((XRTable)control).Font = reporte.GetControlFont(control);
            }
            else
            {
                control.Font = reporte.GetControlFont(control);
            }
            control.BackColor = reporte.GetControlBackColor(control);
            for (int i = 0; i < control.Controls.Count; i++)
            {
                // Each child must be an XRControl for this cast.
                DarFormato(recInfo, (XRControl)control.Controls[i]);
            }
        }
        
        #region Utiles 

        /// <summary>
        /// Returns the first top-level band whose name matches, ignoring case under the invariant
        /// culture, or null when none does.
        /// </summary>
        public Band GetBandByName(string name)
        {
            for (int i = 0; i < reporte.Bands.Count; i++)
            {
                if (reporte.Bands[i].Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return reporte.Bands[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Looks only beneath the report's top-level bands, not at the bands themselves, descending
        /// depth-first through each in order; GetBandByName covers the top level.
        /// </summary>
        public Band GetSubBandByName(string name)
        {
            for (int i = 0; i < reporte.Controls.Count; i++)
            {
                if (reporte.Controls[i] is Band)
                {
                    Band b = GetSubBandByName((Band)reporte.Controls[i], name);

                    if (b != null)
                    {
                        return b;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Pre-order and depth-first: a matching direct child wins before its own children are
        /// searched, and the first match in control order is returned. Only Band controls are
        /// entered.
        /// </summary>
        public Band GetSubBandByName(Band band, string name)
        {

            foreach (XRControl control in band.Controls)

            {
                if (control is Band && ((Band)control).Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return (Band)control;
                }
                else if (control is Band)
                {
                    Band b = GetSubBandByName((Band)control, name);
                    if (b != null)
                    {
                        return b;
                    }
                }
            }
            return null;
        }

        #endregion


        #region Métodos utilutarios para construír los reportes y que han surgido de la funcionalidad

        #region Creación de encabezados de agrupadores.
        /// <summary>
        /// Crea una tableCell y la añade a la tabla en donde se agrega 
        /// el encabezado del agrupador fieldName
        /// </summary>
        /// <param name="fieldName">Nombre del campo que se toma de encabezado de agrupador</param>
        /// <param name="etiqueta">Etiqueta que se aplicará al campo </param>
        public XRTable CreaTableCellEncabezadoDeAgrupador(string fieldName, string etiqueta)
        {
            XRTableRow tbRow;
            // The group header band must contain a table with at least one row; the new cell is
            // appended to that first row.
            XRTable tableEncabezado = ObtenerContenedor(reporte.HeaderDeGrupo);

            tbRow = tableEncabezado.Rows[0];
            if (!String.IsNullOrEmpty(etiqueta))
            {
                // A non-empty etiqueta produces a bold amount cell through the five-argument
                // CrearLetraEnRow, with etiqueta as the text prefix.
                CrearLetraEnRow(tbRow, true, true, fieldName, etiqueta);
            }
            else
            {
                // Otherwise a plain field cell named after fieldName is built; "" + turns a null
                // name into an empty one.
                CreaTableCellEnRow(new XRLabel(), fieldName, tbRow, "" + fieldName);
            }

            return tableEncabezado;

        }

        #endregion

        #region Utilitarios

                /// <summary>
                /// Returns the first XRTable among the band's direct controls, or null if there is
                /// none; tables nested deeper are not found.
                /// </summary>
                public XRTable ObtenerContenedor(Band band)
        {
            for (int i = 0; i < band.Controls.Count; i++)
            {
                if (band.Controls[i] is XRTable)
                {
                    return (XRTable)band.Controls[i];
                }
            }
            return null;
        }

        #region Filas

        /// <summary>
        /// Appends a new row to the band's table, copying the table's width and borders, with one
        /// cell built by CreaCeldaEnRow for the literal field name "Text". Returns that cell, or
        /// null with no change when the band has no table.
        /// </summary>
        public XRTableCell CrearCellEnOtroRow( Band band)
        {
            XRTable table = ObtenerContenedor(band);
            XRTableCell tableCell = null;

            if (table != null)
            {
                XRTableRow tbRow = new XRTableRow();
                

                tbRow.Width = table.Width;
                tbRow.Borders = table.Borders;

                tableCell = CreaCeldaEnRow(tbRow, new XRLabel(), "Text");

                // BeginInit and EndInit bracket the insertion so the table updates its layout
                // once.
                table.BeginInit();


                table.Rows.Add(tbRow);

                table.EndInit();
            }
            return tableCell;
        }

        /// <summary>
        /// Defaults copiarBinding to true and bold to false.
        /// </summary>
        public XRTableCell CreaTableCellEnRow(XRControl control, string fieldName, XRTableRow tbRow, string name)
        {
            return CreaTableCellEnRow(control, fieldName, tbRow, name, true,false);
        }

        /// <summary>
        /// A null row creates nothing and returns null; otherwise the call is handed to the
        /// five-argument CreaCeldaEnRow.
        /// </summary>
        public XRTableCell CreaTableCellEnRow(XRControl control, string fieldName, XRTableRow row, string name, bool copiarBinding, bool bold)
        {
            XRTableCell tableCell = null;
            
            if (row != null)
            {
                
                tableCell = CreaCeldaEnRow(row, control, fieldName, name, bold);
                return tableCell;
                
            }
            return null;
        }

        /// <summary>
        /// Appends a cell built for the literal field "Text". It then adds a binding for property
        /// "Us" on fieldName to the control argument itself, which is not the label placed in the
        /// cell. The control must be an XRLabel and the row must not be null.
        /// </summary>
        public XRTableCell CopiaTableCellYCambiaBinding(XRControl control, string fieldName, XRTableRow row, string name, bool bold)
        {
            XRTableCell tableCell = null;
            

            tableCell = CreaCeldaEnRow(row, control, "Text", name, bold);

            XRBinding binding = new XRBinding("Us", null, fieldName);

            control.DataBindings.Add(binding);

            return tableCell;
        }

      
        /// <summary>
        /// The name defaults to "label" plus fieldName, and the font stays regular weight.
        /// </summary>
        public XRTableCell CreaCeldaEnRow(XRTableRow row, XRControl control, string fieldName)
        {
            return CreaCeldaEnRow(row, control, fieldName, "label" + fieldName, false);

        }

        /// <summary>
        /// Creates one fixed 500×20 label at the cell's origin, styled after the control argument,
        /// which must be an XRLabel or the cast throws. It wraps the label in a new cell and
        /// appends that cell to the end of the row. Only when the report knows fieldName as a field
        /// is the label's Text bound by expression, its Tag expression set to the field name and
        /// its Name set.
        /// </summary>
        public XRTableCell CreaCeldaEnRow(XRTableRow row, XRControl control, string fieldName, string name, bool bold)
        {
            XRLabel controlM = (XRLabel)control;
            XRLabel label = reporte.GeneraXRLabel();


            if (reporte.GetDesglosePropertyDescriptor(fieldName) != null)
            {

                // The expression is BindingFormat, the field name and BindingFormat2 joined, so
                // the field is wrapped by whatever those two strings hold.
                label.ExpressionBindings.Add(new ExpressionBinding("Text", reporte.BindingFormat + fieldName + reporte.BindingFormat2));
                label.ExpressionBindings.Add(new ExpressionBinding("Tag", fieldName));
                label.Name = name;


            }
            else
            {
                // Text that is no field of the rows (a caption, or fields embedded in text such as
                // "[Agrupador.Descripcion]") is shown as it is.
                label.Text = fieldName;
            }

            // Tag, font and text colour come from the source control whether or not a binding was
            // added.
            label.Tag = controlM.Tag;
            label.Font = reporte.GetControlFont(controlM);

            FileTarea.Log("Font " + control.Tag, label.Font.ToString());
            label.ForeColor = reporte.GetControlForeColor(controlM);


            label.WordWrap = false;

            label.CanShrink = false;
            label.Top = 0;
            label.Left = 0;
            label.Height = 20;
            label.Width = 500;

            if (bold)
            {
                // Bold rebuilds the chosen font with only the bold style.
                label.Font = new Font(label.Font, FontStyle.Bold);
            }

            XRTableCell tableCell = new XRTableCell();
            tableCell.Override = true;
            // Every cell built here gets Override set and this Tag.
            tableCell.Tag = "EncabezadoDeAgrupacion";
            tableCell.Controls.Add(label);
            row.Cells.Add(tableCell);
            return tableCell;
        }



        /// <summary>
        /// Turns a binding on a field into a sum cell. The text that ObtenerTextoEntredelimitadores
        /// takes from the binding's DataMember is upper-cased, and the caller's binding is
        /// rewritten in place, e.g. a member yielding "importe" becomes "Sum(IMPORTE)". The cell is
        /// built only if the report recognises that sum member; otherwise null is returned and the
        /// binding stays rewritten.
        /// </summary>
        public XRTableCell CreaTotalEnRow(XRTableRow row, XRControl control, XRBinding binding, string name, string tipoSuma)
        {
            string etiqueta = reporte.ObtenerTextoEntredelimitadores(binding.DataMember, TextoEntreDelimitadores.Simbolo).ToUpper();
            binding.DataMember = "Sum(" + etiqueta + ")";
            etiqueta = reporte.EquivalentFieldName.Replace(etiqueta, "");





            XRLabel controlM = (XRLabel)control;
            XRLabel label = reporte.GeneraXRLabel();


            if (reporte.GetDesglosePropertyDescriptor(binding.DataMember) != null)
            {
                label.Name = name;
                label.Tag = controlM.Tag;

                label.Font = reporte.GetControlFont(controlM);
                label.ForeColor = reporte.GetControlForeColor(controlM);
                label.WordWrap = false;


                label.DataBindings.Add(binding);
                // {0:n2} shows the sum with two decimals and group separators in the current
                // culture.
                label.TextFormatString = "{0:n2}";

                label.CanShrink = false;
                label.Top = 0;
                label.Left = 0;
                label.Height = 20;
                label.Width = 500;

                // The cell holds three labels in order: a 20-wide "mxnum" label, an empty 100-wide
                // label and the bound 500-wide sum label.
                XRTableCell tableCell = new XRTableCell();
                XRLabel lbl = new XRLabel();



                //***************************************************
                // AQUI SE AGREGA EL SIGNO $ O # PARA RESPETAR EL 
                // SISTEMA DE SIMBOLOS

                XRLabel lblValorTipoNumerico = new XRLabel();

                // The "mxnum" name prefix is the same one that the expressions of
                // CrearLetraEnRowMn and CrearLetraEnRowMe reference as $mxnum.
                lblValorTipoNumerico.Name = "mxnum" + name;
                lblValorTipoNumerico.Tag = controlM.Tag;
                lblValorTipoNumerico.CanShrink = false;
                lblValorTipoNumerico.Top = 0;
                lblValorTipoNumerico.Left = 0;
                lblValorTipoNumerico.Height = 20;
                lblValorTipoNumerico.BackColor = controlM.BackColor;
                lblValorTipoNumerico.ForeColor = control.ForeColor;
                lblValorTipoNumerico.Font = label.Font;

                lblValorTipoNumerico.Width = 20;
                tableCell.Controls.Add(lblValorTipoNumerico);



                //*******************************************************


                tableCell.Controls.Add(lbl);
                lbl.Width = 100;

                tableCell.Controls.Add(label);
                row.Cells.Add(tableCell);

                return tableCell;
            }
            return null;

        }

        /// <summary>
        /// Adds a footer cell only when fieldName is not a field known to the report; for a known
        /// field nothing happens. The label and the cell carry the same Text expression:
        /// BindingFormat, EquivalentFieldName, "Total(" + fieldName + ")" and BindingFormat2
        /// joined, e.g. fieldName "Importe" puts "Total(Importe)" inside the wrapping.
        /// </summary>
        public void CreaEtiquetaPieAgrupacion(XRTableRow row, XRControl control, string fieldName, string name)
        {

            if (reporte.GetDesglosePropertyDescriptor(fieldName) == null)
            {

                XRTableCell tableCell = new XRTableCell();

                XRLabel label = new XRLabel();
                label.ExpressionBindings.Add(new ExpressionBinding("Text", reporte.BindingFormat + reporte.EquivalentFieldName + "Total(" + fieldName + ")" + reporte.BindingFormat2));
                label.Name = name;

                label.Tag = control.Tag;
                label.BackColor = reporte.GetControlBackColor(control);
                label.ForeColor = reporte.GetControlForeColor(control);


                label.WordWrap = false;

                label.CanShrink = false;
                label.Top = 0;
                label.Left = 0;
                label.Height = 20;
                label.Width = 500;

                tableCell.ExpressionBindings.Add(new ExpressionBinding("Text", reporte.BindingFormat + reporte.EquivalentFieldName + "Total(" + fieldName + ")" + reporte.BindingFormat2));
                tableCell.Override = true;
                tableCell.Tag = "EncabezadoDeAgrupacion";
                tableCell.Controls.Add(label);


                row.Cells.Add(tableCell);
                

            }
            

        }
        #endregion

        #region Totales 
        /// <summary>
        /// Always appends a cell, with no field check, and uses only the binding's DataMember,
        /// never attaching the binding. The extracted text is not upper-cased here. The expression
        /// joins BindingFormat, EquivalentFieldName, "Total=" and then EquivalentFieldName with
        /// every occurrence of that text removed, followed by BindingFormat2.
        /// </summary>
        public void CreaTotalEnRow(XRTableRow row, XRControl control, XRBinding binding, string name)
        {
            string etiqueta = reporte.ObtenerTextoEntredelimitadores(binding.DataMember, TextoEntreDelimitadores.Simbolo);
            etiqueta = reporte.EquivalentFieldName.Replace(etiqueta, "");
            XRTableCell tableCell = new XRTableCell();

            XRLabel label = new XRLabel();
            label.ExpressionBindings.Add(new ExpressionBinding("Text", reporte.BindingFormat + reporte.EquivalentFieldName + "Total="+etiqueta + reporte.BindingFormat2));
            label.Name = name;

            label.Tag = control.Tag;
            label.BackColor = reporte.GetControlBackColor(control);
            label.ForeColor = reporte.GetControlForeColor(control);


            label.WordWrap = false;

            label.CanShrink = false;
            label.Top = 0;
            label.Left = 0;
            label.Height = 20;
            label.Width = 500;
            
            // An empty 100-wide label precedes the total label in the cell, as in the other
            // builders.
            XRLabel lbl = new XRLabel();
            tableCell.Controls.Add(lbl);
            lbl.Width = 100;

            tableCell.Controls.Add(label);
            row.Cells.Add(tableCell);
        }
        #endregion

        /// <summary>
        /// Adds a bold amount cell through PreparaRowLetra and binds its label's Text to the
        /// expression n2($[fieldName]).
        /// </summary>
        public void CrearLetraEnRow(XRTableRow row, string fieldName, bool centrar)
        {
            XRLabel label = PreparaRowLetra(row, centrar,true);
                label.Name = "label" + fieldName;
                label.ExpressionBindings.Add(new ExpressionBinding("Text", "n2($[" + fieldName + "])"));
        }
        /// <summary>
        /// Builds the cell that the amount builders share: a black-on-white Tahoma 8 label of
        /// 1000×20, bold if asked, placed after an empty 100-wide label in a cell appended to the
        /// end of the row. Returns the label so callers can name and bind it and reach the cell
        /// through its Parent.
        /// </summary>
        public XRLabel PreparaRowLetra(XRTableRow row,  bool centrar, bool bold)
        {
            XRLabel label = reporte.GeneraXRLabel();

            label.CanShrink = false;
            label.SizeF = new SizeF(1000, 20);
            label.BackColor = Color.White;
            label.ForeColor = Color.Black;
            label.Font = new Font("Tahoma", 8);

            if (bold)
            {
                label.Font = new Font(label.Font, FontStyle.Bold);
            }

            XRTableCell cell = new XRTableCell();

            XRLabel lbl = new XRLabel();
            cell.Controls.Add(lbl);
            lbl.Width = 100;

            cell.Controls.Add(label);


            // Cells are 9700 wide, or 970 when centred; a centred cell is also transparent,
            // borderless, padded 20 on the left and centred.
            cell.Width = 9700;
            if (centrar)
            {
                cell.Width = 970;
                cell.BackColor = Color.Transparent;
                cell.BorderWidth = 0;
                cell.Padding = new PaddingInfo(20, 0, 0, 0);
                cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            }
            row.Cells.Add(cell);
            return label;
        }

        /// <summary>
        /// Shared amount-row builder: text prefix, then expression binding, then a right-aligned
        /// transparent cell and row. In multi-currency mode "$" is appended to a non-null
        /// prefijoEtiqueta, e.g. "Total: " becomes "Total: $"; otherwise the prefix is used as
        /// given. A null prefix leaves the label text as GeneraXRLabel produced it.
        /// </summary>
        public XRControl CrearLetraEnRow(XRTableRow row, bool centrar, bool bold, string fieldName, string prefijoEtiqueta)
        {
            string prefijo = "$";
            if (!Params.Instance.SeUsaMultiMoneda)
            {
                prefijo = Params.Instance.SimboloMonedaFavorita;
            }
            XRLabel label = PreparaRowLetra(row, centrar, bold);

            label.Name = "label" + fieldName;

            if (prefijoEtiqueta != null)
            {
                if (Params.Instance.SeUsaMultiMoneda)
                {
                    prefijoEtiqueta += prefijo;
                }
                label.Text = prefijoEtiqueta + label.Text;

            }





            // Binds the label's Text to the ecnum-neg2 expression over the field.
            label.ExpressionBindings.Add(new ExpressionBinding("Text", "ecnum-neg2($[" + fieldName + "])"));



            label.BackColor = Color.Transparent;

            // PreparaRowLetra appended the label's cell last, so the label's parent and the last
            // cell are the same cell; either way the styling below lands on the new cell.
            XRTableCell xc = (XRTableCell)label.Parent;

            if (row.Cells.Count > 1)
                xc = (XRTableCell)row.Cells[row.Cells.Count - 1].Controls[0].Parent;

            xc.BackColor = Color.Transparent;
            xc.BorderWidth = 0;
            xc.Padding = new PaddingInfo(5, 0, 0, 0);
            // Right alignment here replaces the centring that PreparaRowLetra applied when centrar
            // is set.
            xc.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;


            row.BackColor = Color.Transparent;
            row.BorderWidth = 0;
            // The row itself is made transparent and borderless with a left padding of 15; centrar
            // also right-aligns it.
            row.Padding = new PaddingInfo(15, 0, 0, 0);

            if (centrar)
            {
                row.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            }

            return label;

        }
        /// <summary>
        /// Same as the five-argument CrearLetraEnRow except for the expression. This one passes the
        /// label named "mxnum" plus fieldName and the currency prefix in brackets, so the favourite
        /// currency symbol does reach the output whenever multi-currency mode is off.
        /// </summary>
        public XRControl CrearLetraEnRowMn(XRTableRow row, bool centrar, bool bold, string fieldName, string prefijoEtiqueta)
        {
            string prefijo = "$";
            if (!Params.Instance.SeUsaMultiMoneda)
            {
                prefijo = Params.Instance.SimboloMonedaFavorita;
            }
            XRLabel label = PreparaRowLetra(row, centrar, bold);

            label.Name = "label" + fieldName;

            if (prefijoEtiqueta != null)
            {
                if (Params.Instance.SeUsaMultiMoneda)
                {
                    prefijoEtiqueta += prefijo;
                }
                label.Text = prefijoEtiqueta + label.Text;

            }

            label.ExpressionBindings.Add(new ExpressionBinding("Text", "se-ecnum-neg2($mxnum" + fieldName + "[" + prefijo + "],$[" + fieldName + "])"));



            label.BackColor = Color.Transparent;

            XRTableCell xc = (XRTableCell)label.Parent;

            if (row.Cells.Count > 1)
                xc = (XRTableCell)row.Cells[row.Cells.Count - 1].Controls[0].Parent;

            xc.BackColor = Color.Transparent;
            xc.BorderWidth = 0;
            xc.Padding = new PaddingInfo(5, 0, 0, 0);
            xc.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;


            row.BackColor = Color.Transparent;
            row.BorderWidth = 0;
            row.Padding = new PaddingInfo(15, 0, 0, 0);

            if (centrar)
            {
                row.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            }

            return label;

        }

        /// <summary>
        /// Same as CrearLetraEnRowMn, except that the expression calls se-NumALetra instead of
        /// se-ecnum-neg2.
        /// </summary>
        public XRControl CrearLetraEnRowMe(XRTableRow row, bool centrar, bool bold, string fieldName, string prefijoEtiqueta)
        {
            string prefijo = "$";
            if (!Params.Instance.SeUsaMultiMoneda)
            {
                prefijo = Params.Instance.SimboloMonedaFavorita;
            }
            XRLabel label = PreparaRowLetra(row, centrar, bold);

            label.Name = "label" + fieldName;

            if (prefijoEtiqueta != null)
            {
                if (Params.Instance.SeUsaMultiMoneda)
                {
                    prefijoEtiqueta += prefijo;
                }
                label.Text = prefijoEtiqueta + label.Text;

            }
            label.ExpressionBindings.Add(new ExpressionBinding("Text", "se-NumALetra($mxnum" + fieldName + "[" + prefijo + "],$[" + fieldName + "])"));



            label.BackColor = Color.Transparent;

            XRTableCell xc = (XRTableCell)label.Parent;

            if (row.Cells.Count > 1)
                xc = (XRTableCell)row.Cells[row.Cells.Count - 1].Controls[0].Parent;

            xc.BackColor = Color.Transparent;
            xc.BorderWidth = 0;
            xc.Padding = new PaddingInfo(5, 0, 0, 0);
            xc.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;


            row.BackColor = Color.Transparent;
            row.BorderWidth = 0;
            row.Padding = new PaddingInfo(15, 0, 0, 0);

            if (centrar)
            {
                row.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            }

            return label;

        }

        /// <summary>
        /// A bold cell whose label, under the given name, shows n2(Sum($[fieldName])).
        /// </summary>
        public void CrearSumaEnLetraEnRow(XRTableRow row, string fieldName, bool centrar, string name)
        {
            XRLabel label = PreparaRowLetra(row, centrar, true);
            label.Name = name;
            label.ExpressionBindings.Add(new ExpressionBinding("Text", "n2(Sum($[" + fieldName + "]))"));
        }

        /// <summary>
        /// Adds to the band a new row holding one bold amount cell, and attaches the caller's
        /// single binding object to the band, the row and the label. The binding's DataMember is
        /// split on "@", and a keyword token takes the next token as its value: "operacion" and
        /// "datafield" set the property, "datasource" sets a DetailReportBand's DataSource to that
        /// string. E.g. "Grupo@datafield@Importe" gives the property "Importe" and a label showing
        /// the sum of Importe.
        /// </summary>
        public void CreaLetraTotalizableAgrupador(XRBinding binding, Band band, bool centrar)
        {
            XRTableRow row = new XRTableRow();

            XRLabel labelEncabezadoAgrupador = new XRLabel();


            labelEncabezadoAgrupador = PreparaRowLetra(row, centrar, true);


            band.DataBindings.Add(binding);
            row.DataBindings.Add(binding);
            labelEncabezadoAgrupador.DataBindings.Add(binding);


            //banda de agrupaccion
            var propiedadesTag = binding.DataMember.Split(new string[] { "@" }, StringSplitOptions.None);

            // With no keyword present, the first token is the property.
            string propiedad = propiedadesTag[0];
            
            for (int iProp = 0; iProp < propiedadesTag.Length; iProp++)
            {
                // Every token is tested, values included. A keyword as the last token reads past
                // the end and throws IndexOutOfRangeException.
                switch (propiedadesTag[iProp])
                {
                    case "operacion":
                        propiedad = propiedadesTag[iProp + 1];
                        break;
                    case "datasource":
                        DetailReportBand detailReport = band as DetailReportBand;
                        if (detailReport != null)
                        {
                            detailReport.DataSource = propiedadesTag[iProp + 1];
                        }
                        break;
                    case "datafield":

                        propiedad = propiedadesTag[iProp + 1];
                        // datafield removes the label's data bindings and replaces its first
                        // expression binding with the sum of the property, prefixed by
                        // BindingFormat2.
                        labelEncabezadoAgrupador.DataBindings.Clear();

                        labelEncabezadoAgrupador.ExpressionBindings[0] = new ExpressionBinding("Text", reporte.BindingFormat2+"n2(Sum($[" + propiedad + "]))");

                        break;
                   
                }
                
            }




            // Only the first binding of the band and of the row is retargeted; that is the
            // caller's binding only if none was there before.
            band.DataBindings[0].DataMember = propiedad;
            row.DataBindings[0].DataMember = propiedad;
            // Skipped after datafield has cleared the label's bindings.
            if (labelEncabezadoAgrupador.DataBindings.Count > 0)
            {
                labelEncabezadoAgrupador.DataBindings[0].DataMember = propiedad;
                labelEncabezadoAgrupador.DataBindings[0].DataSource = binding.DataSource;
            }



            // The row is added straight to the band's controls, not to a table.
            band.Controls.Add(row);


        }
        #endregion

        #region procesamiento de formato 
        public void ProcesarFormatoRow(DevExpress.XtraReports.UI.Band band, RowPresentation rowPresentation, bool aplicaColor)
        {
            ProcesarFormatoRow(band, rowPresentation, aplicaColor, null);
        }

        /// <summary>
        /// A null rowPresentation leaves everything as is. Tables placed directly in the band get
        /// the font and both colours without the aplicaColor check and without any visit to their
        /// cells. Every other control goes through ProcesarFormatoRowInControl.
        /// </summary>
        public void ProcesarFormatoRow(DevExpress.XtraReports.UI.Band band, RowPresentation rowPresentation, bool aplicaColor, Func<XRControl, bool> OnProcessControl)
        {
            if (rowPresentation != null)
            {
                foreach (XRControl control in band.Controls)
                {
                    if (control is XRTable)
                    {
                        XRTable t = (XRTable)control;
                        t.Font = reporte.GetControlFont(rowPresentation.Font);
                        t.BackColor = rowPresentation.BackColor;
                        t.ForeColor = rowPresentation.Color;
                    }
                    else
                    {
                       ProcesarFormatoRowInControl(control, rowPresentation, aplicaColor, OnProcessControl);
                    }
                }
            }
        }

        public void ProcesarFormatoRowInControl(XRControl control, RowPresentation rowPresentation, bool aplicaColor, Func<XRControl, bool> OnProcessControl)
        {
            // When OnProcessControl is given, it decides for each control whether it is styled;
            // children are visited either way. A styled control always gets the font, gets colours
            // only with aplicaColor, and keeps a white background white.
            if (OnProcessControl == null || OnProcessControl(control))
            {
                control.Font = reporte.GetControlFont(rowPresentation.Font);
                if (aplicaColor)
                {
                    control.ForeColor = rowPresentation.Color;
                    if (control.BackColor != Color.White)
                    {
                        control.BackColor = rowPresentation.BackColor;
                    }
                }
            }
            for (int i = 0; i < control.Controls.Count; i++)
            {
                ProcesarFormatoRowInControl(control.Controls[i], rowPresentation, aplicaColor, OnProcessControl);
            }
        }



        /// <summary>
        /// Makes every band black on white while keeping each band's own font.
        /// </summary>
        public void AplicarMonocromatico()
        {
            for (int i = 0; i < reporte.Bands.Count; i++)
            {
                Band band = reporte.Bands[i];
                band.BackColor = Color.White;
                ProcesarFormatoRow(band, new RowPresentation(Color.Black, Color.White, reporte.Bands[i].Font), true);
            }
        }

        /// <summary>
        /// True as soon as any direct control of the band has any Tag, whatever its value; controls
        /// inside tables are not inspected.
        /// </summary>
        public bool ExisteColumnaTotal(Band bandOrigen)
        {
            foreach (XRControl control in bandOrigen.Controls)
            {
                if (control.Tag != null)
               {
                   return true;
               }
            }
            return false;
        }

        /// <summary>
        /// Tables become black on white with their font unchanged. Other direct controls become
        /// black on white too and also get a regular 10-point monospace font through
        /// GetControlFont.
        /// </summary>
        public void ProcesaBoldRow(Band band)
        {

            foreach (XRControl control in band.Controls)
            {
                if (control is XRTable)
                {
                    XRTable t = (XRTable)control;
                    t.BackColor = Color.White;
                    t.ForeColor = Color.Black;
                }
                else
                {
                    control.Font = reporte.GetControlFont(new Font(FontFamily.GenericMonospace, 10.0f, FontStyle.Regular));
                    control.BackColor = Color.White;
                    control.ForeColor = Color.Black;

                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Same as the six-argument overload but forwards binding; a null row returns null and
        /// creates nothing.
        /// </summary>
        public XRTableCell CreaTableCellEnRow(XRControl control, string fieldName, XRTableRow tbRow, string name, bool copiarBinding, bool bold, XRBinding binding)
        {
            XRTableCell tableCell = null;

            if (tbRow != null)
            {

                tableCell = CreaCeldaEnRow(tbRow, control, fieldName, name, bold,binding);
                return tableCell;

            }
            return null;
        }
        /// <summary>
        /// Differs from the five-argument CreaCeldaEnRow in two ways. For a known field, a non-null
        /// binding is also attached to the label. For an unknown field the label's text is not set,
        /// so the cell shows whatever GeneraXRLabel gave it.
        /// </summary>
        public XRTableCell CreaCeldaEnRow(XRTableRow row, XRControl control, string fieldName, string name, bool bold, XRBinding binding)
        {
            XRLabel controlM = (XRLabel)control;
            XRLabel label = reporte.GeneraXRLabel();


            if (reporte.GetDesglosePropertyDescriptor(fieldName) != null)
            {

                label.ExpressionBindings.Add(new ExpressionBinding("Text", reporte.BindingFormat + fieldName + reporte.BindingFormat2));
                label.ExpressionBindings.Add(new ExpressionBinding("Tag", fieldName));
                
                
                label.Name = name;
                if (binding != null)
                {
                    label.DataBindings.Add(binding);
                }

            }

            label.Tag = controlM.Tag;
            label.Font = reporte.GetControlFont(controlM);

            FileTarea.Log("Font " + control.Tag, label.Font.ToString());
            label.ForeColor = reporte.GetControlForeColor(controlM);


            label.WordWrap = false;

            label.CanShrink = false;
            label.Top = 0;
            label.Left = 0;
            label.Height = 20;
            label.Width = 500;

            if (bold)
            {
                label.Font = new Font(label.Font, FontStyle.Bold);
            }

            XRTableCell tableCell = new XRTableCell();
            tableCell.Override = true;
            tableCell.Tag = "EncabezadoDeAgrupacion";
            tableCell.Controls.Add(label);
            row.Cells.Add(tableCell);
            return tableCell;
        }
    }   
}
