namespace JalreRex.Commons.Services.Reporting.Custom.Servicios
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;

    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;

    using JalreRex.Commons.Data.Programacion;

    using FormatoEncabezados = Opus.Planet.AdministradorReportes.Reportes.FormatoEncabezados;
    using TipoPorcentajes = Opus.Planet.AdministradorReportes.Reportes.TipoPorcentajes;

    /// <summary>
    /// Servicio que convierte un reporte de programa (de obra, de suministros, de personal) en
    /// columnas por período: cada control ligado a uno de los campos de período
    /// (CantidadPeriodo, ImportePeriodo, PorcentajePeriodo, FechaInicioPeriodo, FechaFinPeriodo,
    /// BarraPeriodo) se repite una vez por período del rango, y cada copia lee de la
    /// distribución del renglón (adaptado a IProgramableReportable) sólo lo que cae en su período.
    /// </summary>
    public class ServicioReportesPrograma
    {
        private const string CampoCantidad = "CantidadPeriodo";
        private const string CampoImporte = "ImportePeriodo";
        private const string CampoPorcentaje = "PorcentajePeriodo";
        private const string CampoFechaInicio = "FechaInicioPeriodo";
        private const string CampoFechaFin = "FechaFinPeriodo";
        private const string CampoBarra = "BarraPeriodo";

        private static readonly string[] CamposPeriodo = { CampoCantidad, CampoImporte, CampoPorcentaje, CampoFechaInicio, CampoFechaFin, CampoBarra };

        // El reporte que se procesa
        private XtraReport reporte;

        // Destino del reporte (vista previa, impresora, Excel)
        private ReportTarget reportTarget;

        // Inicio y fin de cada período del rango, en orden
        private List<KeyValuePair<DateTime, DateTime>> periodos;

        private Periodicidad periodicidad;

        private TipoPorcentajes tipoPorcentajes;

        private FormatoEncabezados formatoEncabezados;

        private bool imprimirGuias;

        // Convierte un renglón de los datos del reporte en su programa
        private Func<object, IProgramableReportable> adaptador;

        /// <summary>
        /// Crea el servicio para el reporte y el rango de fechas dados.
        /// </summary>
        /// <param name="reporte">Reporte con los controles ligados a los campos de período</param>
        /// <param name="reportTarget">Destino del reporte</param>
        /// <param name="fechaInicio">Fecha inicial del rango a programar</param>
        /// <param name="fechaFin">Fecha final del rango a programar</param>
        /// <param name="periodicidad">Escala de los períodos</param>
        /// <param name="tipoPorcentajes">Base de los porcentajes por período</param>
        /// <param name="formatoEncabezados">Fechas o números en los encabezados de período</param>
        /// <param name="imprimirGuias">Indica si se dibujan las líneas que separan los períodos</param>
        /// <param name="adaptador">Convierte cada renglón del reporte en IProgramableReportable</param>
        public ServicioReportesPrograma(XtraReport reporte, ReportTarget reportTarget, DateTime fechaInicio, DateTime fechaFin,
                                        Periodicidad periodicidad, TipoPorcentajes tipoPorcentajes,
                                        FormatoEncabezados formatoEncabezados, bool imprimirGuias,
                                        Func<object, IProgramableReportable> adaptador)
        {
            this.reporte = reporte;
            this.reportTarget = reportTarget;
            this.periodicidad = periodicidad;
            this.tipoPorcentajes = tipoPorcentajes;
            this.formatoEncabezados = formatoEncabezados;
            this.imprimirGuias = imprimirGuias;
            this.adaptador = adaptador;

            ALTOBARRA = 32f;
            RedondeoBarra = 0;

            periodos = new List<KeyValuePair<DateTime, DateTime>>();
            int numeroPeriodos = ServicioPeriodos.PeriodosEntreFechas(periodicidad, fechaInicio, fechaFin);
            for (int indice = 1; indice <= numeroPeriodos; indice++)
            {
                periodos.Add(new KeyValuePair<DateTime, DateTime>(
                    ServicioPeriodos.FechaInicioIndicePeriodo(fechaInicio, indice, periodicidad),
                    ServicioPeriodos.FechaFinalIndicePeriodo(fechaInicio, indice, periodicidad)));
            }
        }

        /// <summary>
        /// Alto de las barras del programa.
        /// </summary>
        public float ALTOBARRA { get; set; }

        /// <summary>
        /// Redondeo de las esquinas de las barras.
        /// </summary>
        public int RedondeoBarra { get; set; }

        /// <summary>
        /// Dibuja las barras en gris en lugar del color de la celda.
        /// </summary>
        public bool Monocromatico { get; set; }

        /// <summary>
        /// Repite, en todas las bandas del reporte, cada control ligado a un campo de período una vez
        /// por período, liga cada copia a un campo calculado de su período y pone las barras del
        /// programa en los controles ligados a BarraPeriodo.
        /// </summary>
        public void ProcesaBandasConBindingsPeriodos()
        {
            ProcesaBandas(reporte);
        }

        private void ProcesaBandas(XtraReportBase reporteBase)
        {
            foreach (Band banda in reporteBase.Bands.Cast<Band>().ToList())
            {
                if (banda is DetailReportBand)
                {
                    ProcesaBandas((DetailReportBand)banda);
                    continue;
                }

                foreach (XRControl control in ControlesConPeriodo(banda))
                    ProcesaControl(reporteBase, banda, control);
            }
        }

        // Controles de la banda (celdas y etiquetas) ligados a un campo de período
        private IList<XRControl> ControlesConPeriodo(XRControl contenedor)
        {
            var controles = new List<XRControl>();
            foreach (XRControl control in contenedor.Controls)
            {
                if (CampoDe(control) != null)
                    controles.Add(control);
                else
                    controles.AddRange(ControlesConPeriodo(control));
            }
            return controles;
        }

        // La liga del control a un campo de período, o null
        private static XRBinding CampoDe(XRControl control)
        {
            foreach (XRBinding binding in control.DataBindings)
            {
                string campo = (binding.DataMember ?? "").Split('.').Last();
                if (CamposPeriodo.Contains(campo))
                    return binding;
            }
            return null;
        }

        private void ProcesaControl(XtraReportBase reporteBase, Band banda, XRControl plantilla)
        {
            XRBinding binding = CampoDe(plantilla);
            string ruta = binding.DataMember;
            string dataMember = reporteBase.DataMember ?? "";
            if (dataMember.Length > 0 && ruta.StartsWith(dataMember + "."))
                ruta = ruta.Substring(dataMember.Length + 1);
            string campo = ruta.Split('.').Last();
            // Lo que va antes del campo (por ejemplo "RenglonPadre.") lleva al renglón programado
            string prefijo = ruta.Substring(0, ruta.Length - campo.Length).TrimEnd('.');

            XRControl contenedor = plantilla.Parent;
            XRTable tabla = plantilla is XRTableCell ? ((XRTableCell)plantilla).Table : contenedor as XRTable;
            int posicion = contenedor.Controls.IndexOf(plantilla);
            float ancho = plantilla.WidthF;
            bool esCelda = plantilla is XRTableCell;
            var copias = new List<XRControl>();

            for (int indice = 0; indice < periodos.Count; indice++)
            {
                XRControl copia = Copia(plantilla, indice);
                copia.DataBindings.Remove(CampoDe(copia));
                if (!esCelda)
                    copia.LeftF = plantilla.LeftF + indice * ancho;

                if (campo == CampoFechaInicio || campo == CampoFechaFin)
                {
                    copia.Text = TextoEncabezado(indice, campo == CampoFechaInicio, binding.FormatString);
                }
                else if (campo != CampoBarra)
                {
                    CalculatedField campoPeriodo = CreaCampoPeriodo(dataMember, prefijo, campo, indice);
                    copia.DataBindings.Add(new XRBinding(binding.PropertyName, binding.DataSource,
                        dataMember.Length > 0 ? dataMember + "." + campoPeriodo.Name : campoPeriodo.Name, binding.FormatString));
                }
                else
                {
                    copia.Text = string.Empty;
                }

                if (imprimirGuias && !(banda is PageHeaderBand) && !(banda is ReportHeaderBand))
                    copia.Borders |= BorderSide.Left | BorderSide.Right;

                copias.Add(copia);
            }

            contenedor.Controls.Remove(plantilla);
            for (int indice = copias.Count - 1; indice >= 0; indice--)
                contenedor.Controls.Insert(posicion, copias[indice]);

            if (campo == CampoBarra && copias.Count > 0)
                AgregaBarra(copias[0], plantilla, prefijo);

            if (tabla != null)
                tabla.AdjustSize();
        }

        // Copia el control de plantilla (formato, ligas que no son de período y resumen) para un período
        private static XRControl Copia(XRControl plantilla, int indice)
        {
            XRControl copia = (XRControl)Activator.CreateInstance(plantilla.GetType());
            copia.Name = plantilla.Name + "_" + indice;
            copia.Text = plantilla.Text;
            copia.Tag = plantilla.Tag;
            copia.Font = plantilla.Font;
            copia.ForeColor = plantilla.ForeColor;
            copia.BackColor = plantilla.BackColor;
            copia.BorderColor = plantilla.BorderColor;
            copia.Borders = plantilla.Borders;
            copia.BorderWidth = plantilla.BorderWidth;
            copia.TextAlignment = plantilla.TextAlignment;
            copia.Padding = plantilla.Padding;
            copia.TextFormatString = plantilla.TextFormatString;
            copia.WordWrap = plantilla.WordWrap;
            copia.CanGrow = plantilla.CanGrow;
            copia.Dpi = plantilla.Dpi;
            copia.BoundsF = plantilla.BoundsF;
            foreach (XRBinding binding in plantilla.DataBindings)
                copia.DataBindings.Add(new XRBinding(binding.PropertyName, binding.DataSource, binding.DataMember, binding.FormatString));
            if (plantilla is XRLabel && ((XRLabel)plantilla).Summary != null)
            {
                XRSummary resumen = ((XRLabel)plantilla).Summary;
                ((XRLabel)copia).Summary = new XRSummary(resumen.Running, resumen.Func, resumen.FormatString) { IgnoreNullValues = resumen.IgnoreNullValues };
            }
            if (plantilla is XRTableCell)
                ((XRTableCell)copia).Weight = ((XRTableCell)plantilla).Weight;
            return copia;
        }

        // Encabezado del período: su fecha (de inicio o de fin) o su número
        private string TextoEncabezado(int indice, bool inicio, string formato)
        {
            if (formatoEncabezados == FormatoEncabezados.Numerados)
                return inicio ? (indice + 1).ToString() : string.Empty;

            DateTime fecha = inicio ? periodos[indice].Key : periodos[indice].Value;
            if (!string.IsNullOrEmpty(formato))
                return string.Format(formato, fecha);
            return periodicidad == Periodicidad.Mensual ? fecha.ToString("MMM yyyy") : fecha.ToString("dd/MM/yyyy");
        }

        // El campo calculado que da el valor del campo de período en el período indice
        private CalculatedField CreaCampoPeriodo(string dataMember, string prefijo, string campo, int indice)
        {
            string nombre = (prefijo.Length > 0 ? prefijo.Replace('.', '_') + "_" : "") + campo + "_" + indice;
            CalculatedField campoPeriodo = reporte.CalculatedFields[nombre];
            if (campoPeriodo != null)
                return campoPeriodo;

            campoPeriodo = new CalculatedField
            {
                Name = nombre,
                DisplayName = nombre,
                DataMember = dataMember,
                FieldType = FieldType.Decimal
            };
            campoPeriodo.GetValue += (sender, e) =>
            {
                IProgramableReportable programa = Programa(ResuelveRuta(e.Row, prefijo));
                e.Value = programa == null ? (object)null : ValorEnPeriodo(programa, campo, indice);
            };
            reporte.CalculatedFields.Add(campoPeriodo);
            return campoPeriodo;
        }

        /// <summary>
        /// Valor de un campo de período (cantidad, importe o porcentaje) del programa en el período
        /// indice (base 0): la suma de las distribuciones cuya fecha cae en el período, o, para los
        /// porcentajes acumulados, cuya fecha no pasa del fin del período.
        /// </summary>
        private decimal ValorEnPeriodo(IProgramableReportable programa, string campo, int indice)
        {
            DateTime inicio = periodos[indice].Key;
            DateTime fin = periodos[indice].Value;
            IDictionary<DateTime, decimal> distribucion;
            switch (campo)
            {
                case CampoCantidad:
                    distribucion = programa.DistribucionCantidades;
                    break;
                case CampoImporte:
                    distribucion = programa.DistribucionImportes;
                    break;
                default:
                    distribucion = tipoPorcentajes == TipoPorcentajes.RelativosAlRenglon || tipoPorcentajes == TipoPorcentajes.Acumulados
                        ? programa.DistribucionPorcentajes
                        : programa.DistribucionPorcentajesATotal;
                    if (tipoPorcentajes == TipoPorcentajes.Acumulados || tipoPorcentajes == TipoPorcentajes.AcumuladoSobreImporteTotalDeObra)
                        inicio = DateTime.MinValue;
                    break;
            }

            if (distribucion == null)
                return 0m;
            return distribucion.Where(d => d.Key.Date >= inicio && d.Key.Date <= fin).Sum(d => d.Value);
        }

        // Pone en la primera celda de período una barra que abarca todos los períodos
        private void AgregaBarra(XRControl primeraCelda, XRControl plantilla, string prefijo)
        {
            var barra = new GanttBarControl
            {
                Name = plantilla.Name + "Barra",
                Periodicidad = periodicidad,
                AltoBarra = ALTOBARRA,
                RedondeoBarra = RedondeoBarra,
                Monocromatico = Monocromatico,
                Color = Monocromatico ? Color.Gray : plantilla.ForeColor,
                CeldaDeAnchoPeriodo = primeraCelda,
                FechaInicioGantt = periodos[0].Key,
                FechaFinGantt = periodos[periodos.Count - 1].Value,
                Dpi = primeraCelda.Dpi,
                LocationF = new PointF(0f, 0f),
                SizeF = new SizeF(primeraCelda.WidthF * periodos.Count, primeraCelda.HeightF)
            };
            barra.BeforePrint += (sender, e) =>
            {
                XtraReportBase reporteBase = ((XRControl)sender).Report;
                IProgramableReportable programa = reporteBase == null ? null : Programa(ResuelveRuta(reporteBase.GetCurrentRow(), prefijo));
                barra.EstaProgramada = programa != null && programa.EstaProgramada;
                if (barra.EstaProgramada)
                {
                    barra.FechaInicioBarra = programa.FechaInicio;
                    barra.FechaFinBarra = programa.FechaFin;
                }
            };
            primeraCelda.Controls.Add(barra);
        }

        // El programa del renglón
        private IProgramableReportable Programa(object renglon)
        {
            return renglon == null ? null : adaptador(renglon);
        }

        // Sigue la ruta de propiedades (por ejemplo "RenglonPadre") desde el renglón
        private static object ResuelveRuta(object renglon, string ruta)
        {
            if (string.IsNullOrEmpty(ruta))
                return renglon;
            foreach (string parte in ruta.Split('.'))
            {
                if (renglon == null)
                    return null;
                PropertyDescriptor propiedad = TypeDescriptor.GetProperties(renglon).Find(parte, false);
                renglon = propiedad == null ? null : propiedad.GetValue(renglon);
            }
            return renglon;
        }
    }
}
