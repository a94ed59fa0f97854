/*
 * Builds a time-phased report of indirect personnel (PersonalEnIndirecto rows) for the current
 * project. PreparaReporte opens a workspace session and loads the project data. Unless a list was
 * supplied beforehand, it computes the personnel program, runs it through WBS processing and keeps
 * only rows of type Reporte. It then sums their Importe and generates the period bands for the
 * program's date range before binding the data. CargarParameters, called before PreparaReporte,
 * copies an options object into the report parameters and into the bar styling. The
 * PorcentajeReporte and CantidadReporte fields then read the current row and those parameters at
 * render time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

using JalreRex.Commons.Services.Reporting.Custom;

using Opus.BusinessDomain.Indirectos.DTOS;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessComponents;
using Opus.BusinessComponents.Services;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;
using Opus.BusinessDomain;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services.Reporting;
using Opus.BusinessComponents.Repositories;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    using Opciones;

    [ReportePublico]
    [System.ComponentModel.DisplayName("Programa de personal en indirectos")]
    public class ReportePersonalIndirectosBase
        : ReporteModulo1Base
    {
        /// <summary>
        /// Recreated on every PreparaReporte call and bound to bindingSource; it is public so
        /// callers can read the filtered rows afterwards.
        /// </summary>
        public DatosReportePersonalIndirectos datosReporte;
        /// <summary>
        /// Stays null unless CargarParameters was called, in which case its bar height, rounding
        /// and color mode are applied to the period bands.
        /// </summary>
        public OpcionesReportePersonalIndirectos Configuracion;
        /// <summary>
        /// Holds every calculated row, not only the Reporte ones; if a caller assigns it before
        /// PreparaReporte, the service calculation is skipped and the supplied list is used.
        /// </summary>
        private IList<PersonalEnIndirecto> listaPersonalTecnico;
        /// <summary>
        /// Sum of Importe over the Reporte rows, used as the denominator in PorcentajeReporte; it
        /// is zero until PreparaReporte runs.
        /// </summary>
        private decimal totalPersonal;

        private System.ComponentModel.IContainer components;
        protected CalculatedField BarraPeriodo;
        protected CalculatedField CantidadPeriodo;
        protected CalculatedField ImportePeriodo;
        protected CalculatedField PorcentajePeriodo;
        protected Parameter Escala;
        protected Parameter FormatoEncabezados;
        protected Parameter ImprimirGuias;
        protected Parameter TipoDePorcentajes;
        protected CalculatedField FechaInicioPeriodo;
        protected CalculatedField FechaFinPeriodo;
        protected CalculatedField PorcentajeReporte;
        protected Parameter TipoDeCantidades;
        protected CalculatedField CantidadReporte;
        protected GroupHeaderBand EncabezadoDeAgrupador;
        protected GroupFooterBand PieDeAgrupador;
        protected Parameter IncluirCentral;

        // propiedad pública para poder retornar el programa calculado
        // y poder abrirlo desde un módulo (igual que datosReporte)
        public IList<PersonalEnIndirecto> ListaPersonalTecnico
        {
            get { return listaPersonalTecnico; }
            set { listaPersonalTecnico = value; }
        }

        public ReportePersonalIndirectosBase()
        {
            InitializeComponent();
        }

        public ReportePersonalIndirectosBase( System.ComponentModel.IContainer container )
        {
            // Registering with the container ties this report's disposal to the container's.
            container.Add( this );
            InitializeComponent();
        }
         
        protected override void OnSetProjectContext()
        {
            base.OnSetProjectContext();

            // se obtienen la cantidad de decimales en dinero y cantidad
            NHProyectoPropuestaRepository rep = new NHProyectoPropuestaRepository(this.ProjectContext.ProjectSessionId);
            // DecInfo is read here so it is available later, when PreparaReporte passes it to
            // every programmable adapter.
            this.DecInfo = rep.ObtenerInformacionDeDecimales();
        }

		public override bool PreparaReporte()
		{
            base.PreparaReporte();

            // The session stays open for all repository and service calls below, so none of them
            // may be moved outside this block.
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                datosReporte = new DatosReportePersonalIndirectos();

                // cargar desde params y calcular si proviene de reporte dinamico
                this.CargaDatosProyecto(datosReporte);

                // This local shadows the field; the adapter lambda captures it, while the
                // calculated fields read the field copy.
                decimal totalPersonal;

                // Se procesa el reporte a partir de los datos si es que no vienen cargados,
                // independientemente de si viene o no de un reporte dinamico 
                if (listaPersonalTecnico == null)
                {
                    // Head-office staff is requested only when the calculation is not Anualizado and
                    // only when IncluirCentral is true. IncluirCentral must hold a bool, or the
                    // cast throws.
                    var service = new PersonalDeIndirectosService(this.ProjectContext.ProjectSessionId,
                                (this.datosReporte.Proyecto.ConfiguracionDeGastosIndirectos.TipoDeDeCalculoOficinaCentral != TipoDeCalculoOficinaCentral.Anualizado) &&
                                (bool)this.IncluirCentral.Value);

                    // Stored in the field, so a later PreparaReporte on the same instance reuses
                    // this list instead of recalculating.
                    this.listaPersonalTecnico = service.CalculaProgramaDePersonalIndirectos();
                }

                // WBS processing runs over the full list, with Posicion as the key and
                // RenglonPadre/Agrupador as member names, before the Reporte rows are filtered out
                // below.
                var servicioReporteWBS = new ServicioReportesWBS<PersonalEnIndirecto, int, TipoDePersonalEnIndirecto>(
                    this, "", "", "RenglonPadre", "Agrupador", listaPersonalTecnico, i => i.Posicion, TipoDePersonalEnIndirecto.NoCalculado, false);
                servicioReporteWBS.ProcesaReporteConWBS();

                // Se obtiene el renglón de las centrales para no mostrar el importe duplicado
                // y que no afecte el totalPersonal que se le envía al programable
                var lref = this.listaPersonalTecnico.Where(p => p.Tipo == TipoDePersonalEnIndirecto.Reporte).OrderBy(p => p.WBS).ToList();
                datosReporte.PersonalIndirecto = lref;

                // An empty list sums to 0, which makes PorcentajeReporte yield 0; with importes
                // 300 and 700 the total is 1000, so the 300 row shows 0.3.
                totalPersonal = this.datosReporte.PersonalIndirecto.Sum(t => t.Importe);
                this.totalPersonal = totalPersonal;

                // se obtiene el mínimo de fecha inferir y la máxima fecha superior
                NHProyectoPropuestaRepository repDatabase = new NHProyectoPropuestaRepository(this.ProjectContext.ProjectSessionId);
                // The lowest and highest dates of the construction program bound the periods
                // generated for the bars.
                var RangoFecha = repDatabase.ObtenerRangoDeFechaDelProgramaDeObra();
                DateTime fechaInferior = RangoFecha.Inferior;
                DateTime fechaSuperior = RangoFecha.Superior;
                

                // se procesa las bandas para generar los periodos y barras de tiempo
                ServicioReportesPrograma servicioprog = new ServicioReportesPrograma(
                            this, this.ReportTarget, fechaInferior, fechaSuperior,
                            (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value,
                            (TipoPorcentajes)this.TipoDePorcentajes.Value,
                            (FormatoEncabezados)FormatoEncabezados.Value, (bool)ImprimirGuias.Value,
                            (o) =>
                            {
                                // The exact type check means even a subclass of
                                // PersonalEnIndirecto reaches the exception branch.
                                if (o.GetType() == typeof(PersonalEnIndirecto))
                                    return new PersonalIndirectoProgramableAdapter(
                                                (PersonalEnIndirecto)o, (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value,
                                                (TipoCantidades)TipoDeCantidades.Value, DecInfo, totalPersonal);
                                else
                                    throw new Exception("El reporte de Programa de personal en indirectos no soporta IProgramableReportable para otros tipos además de PersonalEnIndirecto");
                            });

                if (Configuracion != null)
                {
                    // agregar valores configurados para barra y tipo de color
                    servicioprog.ALTOBARRA = this.Configuracion.AltoBarra;
                    servicioprog.RedondeoBarra = this.Configuracion.RadioBarra;
                    // Any AplicarColor value other than Monocromatico leaves color printing on.
                    servicioprog.Monocromatico = this.Configuracion.AplicarColor == ColorEnImpresion.Monocromatico;
                }

                // Must run after the styling properties above are set, since it generates the
                // bands that use them.
                servicioprog.ProcesaBandasConBindingsPeriodos();
                

                this.bindingSource.DataSource = this.datosReporte;
            }
                
            // Returns true on every path that does not throw.
            return true;
		}

        /// <summary>
        /// Call this before PreparaReporte; the parameter casts there expect the values written
        /// here.
        /// </summary>
        public void CargarParameters(OpcionesReportePersonalIndirectos op)
        {
            this.Configuracion = op;

            this.Escala.Value = op.EscalaPeriodicidad;
            this.TipoDePorcentajes.Value = op.TipoPorcentaje;
            this.FormatoEncabezados.Value = op.FormatoEncabezado;
            this.ImprimirGuias.Value = op.ImprimirGuia;
            // Tests the Jornadas flag of the distribution: if the flag is absent the value is 1,
            // if present it is 0, and that integer is cast to TipoCantidades.
            this.TipoDeCantidades.Value = (TipoCantidades)(((Opus.BusinessDomain.Indirectos.DTOS.Distribuciones.Personal)op.TipoDeDistribucion & Opus.BusinessDomain.Indirectos.DTOS.Distribuciones.Personal.Jornadas) == 0 ? 1 : 0);
        }

        // Se necesita especificar De donde o como se conseguirán los datos
        private void PorcentajeReporte_GetValue(object sender, GetValueEventArgs e)
        {
            PersonalEnIndirecto prs = (PersonalEnIndirecto)base.GetCurrentRow();
            // In RelativosAlRenglon mode it returns the row's share of totalPersonal, guarded
            // against a null row and a zero total; in any other mode it returns 1 for a non-zero
            // importe and 0 otherwise.
            e.Value = (TipoPorcentajes)this.TipoDePorcentajes.Value == TipoPorcentajes.RelativosAlRenglon ? (prs != null && totalPersonal != 0 ? prs.Importe / totalPersonal : 0) : (prs.Importe != 0 ? 1 : 0);
        }
        
        private void CantidadReporte_GetValue(object sender, GetValueEventArgs e)
        {
            PersonalEnIndirecto prs = (PersonalEnIndirecto)base.GetCurrentRow();
            // Any setting other than Jornadas falls back to the Personas count.
            e.Value = (TipoCantidades)TipoDeCantidades.Value == TipoCantidades.Jornadas ? prs.Jornadas : prs.Personas;
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when disposing explicitly.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Declares the parameters with their defaults (Diaria scale, Calendario headers,
        /// RelativosAlRenglon percentages, Jornadas quantities, head office included, guides
        /// hidden). It also binds the calculated fields to the PersonalIndirecto member and wires
        /// their GetValue handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.BarraPeriodo = new CalculatedField();
            this.CantidadPeriodo = new CalculatedField();
            this.ImportePeriodo = new CalculatedField();
            this.PorcentajePeriodo = new CalculatedField();
            this.Escala = new Parameter();
            this.FormatoEncabezados = new Parameter();
            this.ImprimirGuias = new Parameter();
            this.TipoDePorcentajes = new Parameter();
            this.FechaInicioPeriodo = new CalculatedField();
            this.FechaFinPeriodo = new CalculatedField();
            this.PorcentajeReporte = new CalculatedField();
            this.TipoDeCantidades = new Parameter();
            this.CantidadReporte = new CalculatedField();
            this.EncabezadoDeAgrupador = new GroupHeaderBand();
            this.PieDeAgrupador = new GroupFooterBand();
            this.IncluirCentral = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DatosReportePersonalIndirectos);
            // 
            // Detalle
            // 
            this.Detalle.HeightF = 22.91667F;
            // 
            // BarraPeriodo
            // 
            this.BarraPeriodo.DataMember = "PersonalIndirecto";
            this.BarraPeriodo.Name = "BarraPeriodo";
            // 
            // CantidadPeriodo
            // 
            this.CantidadPeriodo.DataMember = "PersonalIndirecto";
            this.CantidadPeriodo.Name = "CantidadPeriodo";
            // 
            // ImportePeriodo
            // 
            this.ImportePeriodo.DataMember = "PersonalIndirecto";
            this.ImportePeriodo.Name = "ImportePeriodo";
            // 
            // PorcentajePeriodo
            // 
            this.PorcentajePeriodo.DataMember = "PersonalIndirecto";
            this.PorcentajePeriodo.Name = "PorcentajePeriodo";
            // 
            // Escala
            // 
            this.Escala.Description = "Escala";
            this.Escala.Name = "Escala";
            this.Escala.Type = typeof(Periodicidad);
            this.Escala.ValueInfo = "Diaria";
            // 
            // FormatoEncabezados
            // 
            this.FormatoEncabezados.Description = "Formato de los encabezados";
            this.FormatoEncabezados.Name = "FormatoEncabezados";
            this.FormatoEncabezados.Type = typeof(FormatoEncabezados);
            this.FormatoEncabezados.ValueInfo = "Calendario";
            // 
            // ImprimirGuias
            // 
            this.ImprimirGuias.Description = "Imprimir guias de períodos";
            this.ImprimirGuias.Name = "ImprimirGuias";
            this.ImprimirGuias.Type = typeof(bool);
            this.ImprimirGuias.ValueInfo = "False";
            this.ImprimirGuias.Visible = false;
            // 
            // TipoDePorcentajes
            // 
            this.TipoDePorcentajes.Description = "Tipo de porcentajes";
            this.TipoDePorcentajes.Name = "TipoDePorcentajes";
            this.TipoDePorcentajes.Type = typeof(TipoPorcentajes);
            this.TipoDePorcentajes.ValueInfo = "RelativosAlRenglon";
            // 
            // FechaInicioPeriodo
            // 
            this.FechaInicioPeriodo.DisplayName = "FechaInicioPeriodo";
            this.FechaInicioPeriodo.FieldType = FieldType.DateTime;
            this.FechaInicioPeriodo.Name = "FechaInicioPeriodo";
            // 
            // FechaFinPeriodo
            // 
            this.FechaFinPeriodo.DisplayName = "FechaFinPeriodo";
            this.FechaFinPeriodo.FieldType = FieldType.DateTime;
            this.FechaFinPeriodo.Name = "FechaFinPeriodo";
            // 
            // PorcentajeReporte
            // 
            this.PorcentajeReporte.DataMember = "PersonalIndirecto";
            this.PorcentajeReporte.FieldType = FieldType.Decimal;
            this.PorcentajeReporte.Name = "PorcentajeReporte";
            this.PorcentajeReporte.GetValue += new GetValueEventHandler(this.PorcentajeReporte_GetValue);
            // 
            // TipoDeCantidades
            // 
            this.TipoDeCantidades.Description = "Tipo de cantidades";
            this.TipoDeCantidades.Name = "TipoDeCantidades";
            this.TipoDeCantidades.Type = typeof(TipoCantidades);
            this.TipoDeCantidades.ValueInfo = "Jornadas";
            // 
            // CantidadReporte
            // 
            this.CantidadReporte.DataMember = "PersonalIndirecto";
            this.CantidadReporte.FieldType = FieldType.Decimal;
            this.CantidadReporte.Name = "CantidadReporte";
            this.CantidadReporte.GetValue += new GetValueEventHandler(this.CantidadReporte_GetValue);
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.HeightF = 16.66667F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.HeightF = 17.70833F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // IncluirCentral
            // 
            this.IncluirCentral.Description = "Incluir de oficina central (no aplica en cálculo anualizado)";
            this.IncluirCentral.Name = "IncluirCentral";
            this.IncluirCentral.Type = typeof(bool);
            this.IncluirCentral.ValueInfo = "True";
            // 
            // ReportePersonalIndirectosBase
            // 
            this.Bands.AddRange(new Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.CalculatedFields.AddRange(new CalculatedField[] {
            this.BarraPeriodo,
            this.CantidadPeriodo,
            this.ImportePeriodo,
            this.PorcentajePeriodo,
            this.FechaInicioPeriodo,
            this.FechaFinPeriodo,
            this.PorcentajeReporte,
            this.CantidadReporte});
            this.DataMember = "PersonalIndirecto";
            this.Parameters.AddRange(new Parameter[] {
            this.IncluirCentral,
            this.Escala,
            this.TipoDeCantidades,
            this.TipoDePorcentajes,
            this.FormatoEncabezados,
            this.ImprimirGuias});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.1";
            this.Controls.SetChildIndex(this.PieDeAgrupador, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeAgrupador, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

    }
}
