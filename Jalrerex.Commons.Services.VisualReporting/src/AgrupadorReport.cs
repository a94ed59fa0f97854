using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// Reporte que se agrupa y ordena con las columnas de la vista (ServicioReportesAgrupacionFiltros):
    /// cada agrupación es un encabezado de grupo con el título de la columna y el valor del campo.
    /// </summary>
    public class AgrupadorReport : ReportTelrovikBase
    {
        /// <summary>Si es verdadero, los encabezados de grupo llevan la suma de los campos sumarios.</summary>
        public bool AddSumaryInGroupHeader { get; set; }

        /// <summary>
        /// Crea un encabezado de grupo por el campo. Se agrega al final de los grupos, de modo que el
        /// último creado es el más externo.
        /// </summary>
        public GroupHeaderBand CreatePersonalizableGroup(string campo, string campoMostrado, string formatString, string nombreGrupo)
        {
            var grupos = Bands.OfType<GroupHeaderBand>().ToList();
            var encabezado = new GroupHeaderBand { Name = nombreGrupo + grupos.Count, Level = grupos.Count, HeightF = 20F };
            encabezado.GroupFields.Add(new GroupField(campo));
            var etiqueta = new XRLabel { Name = "lbl" + encabezado.Name, WidthF = encabezado.WidthF, HeightF = 20F };
            etiqueta.DataBindings.Add(new XRBinding("Text", null, campo, campoMostrado + ": " + (string.IsNullOrEmpty(formatString) ? "{0}" : formatString)));
            encabezado.Controls.Add(etiqueta);
            Bands.Add(encabezado);
            return encabezado;
        }

        /// <summary>Agrega a cada encabezado de grupo la suma por grupo de los campos dados.</summary>
        public void CreateSumReportGroupHeader(List<string> campos)
        {
            if (campos == null)
                return;
            foreach (var encabezado in Bands.OfType<GroupHeaderBand>())
            {
                // El título del grupo ocupa la mitad izquierda y las sumas la derecha.
                float x = encabezado.WidthF / 2;
                foreach (var titulo in encabezado.Controls.OfType<XRLabel>().Where(l => l.Summary == null))
                    titulo.WidthF = x;
                foreach (string campo in campos)
                {
                    var suma = new XRLabel { Name = "suma" + encabezado.Name + DevuelveCampoSinTablas(campo).Replace(".", ""), HeightF = 20F, WidthF = encabezado.WidthF / 2 / campos.Count };
                    suma.LocationF = new System.Drawing.PointF(x, 0F);
                    suma.DataBindings.Add(new XRBinding("Text", null, campo));
                    suma.Summary = new XRSummary(SummaryRunning.Group, SummaryFunc.Sum, "{0:n2}");
                    encabezado.Controls.Add(suma);
                    x += suma.WidthF;
                }
            }
        }

        public void SortFieldAsc(string campo)
        {
            AgregaOrden(campo, XRColumnSortOrder.Ascending);
        }

        public void SortFieldDesc(string campo)
        {
            AgregaOrden(campo, XRColumnSortOrder.Descending);
        }

        private void AgregaOrden(string campo, XRColumnSortOrder orden)
        {
            var detalle = (DetailBand)Bands[BandKind.Detail];
            detalle.SortFields.Add(new GroupField(campo, orden));
        }

        /// <summary>
        /// Quita del nombre del campo el miembro de datos del reporte ("Concepto.Clave" con DataMember
        /// "Concepto" da "Clave"); los demás nombres quedan igual.
        /// </summary>
        public string DevuelveCampoSinTablas(string campo)
        {
            if (!string.IsNullOrEmpty(DataMember) && campo.StartsWith(DataMember + "."))
                return campo.Substring(DataMember.Length + 1);
            return campo;
        }
    }
}
