/*
 * Builds a resource catalog report for any resource view type T. PreparaReporte runs the base
 * preparation, creates a fresh data holder and passes it to CargaDatosProyecto. It then applies
 * grouping and ordering through ServicioReportesAgrupacionFiltros, fills the holder's Recurso list
 * and binds the holder to bindingSource. Rows come either from every resource that matches the
 * flag-built filter or only from the selected resources' Oids under that same filter. Calculated
 * fields turn codes and booleans into display text, and three of them are computed in handlers
 * that read the current row.
 */
namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
  using System.Collections.Generic;
  using DevExpress.XtraGrid.Columns;
  using NHibernate.Criterion;
  using Opus.BusinessComponents.Repositories;
  using Opus.BusinessDomain;
  using Opus.BusinessDomain.Recursos;
  using Opus.BusinessDomain.Vistas;
  using Opus.Commons.Services;
  using Opus.Planet.AdministradorReportes.Datos;
  using Jalrerex.Commons.Services.VisualReporting;
  using System.Linq;

  /// <summary>
  /// Callers set the public fields before PreparaReporte, because the query and the grouping read
  /// them only at that point.
  /// </summary>
  public class ReporteCatalogoRecursosBaseSistema<T> : ReporteModulo1Base, IReporteSistema
    where T : RecursoVista, IDomainObject, new()
  {
    #region Atributos públicos

    /// <summary>
    /// Replaced on every PreparaReporte call; its Recurso list is the "Recurso" data member that
    /// the report and every calculated field bind to.
    /// </summary>
    public DatosReporteCatalogoRecursosBaseSistema<T> datosReporte;
    /// <summary>
    /// Null means list all matching resources; a non-null list restricts the query to its Oids, and
    /// the flag filter still applies.
    /// </summary>
    public IList<T> RecursosSeleccionados;
    /// <summary>
    /// Handed to the grouping service, which maps column names through EquivalenciasFieldName.
    /// </summary>
    public List<GridColumn> ParamAgrupacion;
    public List<GridColumn> ParamOrden;
    /// <summary>
    /// Only EquipoOMaquinaria changes the query, to the equipment entity wrapped in EquipoVista.
    /// </summary>
    public TipoDeRecurso tipoDeRecurso;
    /// <summary>
    /// Each of the three show flags adds one OR branch to the filter in
    /// ObtenerCriterionParaConsultaDeRecursos.
    /// </summary>
    public bool mostrarSimples;
    public bool mostrarCompuestos;
    public bool mostrarCostosHorarios;

    #endregion

    #region Atributos protegidos

    protected DevExpress.XtraReports.UI.DetailBand Detail;

    protected DevExpress.XtraReports.UI.TopMarginBand TopMargin;
    protected DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
    protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldComposicion;

    #endregion

    #region Atributos privados

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldTipo;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldEsIndivisible;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldMarcaAjuste;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldNaturaleza;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldCantidadDefinidaPorFormula;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldTipoMaterial;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldOrigen;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldEstatus;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldPropietario;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldUtilizarFSR;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldDefineRendimiento;
    private DevExpress.XtraReports.UI.CalculatedField calculatedFieldFamiliaIndices;

    #endregion

    #region Propiedades

    /// <summary>
    /// Debe agregar por cada columna que no coincida con la propiedad en el reporte
    /// la equivalencia
    /// </summary>
    public override Dictionary<string, string> EquivalenciasFieldName
    {
      get
      {
        // A new dictionary is built on each read, so changes made to a returned instance are not
        // kept.
        return new Dictionary<string, string> {
          {"CantidadGeneradaPorFormula", "calculatedFieldCantidadDefinidaPorFormula"},
          {"TipoMaterial", "calculatedFieldTipoMaterial"},
          {"Origen", "calculatedFieldOrigen"},
          {"Composicion", "calculatedFieldComposicion"},
          {"EsIndivisible", "calculatedFieldEsIndivisible"},
          {"MarcaAjuste", "calculatedFieldMarcaAjuste"},
          {"UtilizarHojaDeFsr", "calculatedFieldUtilizarFSR"},
          { "ClaveFamiliaDeIndices", "calculatedFieldFamiliaIndices" }
        };
      }
    }

    #endregion

    #region Constructor/Destructor

    public ReporteCatalogoRecursosBaseSistema()
    {
      InitializeComponent();
    }

    public ReporteCatalogoRecursosBaseSistema(System.ComponentModel.IContainer container)
    {
      // Registers with the container before the designer initialization runs.
      container.Add(this);

      InitializeComponent();
    }

    #endregion

    #region Métodos

    public void PreprocesaReporte()
    {
    }

    public override bool PreparaReporte()
    {
      // Its return value is ignored, and this method always returns true.
      base.PreparaReporte();
      this.datosReporte = new DatosReporteCatalogoRecursosBaseSistema<T>();
      this.CargaDatosProyecto(this.datosReporte);

      // Grouping is processed before ordering, with the same column-to-field equivalences for
      // both.
      var servicio = new ServicioReportesAgrupacionFiltros<ReporteModulo1Base>(
        this, this.ParamAgrupacion, this.ParamOrden, null,
        this.EquivalenciasFieldName, null);
      servicio.ProcesaAgrupadoresSistema();
      servicio.ProcesaOrdenamientoSistema();

      // With RecursosSeleccionados null, ObtenerListaDeRecursos<T> lists every match; otherwise
      // ObtenerInsumosSeleccionados re-reads only those Oids.
      this.datosReporte.Recurso = this.RecursosSeleccionados == null
        ? this.ObtenerListaDeRecursos<T>() : this.ObtenerInsumosSeleccionados();

      // Binding happens last, so the report sees the list already filled.
      this.bindingSource.DataSource = this.datosReporte;
      return true;
    }

    /// <summary>
    /// For equipment each RecursoEquipo is wrapped in EquipoVista and cast to T0, so T0 must be a
    /// type an EquipoVista converts to.
    /// </summary>
    protected virtual IList<T0> ObtenerListaDeRecursos<T0>() where T0 : RecursoVista
    {
      // The results are materialized with List or ToList before the session is disposed.
      using (var session = ProjectContext.WorkSpaceDataSession.OpenSession())
      {
        ICriterion criterion = this.ObtenerCriterionParaConsultaDeRecursos();

        if (this.tipoDeRecurso == TipoDeRecurso.EquipoOMaquinaria)
          return session.CreateCriteria(typeof(RecursoEquipo))
            .Add(criterion).List<RecursoEquipo>()
            .Select(r => new EquipoVista(r)).Cast<T0>().ToList();

        return session.CreateCriteria<T0>().Add(criterion).List<T0>();
      }
    }

    protected IList<T> ObtenerInsumosSeleccionados()
    {
      using (ProjectContext.WorkSpaceDataSession.OpenSession())
      {
        // Only the Oids of the selected views are used; their other values are fetched again.
        int[] oidsRecursos = this.RecursosSeleccionados.Select(r => r.Oid).ToArray();
        ICriterion criterion = this.ObtenerCriterionParaConsultaDeRecursos();

        if (this.tipoDeRecurso == TipoDeRecurso.EquipoOMaquinaria)
          return NHBaseRepository.QueryListIn<RecursoEquipo>(
            ProjectContext.WorkSpaceDataSession, "Oid", oidsRecursos, criterion)
            .Select(r => new EquipoVista(r)).Cast<T>().ToList();

        // QueryListIn keeps rows whose Oid is in the array and that also satisfy the criterion.
        return NHBaseRepository.QueryListIn<T>(
          ProjectContext.WorkSpaceDataSession, "Oid", oidsRecursos, criterion);
      }
    }

    private ICriterion ObtenerCriterionParaConsultaDeRecursos()
    {
      // A row is kept if it matches any added branch; for example, simples and hourly costs on
      // with compounds off gives simple non-hourly rows plus hourly rows.
      Disjunction criterion = Restrictions.Disjunction();


      // Hourly costs are excluded here so they appear only when mostrarCostosHorarios is set.
      if (this.mostrarSimples)
        criterion.Add(Restrictions.And(
          Restrictions.Eq("Composicion", ComposicionDeRecurso.Simple),
          Restrictions.Not(Restrictions.Eq("Tipo", TipoDeRecurso.CostoHorario))));

      if (this.mostrarCompuestos)
        criterion.Add(Restrictions.Eq("Composicion", ComposicionDeRecurso.Compuesto));

      if (this.mostrarCostosHorarios)
        criterion.Add(Restrictions.Eq("Tipo", TipoDeRecurso.CostoHorario));

      return criterion;
    }

    /// <summary>
    /// Shows "H" for hourly costs, "+" for compound resources and an empty string otherwise; the
    /// hourly check comes first, so an hourly compound shows "H".
    /// </summary>
    private void calculatedFieldComposicion_GetValue(object sender,
      DevExpress.XtraReports.UI.GetValueEventArgs e)
    {
      T recurso = (T)this.GetCurrentRow();
      // With no current row the value stays unset.
      if (recurso == null)
        return;

      if (recurso.Tipo == TipoDeRecurso.CostoHorario)
      {
        e.Value = "H";
        return;
      }
      e.Value = recurso.Composicion == ComposicionDeRecurso.Compuesto ? "+" : string.Empty;
    }

    private void calculatedFieldFamiliaIndices_GetValue(object sender, DevExpress.XtraReports.UI.GetValueEventArgs e)
    {
      T recurso = (T)this.GetCurrentRow();
      if (recurso == null)
        return;

      // An empty clave leaves the value unset; clave "A1" with family "Acero" gives "A1-Acero".
      if (!string.IsNullOrEmpty(recurso.ClaveFamiliaDeIndices))
      {
        e.Value = recurso.ClaveFamiliaDeIndices + "-" + recurso.FamiliaDeIndices;
      }
    }

    private void calculatedFieldUtilizarFSR_GetValue(object sender, DevExpress.XtraReports.UI.GetValueEventArgs e)
    {
      T recurso = (T)this.GetCurrentRow();
      if (recurso == null)
        return;

      // Only labor rows get "Si" or "No"; for other types the value stays unset.
      if (recurso.Tipo == TipoDeRecurso.ManoDeObra)
      {
        var recursoManoDeObra = recurso as RecursoManoDeObraVista;
        e.Value = recursoManoDeObra.UtilizarHojaDeFsr ? "Si" : "No";
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The owned components are disposed only on an explicit dispose, not during finalization.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.Detail = new DevExpress.XtraReports.UI.DetailBand();
      this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
      this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
      this.calculatedFieldComposicion = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldTipo = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldEsIndivisible = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldMarcaAjuste = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldNaturaleza = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldCantidadDefinidaPorFormula = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldTipoMaterial = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldOrigen = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldEstatus = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldPropietario = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldFamiliaIndices = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldUtilizarFSR = new DevExpress.XtraReports.UI.CalculatedField();
      this.calculatedFieldDefineRendimiento = new DevExpress.XtraReports.UI.CalculatedField();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      // Detail
      // 
      this.Detail.Name = "Detail";
      // 
      // TopMargin
      // 
      this.TopMargin.HeightF = 23F;
      this.TopMargin.Name = "TopMargin";
      // 
      // BottomMargin
      // 
      this.BottomMargin.HeightF = 23F;
      this.BottomMargin.Name = "BottomMargin";
      // 
      // calculatedFieldComposicion
      // 
      this.calculatedFieldComposicion.DataMember = "Recurso";
      this.calculatedFieldComposicion.DisplayName = "C";
      this.calculatedFieldComposicion.Name = "calculatedFieldComposicion";
      this.calculatedFieldComposicion.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldComposicion_GetValue);
      // 
      // calculatedFieldTipo
      // 
      this.calculatedFieldTipo.DataMember = "Recurso";
      this.calculatedFieldTipo.FieldType = DevExpress.XtraReports.UI.FieldType.String;
      this.calculatedFieldTipo.Name = "calculatedFieldTipo";
      // 
      // calculatedFieldEsIndivisible
      // 
      this.calculatedFieldEsIndivisible.DataMember = "Recurso";
      this.calculatedFieldEsIndivisible.Expression = "Iif([EsIndivisible] == true, \'Si\', \'No\')";
      this.calculatedFieldEsIndivisible.Name = "calculatedFieldEsIndivisible";
      // 
      // calculatedFieldMarcaAjuste
      // 
      this.calculatedFieldMarcaAjuste.DataMember = "Recurso";
      this.calculatedFieldMarcaAjuste.Expression = "Iif([MarcaAjuste]==true, \'Si\', \'No\')";
      this.calculatedFieldMarcaAjuste.Name = "calculatedFieldMarcaAjuste";
      // 
      // calculatedFieldNaturaleza
      // 
      this.calculatedFieldNaturaleza.DataMember = "Recurso";
      this.calculatedFieldNaturaleza.Expression = "[Naturaleza].[Alias]";
      this.calculatedFieldNaturaleza.FieldType = DevExpress.XtraReports.UI.FieldType.String;
      this.calculatedFieldNaturaleza.Name = "calculatedFieldNaturaleza";
      // 
      // calculatedFieldCantidadDefinidaPorFormula
      // 
      this.calculatedFieldCantidadDefinidaPorFormula.DataMember = "Recurso";
      this.calculatedFieldCantidadDefinidaPorFormula.Expression = "Iif([CantidadGeneradaPorFormula] == true, \'Si\', \'No\')";
      this.calculatedFieldCantidadDefinidaPorFormula.Name = "calculatedFieldCantidadDefinidaPorFormula";
      // 
      // calculatedFieldTipoMaterial
      // 
      this.calculatedFieldTipoMaterial.DataMember = "Recurso";
      this.calculatedFieldTipoMaterial.Expression = "Iif([TipoMaterial] == 0, \'Ninguno\', \nIif([TipoMaterial] == 1, \'Consumo\', \nIif(" +
          "[TipoMaterial] == 2, \'Permanente\', \'\')))";
      this.calculatedFieldTipoMaterial.Name = "calculatedFieldTipoMaterial";
      // 
      // calculatedFieldOrigen
      // 
      this.calculatedFieldOrigen.DataMember = "Recurso";
      this.calculatedFieldOrigen.Expression = "Iif([Origen] == 0, \'Ninguno\', \nIif([Origen] == 1, \'Nacional\', \nIif([Origen] == 2" +
          ", \'Extranjero\', \'\')))";
      this.calculatedFieldOrigen.Name = "calculatedFieldOrigen";
      // 
      // calculatedFieldEstatus
      // 
      this.calculatedFieldEstatus.DataMember = "Recurso";
      this.calculatedFieldEstatus.Expression = "Iif([Estatus] == 0, \'Ninguno\' , \nIif([Estatus] == 1,\'Espera\',\nIif([Estatus] == 2, " +
          "\'Reserva\', \'\')))";
      this.calculatedFieldEstatus.Name = "calculatedFieldEstatus";
      // 
      // calculatedFieldPropietario
      // 
      this.calculatedFieldPropietario.DataMember = "Recurso";
      this.calculatedFieldPropietario.Expression = "Iif([Propietario] == 0, \'Ninguno\', \nIif([Propietario] == 1, \'Propio\', \nIif([Propi" +
          "etario] == 2, \'Rentado\', \nIif([Propietario] == 3, \'RentadoaCompra\', \'\'))))";
      this.calculatedFieldPropietario.Name = "calculatedFieldPropietario";
      // 
      // calculatedFieldFamiliaIndices
      // 
      this.calculatedFieldFamiliaIndices.DataMember = "Recurso";
      this.calculatedFieldFamiliaIndices.Name = "calculatedFieldFamiliaIndices";
      this.calculatedFieldFamiliaIndices.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldFamiliaIndices_GetValue);
      // 
      // calculatedFieldUtilizarFSR
      // 
      this.calculatedFieldUtilizarFSR.DataMember = "Recurso";
      this.calculatedFieldUtilizarFSR.Name = "calculatedFieldUtilizarFSR";
      this.calculatedFieldUtilizarFSR.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldUtilizarFSR_GetValue);
      // 
      // calculatedFieldDefineRendimiento
      // 
      this.calculatedFieldDefineRendimiento.DataMember = "Componente";
      this.calculatedFieldDefineRendimiento.Expression = "Iif([DefineRendimientoActividad]==True, \'Si\', \'No\')";
      this.calculatedFieldDefineRendimiento.Name = "calculatedFieldDefineRendimiento";
      // 
      // ReporteCatalogoRecursosBase
      // 
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
      this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedFieldComposicion,
            this.calculatedFieldTipo,
            this.calculatedFieldEsIndivisible,
            this.calculatedFieldMarcaAjuste,
            this.calculatedFieldNaturaleza,
            this.calculatedFieldCantidadDefinidaPorFormula,
            this.calculatedFieldTipoMaterial,
            this.calculatedFieldOrigen,
            this.calculatedFieldEstatus,
            this.calculatedFieldPropietario,
            this.calculatedFieldFamiliaIndices,
            this.calculatedFieldUtilizarFSR,
            this.calculatedFieldDefineRendimiento});
      this.DataMember = "Recurso";
      this.ReportPrintOptions.PrintOnEmptyDataSource = false;
      this.Version = "19.1";
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

    }

    #endregion
    #endregion
  }
}
