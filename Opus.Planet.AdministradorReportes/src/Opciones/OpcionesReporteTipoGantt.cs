using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using Opus.BusinessDomain.Recursos;
using Opus.Gantt.JalreRex;
using Opus.Planet.AdministradorReportes.Reportes;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    /// <summary>
    /// Opciones.
    /// </summary>
    public class OpcionesReporteTipoGantt
    {
        private Periodicidad periodicidad;
        private FormatoEncabezados formatoEncabezado;
        private TipoPorcentajes tipoPorcentaje;
        /// <summary>
        /// Both column lists stay null until a caller assigns them; this class never creates them.
        /// </summary>
        private List<GridColumn> paramOrden;
        private List<GridColumn> paramGroup;
        private TipoDeDistribucionEnGantt tipoDeDistribucion;
        private bool imprimirDistribucionesEnAgrupadores;
        /// <summary>
        /// Never set here, so it stays null until a caller assigns a set.
        /// </summary>
        private HashSet<TipoDeRecurso> tiposDeRecursoAdmitidos;
        /// <summary>
        /// Bars are 32 units high unless a caller changes AltoBarra; no constructor sets it.
        /// </summary>
        private float altoBarra = 32f;
        private TipoDeReportePO tipoDeReportePO;
        private int anchoPeriodo;
        private Color fondoBarra;
        private int radioBarra;

        /// <summary>
        /// Escala de Periodicidad.
        /// </summary>
        public Periodicidad EscalaPeriodicidad
        {
            get { return this.periodicidad; }
            set { this.periodicidad = value; }
        }

        /// <summary>
        /// Formato de Encabezado.
        /// </summary>
        public FormatoEncabezados FormatoEncabezado
        {
            get { return this.formatoEncabezado; }
            set { this.formatoEncabezado = value; }
        }

        /// <summary>
        /// Tipo de Porcentaje.
        /// </summary>
        public TipoPorcentajes TipoPorcentaje
        {
            get { return this.tipoPorcentaje; }
            set { this.tipoPorcentaje = value; }
        }

        /// <summary>
        /// Lista de Parametros iniciales de Ordenamiento.
        /// </summary>
        public List<GridColumn> ParamOrden
        {
            get { return this.paramOrden; }
            set { this.paramOrden = value; }
        }

        /// <summary>
        /// Lista de Parametros iniciales de Agrupamiento.
        /// </summary>
        public List<GridColumn> ParamGroup
        {
            get { return this.paramGroup; }
            set { this.paramGroup = value; }
        }

        /// <summary>
        /// Tipos de Distribuciones.
        /// </summary>
        public TipoDeDistribucionEnGantt TipoDeDistribucion
        {
            get { return this.tipoDeDistribucion; }
            set { this.tipoDeDistribucion = value; }
        }

        /// <summary>
        /// Imprimir Distribución en Agrupadores.
        /// </summary>
        public bool ImprimirDistribucionesEnAgrupadores
        {
            get { return this.imprimirDistribucionesEnAgrupadores; }
            set { this.imprimirDistribucionesEnAgrupadores = value; }
        }

        /// <summary>
        /// Tipos de Recursos admitidos.
        /// </summary>
        public HashSet<TipoDeRecurso> TiposDeRecursoAdmitidos
        {
            get { return this.tiposDeRecursoAdmitidos; }
            set { this.tiposDeRecursoAdmitidos = value; }
        }

        /// <summary>
        /// Tipo de Reporte PO.
        /// </summary>
        public TipoDeReportePO TipoDeReportePO
        {
            get { return this.tipoDeReportePO; }
            set { this.tipoDeReportePO = value; }
        }

        /// <summary>
        /// Ancho del Periodo.
        /// </summary>
        public int AnchoPeriodo
        {
            get { return this.anchoPeriodo; }
            set { this.anchoPeriodo = value; }
        }

        public Color FondoBarra
        {
            get { return this.fondoBarra; }
            set { this.fondoBarra = value; }
        }
        
        /// <summary>
        /// Alto de la Barra.
        /// </summary>
        public float AltoBarra
        {
            get { return this.altoBarra; }
            set { this.altoBarra = value; }
        }

        /// <summary>
        /// Radio de la Barra.
        /// </summary>
        public int RadioBarra
        {
            get { return this.radioBarra; }
            set { this.radioBarra = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OpcionesReporteTipoGantt(TipoDeReportePO tipoDeReportePO, Periodicidad periodicidad, FormatoEncabezados formatoEncabezados, TipoDeDistribucionEnGantt distribucionEnGantt, 
            Color colorBarra, float radioBarra, bool imprimirEnAgrupadores)
        {
            // Holds the report kind passed by the subclass; PersonalEnIndirectos sets it again
            // after the base constructor has already set it.
            this.TipoDeReportePO = tipoDeReportePO;
            // The colour is stored before any subclass constructor body runs, which is what lets
            // the monochrome check in the subclasses replace it.
            this.FondoBarra = colorBarra;
            // The radius comes in as a float and is kept as a whole number scaled by 100, with the
            // fraction cut off: 0.255 becomes 25 and 1.5 becomes 150.
            this.RadioBarra = (int)(radioBarra * 100f);

            this.EscalaPeriodicidad = periodicidad;
            this.FormatoEncabezado = formatoEncabezados;
            this.TipoDeDistribucion = distribucionEnGantt;
            this.ImprimirDistribucionesEnAgrupadores = imprimirEnAgrupadores;
            // TipoDeDistribucion is a flag set, so this tests only the PorcentajeSobreTotal bit; any set
            // that includes it gives percentages relative to the program, and every other set gives
            // percentages relative to the row.
            this.TipoPorcentaje = (this.TipoDeDistribucion & TipoDeDistribucionEnGantt.PorcentajeSobreTotal) == TipoDeDistribucionEnGantt.PorcentajeSobreTotal ? TipoPorcentajes.RelativosAlPrograma : TipoPorcentajes.RelativosAlRenglon;
        }
    }
}
