/*
 * Builds a DevExpress unit-price analysis report in which each budget row prints the components of
 * its concept's resource matrix, and optionally a second nested level that breaks down exploded
 * components of selected resource types. PreparaReporte sets band visibility from the boolean
 * parameters, runs the base preparation inside a data session and attaches row-changed handlers to
 * three levels: the main report, DetailReport and DetailReport2. As each row is reached, its
 * handler clears and refills the lists on the shared datosReporte object that the next level down
 * is bound to, and repoints the relevant calculated fields to the active data member.
 * OnAfterObtenerRengloneDePresupuesto can first merge budget rows that share a Clave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JalreRex.Commons.Services.Reporting.Custom;
using Jalrerex.Windows.ProjectSession;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.Commons.Services;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Extends the base analysis report with DetailReport2, a nested detail bound to the
    /// Componente2 list, so that a component can show its own matrix beneath it.
    /// </summary>
    [DisplayName("Análisis de precios unitarios")]
    [ReportePublico]
    public class ReporteAnalisisPrecioUnitario : ReporteAnalisisPrecioUnitarioBase
    {
        /// <summary>
        /// Maps column names to calculated field names. Both constructors fill it with the same
        /// entries.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, string> EquivalenciasCompuestos;
        /// <summary>
        /// Maps column names to property paths or calculated field names on the Componente2 rows.
        /// Its keys also decide which calculated fields RelocalizaCalculatedFields moves between
        /// data members, and it is passed to GenerarCalculatedFields for "Componente2".
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, string> EquivalenciasDesglose;
        /// <summary>
        /// Disposed by Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region Variables instanciadas en el diseñador
        protected ReportHeaderBand ReportHeader;
        protected SubBand SubBandComponenteMO;
        protected SubBand SubBandComponenteEQ;
        protected SubBand SubBandPieDeTipoMO;
        protected SubBand SubBandPieDeTipoEQ;
        protected SubBand SubBandComponente2MO;
        protected SubBand SubBandComponente2EQ;
        protected SubBand SubBandComponente2Todos;
        protected SubBand SubBandPieDeTipoTodos;
        protected SubBand SubBandComponenteTodos;
        protected SubBand SubBandPieComponente2Todos;
        protected SubBand SubBandPieComponente2MO;
        protected SubBand SubBandPieComponente2EQ;
        protected SubBand SubBand1;
        protected SubBand SubBandEncabezadoDeTipoMO;
        protected SubBand SubBandEncabezadoDeTipoEQ;
        protected SubBand SubBandEncabezadoDeTipoTodos;
        protected GroupHeaderBand EncabezadoDeComponente;
        protected GroupFooterBand PieDeComponente;
        /// <summary>
        /// Boolean report parameters, all defaulting to False in InitializeComponent. Each one is
        /// read with a direct (bool) cast in DesglosarComponente and HayDesglose, so its Value must
        /// hold a bool.
        /// </summary>
        protected Parameter DesglosarMateriales;
        protected Parameter DesglosarManoObra;
        protected Parameter DesglosarHerramienta;
        protected Parameter DesglosarEquipo;
        protected Parameter DesglosarAuxiliares;
        protected Parameter DesglosarConceptos;
        protected Parameter DesglosarFletes;
        protected Parameter DesglosarSubcontratos;
        /// <summary>
        /// When true, PreparaReporte makes PieDeDetalle break the page before every occurrence
        /// except the first.
        /// </summary>
        protected Parameter SaltoPagina;
        /// <summary>
        /// Its value for each Componente row is computed by RecursoDesglosado_GetValue.
        /// </summary>
        protected CalculatedField RecursoDesglosado;
        /// <summary>
        /// Nested under DetailReport and bound to bindingSource with data member "Componente2". Its
        /// visibility is switched per component row in DetailReport_DataSourceRowChanged.
        /// </summary>
        protected DetailReportBand DetailReport2;
        protected GroupHeaderBand EncabezadoDeComponentes2;
        protected DetailBand Componente2;
        protected GroupFooterBand PieDeComponentes2;
        #endregion

        /// <summary>
        /// Returns null, so this report supplies no equivalences through this property.
        /// </summary>
        public override Dictionary<string, string> EquivalenciasFieldName
        {
            get { return null; }
        }

        /// <summary>
        /// Also passed to GeneraCalculatedFieldsFromAdus in ProcesaReportCustomCalculatedFields.
        /// </summary>
        public override String viewDescriptorName
        {
            get { return Modulo1Const.ViewDescriptorVistaDesglose; }
        }

        /// <summary>
        /// Both constructors build identical dictionaries, so any entry changed here must be copied
        /// to the other constructor.
        /// </summary>
        public ReporteAnalisisPrecioUnitario() : base()
        {
            // Several keys, such as ExpresionCantidad, Recurso_CostoBase, columnSalarioReal and
            // columnSalarioBase, also appear in EquivalenciasDesglose with a different target, so
            // each dictionary must be looked up on its own.
            EquivalenciasCompuestos = new Dictionary<string, string>
            {
                {"ExpresionCantidad", "calculatedFieldCantidad"},
                {"NoElementos", "calculatedFieldNoElementos"},
                {"Rendimiento", "calculatedFieldRendimiento"},
                {"Costo", "calculatedFieldCosto"},
                {"CostoMonedaNacional", "calculatedFieldCostoMN"},
                {"CostoMonedaExtranjera", "calculatedFieldCostoME"},
                {"Total", "calculatedFieldTotal"},
                {"TotalMonedaNacional", "calculatedFieldTotalMN"},
                {"TotalMonedaExtranjera", "calculatedFieldTotalME"},
                {"PorcentajeParticipacion", "calculatedFieldPorcentajeParticipacion"},
                {"Recurso_CostoBase", "calculatedFieldCostoBase"},
                {"columnSalarioReal", "calculatedFieldSalarioReal"},
                {"columnSalarioBase", "calculatedFieldSalarioBase"},
            };

            // Dotted values are property paths from a RecursoComponente row into Recurso,
            // Recurso.Matriz or RecursoManoDeObra. Values that start with calculatedField name
            // calculated fields instead.
            EquivalenciasDesglose = new Dictionary<string, string>
            {
                {"ExpresionCantidad", "Cantidad"},
                {"Recurso_Composicion", "calculatedFieldComposicion"},
                {"Recurso_Clave", "Recurso.Clave"},
                {"Recurso_Descripcion", "Recurso.Descripcion"},
                {"Recurso_Unidad", "Recurso.Unidad"},
                {"Recurso_UltimaActualizacion", "Recurso.UltimaActualizacion"},
                {"Recurso_Familia", "Recurso.Familia"},
                {"Recurso_ClaveUsuario", "Recurso.ClaveUsuario"},
                {"Recurso_Comentarios", "Recurso.Comentarios"},
                {"Recurso_CostoBase", "Recurso.CostoBase"},
                {"Recurso_CostoMonedaExtranjera", "Recurso.CostoMonedaExtranjera"},
                {"Recurso_CostoMonedaNacional", "Recurso.CostoMonedaNacional"},
                {"Recurso_Indice1", "Recurso.Indice1"},
                {"Recurso_Indice2", "Recurso.Indice2"},
                {"Recurso_Indice3", "Recurso.Indice3"},
                {"Recurso_Indice4", "Recurso.Indice4"},
                {"Recurso_Indice5", "Recurso.Indice5"},
                {"Recurso_Indice6", "Recurso.Indice6"},
                {"Recurso_Peso", "Recurso.Peso"},
                {"Recurso_Subfamilia", "Recurso.Subfamilia"},
                {"Recurso_Tipo", "calculatedFieldTipo"},
                {"DefineRendimientoActividad", "calculatedFieldDefineRendimiento"},
                {"MaterialExplotado", "Recurso.Matriz.MaterialExplotado"},
                {"MaterialExplotadoMn", "Recurso.Matriz.MaterialExplotadoMn"},
                {"MaterialExplotadoMe", "Recurso.Matriz.MaterialExplotadoMe"},
                {"ManoDeObraSalarioBase", "Recurso.Matriz.ManoDeObraSalarioBase"},
                {"ManoDeObraSalarioBaseCotizacion", "Recurso.Matriz.ManoDeObraSalarioBaseCotizacion"},
                {"ManoDeObraSalarioGravable", "Recurso.Matriz.ManoDeObraSalarioGravable"},
                {"columnExpresion", "ExpresionCantidadGeneradores"},
                {"columnMarca", "Marca"},
                {"columnOrigen", "Origen"},
                {"columnPais", "Pais"},
                {"columnTipoMaterial", "TipoMaterial"},
                {"columnModelo", "Modelo"},
                {"columnPlacas", "Placas"},
                {"columnPropietario", "Propietario"},
                {"columnSerie", "NoDeSerie"},
                {"columnTipoCostoHorario", "TipoDeCostoHorario"},
                {"columnAplicacionIMMS", "RecursoManoDeObra.AplicacionIMMS"},
                {"columnCesantiaEdadAvanzada", "RecursoManoDeObra.CesantiaEdadAvanzada"},
                {"columnCuotaFija", "RecursoManoDeObra.CuotaFija"},
                {"columnExcendenteTresSalarios", "RecursoManoDeObra.ExcendenteTresSalarios"},
                {"columnFactorCuotaPatronalIMSS", "RecursoManoDeObra.FactorCuotaPatronalIMSS"},
                {"columnFactorSalarioBase", "RecursoManoDeObra.FactorSalarioBase"},
                {"columnFactorSalarioGravable", "RecursoManoDeObra.FactorSalarioGravable"},
                {"columnFsr", "RecursoManoDeObra.FactorDeSalarioReal"},
                {"columnGuarderias", "RecursoManoDeObra.Guarderias"},
                {"columnImpuestoSobreNomina", "RecursoManoDeObra.ImpuestoSobreNomina"},
                {"columnINFONAVIT", "RecursoManoDeObra.INFONAVIT"},
                {"columnInvalidezVida", "RecursoManoDeObra.InvalidezVida"},
                {"columnObligacionObreroPatronal", "RecursoManoDeObra.ObligacionObreroPatronal"},
                {"columnPrestacionesEnDinero", "RecursoManoDeObra.PrestacionesEnDinero"},
                {"columnPrestacionesEnEspecie", "RecursoManoDeObra.PrestacionesEnEspecie"},
                {"columnRiesgosDeTrabajo", "RecursoManoDeObra.RiesgosDeTrabajo"},
                {"columnSalarioGravable", "RecursoManoDeObra.SalarioGravable"},
                {"columnSalarioReal", "RecursoManoDeObra.SalarioReal"},
                {"columnSalarioBase", "RecursoManoDeObra.SalarioBase"},
                {"columnSAR", "RecursoManoDeObra.SAR"},
                {"columnSbc", "RecursoManoDeObra.SalarioBaseCotizacion"},
                {"columnSumaPrestaciones", "RecursoManoDeObra.SumaPrestaciones"},
                {"columnSumaPrestacionesIMSS", "RecursoManoDeObra.SumaPrestacionesIMSS"},
                {"columnUtilizarFsr", "RecursoManoDeObra.UtilizarHojaDeFsr"},
                {"columnVecesSalarioMin", "RecursoManoDeObra.VecesSalarioMin"},
            };

            // Runs after both dictionaries exist, so the designer bands are created with the
            // equivalences already in place.
            InitializeComponent();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, except that it registers the report in the
        /// given container, which then disposes it when the container itself is disposed.
        /// </summary>
        public ReporteAnalisisPrecioUnitario(IContainer container) : base()
        {
            EquivalenciasCompuestos = new Dictionary<string, string>
            {
                {"ExpresionCantidad", "calculatedFieldCantidad"},
                {"NoElementos", "calculatedFieldNoElementos"},
                {"Rendimiento", "calculatedFieldRendimiento"},
                {"Costo", "calculatedFieldCosto"},
                {"CostoMonedaNacional", "calculatedFieldCostoMN"},
                {"CostoMonedaExtranjera", "calculatedFieldCostoME"},
                {"Total", "calculatedFieldTotal"},
                {"TotalMonedaNacional", "calculatedFieldTotalMN"},
                {"TotalMonedaExtranjera", "calculatedFieldTotalME"},
                {"PorcentajeParticipacion", "calculatedFieldPorcentajeParticipacion"},
                {"Recurso_CostoBase", "calculatedFieldCostoBase"},
                {"columnSalarioReal", "calculatedFieldSalarioReal"},
                {"columnSalarioBase", "calculatedFieldSalarioBase"},
            };

            EquivalenciasDesglose = new Dictionary<string, string>
            {
                {"ExpresionCantidad", "Cantidad"},
                {"Recurso_Composicion", "calculatedFieldComposicion"},
                {"Recurso_Clave", "Recurso.Clave"},
                {"Recurso_Descripcion", "Recurso.Descripcion"},
                {"Recurso_Unidad", "Recurso.Unidad"},
                {"Recurso_UltimaActualizacion", "Recurso.UltimaActualizacion"},
                {"Recurso_Familia", "Recurso.Familia"},
                {"Recurso_ClaveUsuario", "Recurso.ClaveUsuario"},
                {"Recurso_Comentarios", "Recurso.Comentarios"},
                {"Recurso_CostoBase", "Recurso.CostoBase"},
                {"Recurso_CostoMonedaExtranjera", "Recurso.CostoMonedaExtranjera"},
                {"Recurso_CostoMonedaNacional", "Recurso.CostoMonedaNacional"},
                {"Recurso_Indice1", "Recurso.Indice1"},
                {"Recurso_Indice2", "Recurso.Indice2"},
                {"Recurso_Indice3", "Recurso.Indice3"},
                {"Recurso_Indice4", "Recurso.Indice4"},
                {"Recurso_Indice5", "Recurso.Indice5"},
                {"Recurso_Indice6", "Recurso.Indice6"},
                {"Recurso_Peso", "Recurso.Peso"},
                {"Recurso_Subfamilia", "Recurso.Subfamilia"},
                {"Recurso_Tipo", "calculatedFieldTipo"},
                {"DefineRendimientoActividad", "calculatedFieldDefineRendimiento"},
                {"MaterialExplotado", "Recurso.Matriz.MaterialExplotado"},
                {"MaterialExplotadoMn", "Recurso.Matriz.MaterialExplotadoMn"},
                {"MaterialExplotadoMe", "Recurso.Matriz.MaterialExplotadoMe"},
                {"ManoDeObraSalarioBase", "Recurso.Matriz.ManoDeObraSalarioBase"},
                {"ManoDeObraSalarioBaseCotizacion", "Recurso.Matriz.ManoDeObraSalarioBaseCotizacion"},
                {"ManoDeObraSalarioGravable", "Recurso.Matriz.ManoDeObraSalarioGravable"},
                {"columnExpresion", "ExpresionCantidadGeneradores"},
                {"columnMarca", "Marca"},
                {"columnOrigen", "Origen"},
                {"columnPais", "Pais"},
                {"columnTipoMaterial", "TipoMaterial"},
                {"columnModelo", "Modelo"},
                {"columnPlacas", "Placas"},
                {"columnPropietario", "Propietario"},
                {"columnSerie", "NoDeSerie"},
                {"columnTipoCostoHorario", "TipoDeCostoHorario"},
                {"columnAplicacionIMMS", "RecursoManoDeObra.AplicacionIMMS"},
                {"columnCesantiaEdadAvanzada", "RecursoManoDeObra.CesantiaEdadAvanzada"},
                {"columnCuotaFija", "RecursoManoDeObra.CuotaFija"},
                {"columnExcendenteTresSalarios", "RecursoManoDeObra.ExcendenteTresSalarios"},
                {"columnFactorCuotaPatronalIMSS", "RecursoManoDeObra.FactorCuotaPatronalIMSS"},
                {"columnFactorSalarioBase", "RecursoManoDeObra.FactorSalarioBase"},
                {"columnFactorSalarioGravable", "RecursoManoDeObra.FactorSalarioGravable"},
                {"columnFsr", "RecursoManoDeObra.FactorDeSalarioReal"},
                {"columnGuarderias", "RecursoManoDeObra.Guarderias"},
                {"columnImpuestoSobreNomina", "RecursoManoDeObra.ImpuestoSobreNomina"},
                {"columnINFONAVIT", "RecursoManoDeObra.INFONAVIT"},
                {"columnInvalidezVida", "RecursoManoDeObra.InvalidezVida"},
                {"columnObligacionObreroPatronal", "RecursoManoDeObra.ObligacionObreroPatronal"},
                {"columnPrestacionesEnDinero", "RecursoManoDeObra.PrestacionesEnDinero"},
                {"columnPrestacionesEnEspecie", "RecursoManoDeObra.PrestacionesEnEspecie"},
                {"columnRiesgosDeTrabajo", "RecursoManoDeObra.RiesgosDeTrabajo"},
                {"columnSalarioGravable", "RecursoManoDeObra.SalarioGravable"},
                {"columnSalarioReal", "RecursoManoDeObra.SalarioReal"},
                {"columnSalarioBase", "RecursoManoDeObra.SalarioBase"},
                {"columnSAR", "RecursoManoDeObra.SAR"},
                {"columnSbc", "RecursoManoDeObra.SalarioBaseCotizacion"},
                {"columnSumaPrestaciones", "RecursoManoDeObra.SumaPrestaciones"},
                {"columnSumaPrestacionesIMSS", "RecursoManoDeObra.SumaPrestacionesIMSS"},
                {"columnUtilizarFsr", "RecursoManoDeObra.UtilizarHojaDeFsr"},
                {"columnVecesSalarioMin", "RecursoManoDeObra.VecesSalarioMin"},
            };

            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// The order matters. Visibility is set from the parameters first, then the base prepares
        /// inside an open session, then the handlers are attached, and bindingSource is bound to
        /// datosReporte only after the session has closed.
        /// </summary>
        public override bool PreparaReporte()
        {
            // Runs before the session opens, because it only reads parameters and sets visibility.
            InicializaBandaTodos();
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // Runs while the workspace session is open, so any data the base loads can be read
                // inside it.
                base.PreparaReporte();

                // These handlers feed the nested levels. The main report fills Componente and
                // Sobrecosto, DetailReport fills Componente2, and DetailReport2 only repoints
                // calculated fields.
                DataSourceRowChanged += ReporteAnalisisPrecioUnitario_DataSourceRowChanged;
                DetailReport.DataSourceRowChanged += DetailReport_DataSourceRowChanged;
                DetailReport2.DataSourceRowChanged += DetailReport2_DataSourceRowChanged;

                // PageBreak.BeforeBandExceptFirstEntry makes every budget-row footer after the
                // first start on a new page.
                if ((bool)SaltoPagina.Value)
                {
                    PieDeDetalle.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                }
            }
            // The handlers mutate the lists inside this same object, so the nested bands read the
            // refilled data through bindingSource.
            bindingSource.DataSource = this.datosReporte;
            return true;
        }

        // Inicializamos subbandas pues de entrada no son visibles ( sólo si no se desglosa nada )
        private void InicializaBandaTodos()
        {
            SubBandComponenteTodos.Visible = true;
            SubBandEncabezadoDeTipoTodos.Visible = true;
            SubBandPieDeTipoTodos.Visible = true;
            SubBandComponente2Todos.Visible = true;
            SubBandPieComponente2Todos.Visible = true;

            // DetailReport2 is enabled only when at least one breakdown flag is set. After that,
            // DetailReport_DataSourceRowChanged decides its visibility for each component row.
            if (HayDesglose())
            {
                DetailReport2.Visible = true;
            }
        }

        /// <summary>
        /// The handlers cast datosReporte to DatosReporteAnalisisPrecioUnitario, so returning
        /// another type here would make those casts throw InvalidCastException.
        /// </summary>
        protected override DatosReporteAnalisisPrecioUnitarioBase BuildDatosReporte()
        {
            return new DatosReporteAnalisisPrecioUnitario();
        }

        /// <summary>
        /// Modifica renglones de presupuesto para consolidar matrices 
        /// </summary>
        public override IList<RenglonDePresupuesto> OnAfterObtenerRengloneDePresupuesto(IList<RenglonDePresupuesto> lista)
        {
            // When consolidating, rows with a null or empty Clave are dropped.
            // Administrative-footer rows are keyed by (Clave, Oid), so each one stays separate.
            // All other rows share the key (Clave, 0), so they merge into the first row seen with
            // that Clave, and that row object is modified in place. Add throws ArgumentException
            // if the same Clave and Oid arrive twice.
            if ((bool)ConsolidarMatrices.Value)
            {
                // Unboxes the parameter value directly, so OrdenDeConsolidado must hold an
                // OrdenConsolidado.
                var orden = ((OrdenConsolidado) OrdenDeConsolidado.Value);

                IDictionary<(string, int), (RenglonDePresupuesto, List<string>ClavesDeRenglones)> keyRenglonCons =
                    new Dictionary<(string, int), (RenglonDePresupuesto, List<string>)>();

                // With PorClave the rows are sorted by ClaveDeRenglon using the default string
                // comparer, so the surviving row of each group is the one with the lowest
                // ClaveDeRenglon. Otherwise the incoming order decides which row survives.
                if (orden == OrdenConsolidado.PorClave)
                {
                    lista = lista.OrderBy(l => l.ClaveDeRenglon).ToList();
                }
                foreach (var renglon in lista)
                {
                    if (!string.IsNullOrEmpty(renglon.Clave))
                    {
                        if (renglon.TipoDePieDePrecios == TipoDePieDePrecios.Administrativo)
                        {
                            keyRenglonCons.Add((renglon.Clave, renglon.Oid), (renglon,new List<string>{renglon.ClaveDeRenglon}));
                        }
                        else if (keyRenglonCons.ContainsKey((renglon.Clave, 0)))
                        {
                            (var renCons, List<string> clavesDeRenglon) = keyRenglonCons[(renglon.Clave, 0)];
                            // Example: row "1.1" with quantity 2 and total 100, followed by row
                            // "1.3" with the same Clave, quantity 3 and total 150, gives a single
                            // row with ClaveDeRenglon "1.1,1.3", quantity 5 and total 250.
                            clavesDeRenglon.Add(renglon.ClaveDeRenglon);

                            // The list itself keeps repeated keys, but Distinct makes each
                            // ClaveDeRenglon appear only once in the joined text.
                            IEnumerable<string> nuevasClavesDeRenglones = clavesDeRenglon.Distinct();
                            renCons.ClaveDeRenglon = string.Join(",", nuevasClavesDeRenglones);
                            // Quantity goes through EstablecerCantidad while Total is added
                            // directly, so whatever EstablecerCantidad does does not replace
                            // adding the totals.
                            renCons.EstablecerCantidad(renCons.Cantidad + renglon.Cantidad);
                            renCons.Total += renglon.Total;
                            // The description is overwritten on each merge, so it ends up taken
                            // from the last merged row's concept.
                            renCons.Descripcion = renglon.Concepto.Descripcion;
                        }
                        else
                        {
                            keyRenglonCons.Add((renglon.Clave, 0), (renglon, new List<string>{renglon.ClaveDeRenglon}));
                        }
                    }
                }
                // The result holds the surviving first row for each key. The merged-away rows are
                // discarded.
                lista = keyRenglonCons.Values.Select(m => m.Item1).ToList();
            }
            return lista;            
        }

        /// <summary>
        /// Both generated sets target "Componente2": the first from EquivalenciasDesglose, the
        /// second from the view descriptor named by viewDescriptorName.
        /// </summary>
        public override void ProcesaReportCustomCalculatedFields()
        {
            var servicio = new ServicioCustomCalculatedFields(this);
            servicio.GenerarCalculatedFields( this.EquivalenciasDesglose, "Componente2");
            servicio.GeneraCalculatedFieldsFromAdus(viewDescriptorName, "Componente2");
        }

        /// <summary>
        /// Runs for each budget row and rebuilds the Componente and Sobrecosto lists that
        /// DetailReport and the overhead bands print.
        /// </summary>
        private void ReporteAnalisisPrecioUnitario_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            // A new budget row restarts the first nested level, so any field left pointing at
            // Componente2 is moved back.
            RelocalizaCalculatedFields("Componente");
            // The row may be null or may have no Concepto. In that case both lists stay empty
            // after being cleared.
            var current = (RenglonDePresupuesto)this.GetCurrentRow();
            using (var session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                ((DatosReporteAnalisisPrecioUnitario)this.datosReporte).Componente.Clear();

                // The lists are cleared before the null check, so a row without a concept never
                // shows the previous row's data.
                this.datosReporte.Sobrecosto.Clear();

                if ((current != null) && (current.Concepto != null))
                {
                    // LockMode.None reattaches the row and its concept to the new session without
                    // a database check, so their lazy members can load. Initialize forces
                    // Sobrecostos to load before the session closes.
                    session.Lock(current, NHibernate.LockMode.None);
                    session.Lock(current.Concepto, NHibernate.LockMode.None);
                    NHibernate.NHibernateUtil.Initialize(current.Sobrecostos);

                    // A concept without a matrix yields null, which leaves Componente empty.
                    MatrizDeRecursos matriz = new NHMatrizDeRecursosRepository(ProjectContext.ProjectSessionId).ObtenerMatrizDeRecursos(current.Concepto);
                    if (matriz != null)
                    {
                        ((DatosReporteAnalisisPrecioUnitario)this.datosReporte).Componente.AddRange(matriz.ObtenerComponentes());
                    }

                    // Only overhead items marked SeImprime are added.
                    this.datosReporte.Sobrecosto.AddRange(
                        current.Sobrecostos.Cast<Sobrecosto>().Where(s => s.SeImprime).ToList());
                }                
            }
        }

        /// <summary>
        /// Runs for each component row and rebuilds Componente2 for the nested DetailReport2.
        /// </summary>
        private void DetailReport_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            // Moves the matched calculated fields back to Componente, since DetailReport2 may have
            // pointed them at Componente2 for the previous component.
            RelocalizaCalculatedFields("Componente");
            var componente = (RecursoComponente)this.DetailReport.GetCurrentRow();
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                var datosReporteAnalisisPrecioUnitario = (DatosReporteAnalisisPrecioUnitario)this.datosReporte;
                datosReporteAnalisisPrecioUnitario.Componente2.Clear();
                // A breakdown needs a resource whose composition is Explosionado and whose type
                // has its flag set. Example: an exploded Equipo resource with DesglosarEquipo
                // False hides DetailReport2 and leaves Componente2 empty.
                if ((componente != null && componente.Recurso != null) &&
                    (componente.Recurso.Composicion == ComposicionDeRecurso.Explosionado) &&
                    DesglosarComponente(componente.Recurso.Tipo))
                {
                    this.DetailReport2.Visible = true;

                    var matriz =
                        new NHMatrizDeRecursosRepository(ProjectContext.ProjectSessionId).
                            ObtenerMatrizDeRecursos(componente.Recurso);
                    if (matriz != null)
                    {
                        datosReporteAnalisisPrecioUnitario.Componente2.AddRange(matriz.ObtenerComponentes());
                    }
                }
                else
                {
                    this.DetailReport2.Visible = false;
                }

                // Runs after Componente2 is filled, and while the session is still open.
                this.OnDetailReportDataSourceRowChanged(componente);
            }
        }

        /// <summary>
        /// Virtual, so a derived report can change which sub band set is shown for each resource
        /// type.
        /// </summary>
        protected virtual void OnDetailReportDataSourceRowChanged(RecursoComponente componente)
        {
            // Hides every set first, so exactly one set remains visible after the switch.
            this.InicializaSubBandas();
            switch (componente.Recurso.Tipo)
            {
                case TipoDeRecurso.ManoDeObra:
                    this.SubBandComponenteMO.Visible = true;                    
                    this.SubBandEncabezadoDeTipoMO.Visible = true;
                    this.SubBandPieDeTipoMO.Visible = true;
                    this.SubBandComponente2MO.Visible = true;
                    this.SubBandPieComponente2MO.Visible = true;
                    break;

                case TipoDeRecurso.Equipo:
                case TipoDeRecurso.EquipoDeSeguridad:
                    this.SubBandComponenteEQ.Visible = true;
                    this.SubBandEncabezadoDeTipoEQ.Visible = true;
                    this.SubBandPieDeTipoEQ.Visible = true;
                    this.SubBandComponente2EQ.Visible = true;
                    this.SubBandPieComponente2EQ.Visible = true;
                    break;

                default:
                    this.SubBandComponenteTodos.Visible = true;
                    this.SubBandEncabezadoDeTipoTodos.Visible = true;
                    this.SubBandPieDeTipoTodos.Visible = true;
                    this.SubBandComponente2Todos.Visible = true;
                    this.SubBandPieComponente2Todos.Visible = true;
                    break;
            }
        }

        private void InicializaSubBandas()
        {
            this.SubBandEncabezadoDeTipoTodos.Visible = false;
            this.SubBandComponenteTodos.Visible = false;
            this.SubBandComponente2Todos.Visible = false;
            this.SubBandPieDeTipoTodos.Visible = false;
            this.SubBandPieComponente2Todos.Visible = false;

            this.SubBandComponenteMO.Visible = false;
            this.SubBandEncabezadoDeTipoMO.Visible = false;
            this.SubBandComponente2MO.Visible = false;
            this.SubBandPieDeTipoMO.Visible = false;
            this.SubBandPieComponente2MO.Visible = false;

            this.SubBandEncabezadoDeTipoEQ.Visible = false;
            this.SubBandComponenteEQ.Visible = false;
            this.SubBandComponente2EQ.Visible = false;
            this.SubBandPieDeTipoEQ.Visible = false;
            this.SubBandPieComponente2EQ.Visible = false;
        }

        private void DetailReport2_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            // Only repoints the fields, because Componente2 was already filled by
            // DetailReport_DataSourceRowChanged.
            RelocalizaCalculatedFields("Componente2");
        }

        // Cada vez que se cambia un datasource en un detalle, se deben apuntar los calculados propios de ese detalle
        // a ese dataMember 
        private void RelocalizaCalculatedFields(string dataMember)
        {
            foreach (var calculatedField in CalculatedFields)
            {
                // A field is moved if its name contains "adu" in any letter case, or if its name
                // is a key of EquivalenciasDesglose. Other fields, such as Porcentaje or
                // RecursoDesglosado, keep their own DataMember. Example: Recurso_Clave points to
                // Componente2 while DetailReport2 prints, and returns to Componente on the next
                // component row.
                if (calculatedField.Name.ToLower().Contains("adu") || EquivalenciasDesglose.ContainsKey(calculatedField.Name))
                {
                    calculatedField.DataMember = dataMember;
                }
            }
        }

        /// <summary>
        /// RecursoDesglosado has DataMember "Componente", so each row here is cast to
        /// RecursoComponente. The value is a bool telling whether that component gets its own
        /// breakdown.
        /// </summary>
        public void RecursoDesglosado_GetValue(object sender, GetValueEventArgs e)
        {
            var renglon = (RecursoComponente)e.Row;
            e.Value = VaADesglosarRecurso(renglon.Recurso);
        }

        /// <summary>
        /// Applies the same composition-and-flag test used in DetailReport_DataSourceRowChanged,
        /// but with no null checks, so the resource must not be null.
        /// </summary>
        public bool VaADesglosarRecurso(Recurso recurso)
        {
            return ((recurso.Composicion == ComposicionDeRecurso.Explosionado) && (DesglosarComponente(recurso.Tipo)));
        }

        /// <summary>
        /// Maps each resource type to its breakdown parameter and returns that parameter's value.
        /// Types with no case, such as EquipoDeSeguridad, return false. Example: Flete with
        /// DesglosarFletes True returns true.
        /// </summary>
        public bool DesglosarComponente(TipoDeRecurso tipo)
        {
            var desglosar = false;

            switch (tipo)
            {
                case TipoDeRecurso.Material:
                    if ((bool)DesglosarMateriales.Value)
                    {
                        desglosar = true;
                    }
                    else
                    {
                        break;
                    }
                    break;

                case TipoDeRecurso.ManoDeObra:
                    if ((bool)DesglosarManoObra.Value)
                    {
                        desglosar = true;
                    }
                    else
                    {
                        break;
                    }
                    break;

                case TipoDeRecurso.Herramienta:
                    if ((bool)DesglosarHerramienta.Value)
                    {
                        desglosar = true;
                    }
                    else
                    {
                        break;
                    }
                    break;

                case TipoDeRecurso.Equipo:
                    if ((bool)DesglosarEquipo.Value)
                    {
                        desglosar = true;
                    }
                    else
                    {
                        break;
                    }
                    break;

                case TipoDeRecurso.Auxiliar:
                    if ((bool)DesglosarAuxiliares.Value)
                    {
                        desglosar = true;
                    }
                    else
                    {
                        break;
                    }
                    break;

                case TipoDeRecurso.Concepto:
                    if ((bool)DesglosarConceptos.Value)
                    {
                        desglosar = true;
                    }
                    else
                    {
                        break;
                    }
                    break;

                case TipoDeRecurso.Flete:
                    if ((bool)DesglosarFletes.Value)
                    {
                        desglosar = true;
                    }
                    else
                    {
                        break;
                    }
                    break;

                case TipoDeRecurso.Contrato:
                    if ((bool)DesglosarSubcontratos.Value)
                    {
                        desglosar = true;
                    }
                    else
                    {
                        break;
                    }
                    break;
            }

            return desglosar;
        }
        
        /// <summary>
        /// True when any of the eight breakdown parameters is true. InicializaBandaTodos uses it to
        /// enable DetailReport2.
        /// </summary>
        protected bool HayDesglose()
        {
            return ((bool)DesglosarMateriales.Value)
                || ((bool)DesglosarManoObra.Value)
                || ((bool)DesglosarHerramienta.Value)
                || ((bool)DesglosarEquipo.Value)
                || ((bool)DesglosarConceptos.Value)
                || ((bool)DesglosarAuxiliares.Value)
                || ((bool)DesglosarFletes.Value)
                || ((bool)DesglosarSubcontratos.Value);
        }

        /// <summary>
        /// Disposes the designer components, then lets the base report release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.SubBandComponente2Todos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponente2MO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponente2EQ = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieComponente2Todos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieComponente2MO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieComponente2EQ = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandEncabezadoDeTipoMO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandEncabezadoDeTipoEQ = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponenteMO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponenteEQ = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieDeTipoMO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieDeTipoEQ = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandEncabezadoDeTipoTodos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponenteTodos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieDeTipoTodos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            this.DesglosarMateriales = new DevExpress.XtraReports.Parameters.Parameter();
            this.DesglosarManoObra = new DevExpress.XtraReports.Parameters.Parameter();
            this.DesglosarHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
            this.DesglosarEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.DesglosarAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
            this.DesglosarConceptos = new DevExpress.XtraReports.Parameters.Parameter();
            this.DesglosarFletes = new DevExpress.XtraReports.Parameters.Parameter();
            this.DesglosarSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
            this.SaltoPagina = new DevExpress.XtraReports.Parameters.Parameter();
            this.DetailReport2 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Componente2 = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeComponente = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.EncabezadoDeComponentes2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeComponente = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.PieDeComponentes2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.RecursoDesglosado = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ReportHeader,
            this.EncabezadoDeComponente,
            this.PieDeComponente,
            this.DetailReport2});
            this.DetailReport.Controls.SetChildIndex(this.PieDeComponente, 0);
            this.DetailReport.Controls.SetChildIndex(this.EncabezadoDeComponente, 0);
            this.DetailReport.Controls.SetChildIndex(this.DetailReport2, 0);
            this.DetailReport.Controls.SetChildIndex(this.ReportHeader, 0);
            this.DetailReport.Controls.SetChildIndex(this.PieDeTipo, 0);
            this.DetailReport.Controls.SetChildIndex(this.EncabezadoDeTipo, 0);
            this.DetailReport.Controls.SetChildIndex(this.Componente, 0);
            // 
            // ReportHeader
            // 
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.HeightF = 0F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // SubBandComponente2Todos
            // 
            this.SubBandComponente2Todos.Dpi = 254F;
            this.SubBandComponente2Todos.HeightF = 0F;
            this.SubBandComponente2Todos.Name = "SubBandComponente2Todos";
            // 
            // SubBandComponente2MO
            // 
            this.SubBandComponente2MO.Dpi = 254F;
            this.SubBandComponente2MO.HeightF = 0F;
            this.SubBandComponente2MO.Name = "SubBandComponente2MO";
            this.SubBandComponente2MO.Visible = false;
            // 
            // SubBandComponente2EQ
            // 
            this.SubBandComponente2EQ.Dpi = 254F;
            this.SubBandComponente2EQ.HeightF = 0F;
            this.SubBandComponente2EQ.Name = "SubBandComponente2EQ";
            this.SubBandComponente2EQ.Visible = false;
            // 
            // SubBandPieComponente2Todos
            // 
            this.SubBandPieComponente2Todos.Dpi = 254F;
            this.SubBandPieComponente2Todos.HeightF = 0F;
            this.SubBandPieComponente2Todos.Name = "SubBandPieComponente2Todos";
            this.SubBandPieComponente2Todos.Visible = false;
            // 
            // SubBandPieComponente2MO
            // 
            this.SubBandPieComponente2MO.Dpi = 254F;
            this.SubBandPieComponente2MO.HeightF = 0F;
            this.SubBandPieComponente2MO.Name = "SubBandPieComponente2MO";
            this.SubBandPieComponente2MO.Visible = false;
            // 
            // SubBandPieComponente2EQ
            // 
            this.SubBandPieComponente2EQ.Dpi = 254F;
            this.SubBandPieComponente2EQ.HeightF = 0F;
            this.SubBandPieComponente2EQ.Name = "SubBandPieComponente2EQ";
            this.SubBandPieComponente2EQ.Visible = false;
            // 
            // SubBandEncabezadoDeTipoMO
            // 
            this.SubBandEncabezadoDeTipoMO.Dpi = 254F;
            this.SubBandEncabezadoDeTipoMO.HeightF = 0F;
            this.SubBandEncabezadoDeTipoMO.Name = "SubBandEncabezadoDeTipoMO";
            this.SubBandEncabezadoDeTipoMO.Visible = false;
            // 
            // SubBandEncabezadoDeTipoEQ
            // 
            this.SubBandEncabezadoDeTipoEQ.Dpi = 254F;
            this.SubBandEncabezadoDeTipoEQ.HeightF = 0F;
            this.SubBandEncabezadoDeTipoEQ.Name = "SubBandEncabezadoDeTipoEQ";
            this.SubBandEncabezadoDeTipoEQ.Visible = false;
            // 
            // SubBandComponenteMO
            // 
            this.SubBandComponenteMO.Dpi = 254F;
            this.SubBandComponenteMO.HeightF = 3F;
            this.SubBandComponenteMO.Name = "SubBandComponenteMO";
            this.SubBandComponenteMO.Visible = false;
            // 
            // SubBandComponenteEQ
            // 
            this.SubBandComponenteEQ.Dpi = 254F;
            this.SubBandComponenteEQ.HeightF = 0F;
            this.SubBandComponenteEQ.Name = "SubBandComponenteEQ";
            this.SubBandComponenteEQ.Visible = false;
            // 
            // SubBandPieDeTipoMO
            // 
            this.SubBandPieDeTipoMO.Dpi = 254F;
            this.SubBandPieDeTipoMO.HeightF = 0F;
            this.SubBandPieDeTipoMO.Name = "SubBandPieDeTipoMO";
            this.SubBandPieDeTipoMO.Visible = false;
            // 
            // SubBandPieDeTipoEQ
            // 
            this.SubBandPieDeTipoEQ.Dpi = 254F;
            this.SubBandPieDeTipoEQ.HeightF = 0F;
            this.SubBandPieDeTipoEQ.Name = "SubBandPieDeTipoEQ";
            this.SubBandPieDeTipoEQ.Visible = false;
            // 
            // SubBandEncabezadoDeTipoTodos
            // 
            this.SubBandEncabezadoDeTipoTodos.Dpi = 254F;
            this.SubBandEncabezadoDeTipoTodos.HeightF = 0F;
            this.SubBandEncabezadoDeTipoTodos.Name = "SubBandEncabezadoDeTipoTodos";
            // 
            // SubBandComponenteTodos
            // 
            this.SubBandComponenteTodos.Dpi = 254F;
            this.SubBandComponenteTodos.HeightF = 0F;
            this.SubBandComponenteTodos.Name = "SubBandComponenteTodos";
            // 
            // SubBandPieDeTipoTodos
            // 
            this.SubBandPieDeTipoTodos.Dpi = 254F;
            this.SubBandPieDeTipoTodos.HeightF = 0F;
            this.SubBandPieDeTipoTodos.Name = "SubBandPieDeTipoTodos";
            // 
            // SubBand1
            // 
            this.SubBand1.Dpi = 254F;
            this.SubBand1.HeightF = 0F;
            this.SubBand1.Name = "SubBand1";
            // 
            // Componente2
            // 
            this.Componente2.Dpi = 254F;
            this.Componente2.HeightF = 0F;
            this.Componente2.Name = "Componente2";
            this.Componente2.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBandComponente2Todos,
            this.SubBandComponente2MO,
            this.SubBandComponente2EQ});
            // 
            // EncabezadoDeTipo
            // 
            this.EncabezadoDeTipo.HeightF = 0F;
            this.EncabezadoDeTipo.Expanded = true;
            this.EncabezadoDeTipo.Level = 1;
            this.EncabezadoDeTipo.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBand1,
            this.SubBandEncabezadoDeTipoTodos,
            this.SubBandEncabezadoDeTipoMO,
            this.SubBandEncabezadoDeTipoEQ});
            // 
            // Componente
            // 
            this.Componente.Expanded = true;
            this.Componente.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBandComponenteTodos,
            this.SubBandComponenteMO,
            this.SubBandComponenteEQ});
            // 
            // PieDeTipo
            // 
            this.PieDeTipo.Expanded = true;
            this.PieDeTipo.Level = 1;
            this.PieDeTipo.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBandPieDeTipoTodos,
            this.SubBandPieDeTipoMO,
            this.SubBandPieDeTipoEQ});
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteAnalisisPrecioUnitario);
            // 
            // DesglosarMateriales
            // 
            this.DesglosarMateriales.Description = "Desglosar materiales";
            this.DesglosarMateriales.Name = "DesglosarMateriales";
            this.DesglosarMateriales.Type = typeof(bool);
            this.DesglosarMateriales.ValueInfo = "False";
            // 
            // DesglosarManoObra
            // 
            this.DesglosarManoObra.Description = "Desglosar mano de obra";
            this.DesglosarManoObra.Name = "DesglosarManoObra";
            this.DesglosarManoObra.Type = typeof(bool);
            this.DesglosarManoObra.ValueInfo = "False";
            // 
            // DesglosarHerramienta
            // 
            this.DesglosarHerramienta.Description = "Desglosar herramienta";
            this.DesglosarHerramienta.Name = "DesglosarHerramienta";
            this.DesglosarHerramienta.Type = typeof(bool);
            this.DesglosarHerramienta.ValueInfo = "False";
            // 
            // DesglosarEquipo
            // 
            this.DesglosarEquipo.Description = "Desglosar equipo";
            this.DesglosarEquipo.Name = "DesglosarEquipo";
            this.DesglosarEquipo.Type = typeof(bool);
            this.DesglosarEquipo.ValueInfo = "False";
            // 
            // DesglosarAuxiliares
            // 
            this.DesglosarAuxiliares.Description = "Desglosar auxiliares";
            this.DesglosarAuxiliares.Name = "DesglosarAuxiliares";
            this.DesglosarAuxiliares.Type = typeof(bool);
            this.DesglosarAuxiliares.ValueInfo = "False";
            // 
            // DesglosarConceptos
            // 
            this.DesglosarConceptos.Description = "Desglosar conceptos";
            this.DesglosarConceptos.Name = "DesglosarConceptos";
            this.DesglosarConceptos.Type = typeof(bool);
            this.DesglosarConceptos.ValueInfo = "False";
            // 
            // DesglosarFletes
            // 
            this.DesglosarFletes.Description = "Desglosar fletes";
            this.DesglosarFletes.Name = "DesglosarFletes";
            this.DesglosarFletes.Type = typeof(bool);
            this.DesglosarFletes.ValueInfo = "False";
            // 
            // DesglosarSubcontratos
            // 
            this.DesglosarSubcontratos.Description = "Desglosar subcontratos";
            this.DesglosarSubcontratos.Name = "DesglosarSubcontratos";
            this.DesglosarSubcontratos.Type = typeof(bool);
            this.DesglosarSubcontratos.ValueInfo = "False";
            // 
            // SaltoPagina
            // 
            this.SaltoPagina.Description = "Forzar salto de página";
            this.SaltoPagina.Name = "SaltoPagina";
            this.SaltoPagina.Type = typeof(bool);
            this.SaltoPagina.ValueInfo = "False";
            // 
            // DetailReport2
            // 
            this.DetailReport2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Componente2,
            this.EncabezadoDeComponentes2,
            this.PieDeComponentes2});
            this.DetailReport2.DataMember = "Componente2";
            this.DetailReport2.DataSource = this.bindingSource;
            this.DetailReport2.Dpi = 254F;
            this.DetailReport2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DetailReport2.Level = 0;
            this.DetailReport2.Name = "DetailReport2";
            // 
            // EncabezadoDeComponente
            // 
            this.EncabezadoDeComponente.Dpi = 254F;
            this.EncabezadoDeComponente.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Oid", DevExpress.XtraReports.UI.XRColumnSortOrder.None)});
            this.EncabezadoDeComponente.HeightF = 0F;
            this.EncabezadoDeComponente.Name = "EncabezadoDeComponente";
            // 
            // EncabezadoDeComponentes2
            // 
            this.EncabezadoDeComponentes2.Dpi = 254F;
            this.EncabezadoDeComponentes2.HeightF = 0F;
            this.EncabezadoDeComponentes2.Name = "EncabezadoDeComponentes2";
            // 
            // PieDeComponente
            // 
            this.PieDeComponente.Dpi = 254F;
            this.PieDeComponente.HeightF = 0F;
            this.PieDeComponente.Name = "PieDeComponente";
            this.PieDeComponente.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBandPieComponente2Todos,
            this.SubBandPieComponente2MO,
            this.SubBandPieComponente2EQ});
            // 
            // PieDeComponentes2
            // 
            this.PieDeComponentes2.Dpi = 254F;
            this.PieDeComponentes2.HeightF = 0F;
            this.PieDeComponentes2.Name = "PieDeComponentes2";
            // 
            // RecursoDesglosado
            // 
            this.RecursoDesglosado.DataMember = "Componente";
            this.RecursoDesglosado.DisplayName = "RecursoDesglosado";
            this.RecursoDesglosado.Name = "RecursoDesglosado";
            this.RecursoDesglosado.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.RecursoDesglosado_GetValue);
            // 
            // ReporteAnalisisPrecioUnitario
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport,
            this.DetailReport1,
            this.EncabezadoDeDetalle,
            this.PieDeDetalle});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.Porcentaje,
            this.PorcentajeMn,
            this.PorcentajeMe,
            this.Resultado,
            this.ResultadoMN,
            this.ResultadoME,
            this.ImporteParcial,
            this.RecursoDesglosado});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Imprimir,
            this.ClaveInicial,
            this.ClaveFinal,
            this.ConsolidarMatrices,
            this.OrdenDeConsolidado,
            this.DesglosarMateriales,
            this.DesglosarManoObra,
            this.DesglosarHerramienta,
            this.DesglosarEquipo,
            this.DesglosarAuxiliares,
            this.DesglosarConceptos,
            this.DesglosarFletes,
            this.DesglosarSubcontratos,
            this.SaltoPagina});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
