/*
 * Produces a budget report of concepts that fall outside the catalog. It overrides two row sources
 * of ReportePresupuestoSistema: one for the full list and one for selected rows. Both build an
 * NHHojaDePresupuestoRepository bound to the current project session id and ask it for rows with
 * overheads.
 */
namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Opus.BusinessComponents.Repositories;
  using Opus.BusinessDomain.Presupuesto;

  public class ReporteConceptosFueraDeCatalogoSistema : ReportePresupuestoSistema
  {
    #region Atributos públicos

    public bool soloConceptosFueraDeCatalogo;

    #endregion

    #region Atributos privados

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
    private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
    private DevExpress.XtraReports.UI.DetailBand Detail;

    #endregion

    #region Constructor/Destructor

    public ReporteConceptosFueraDeCatalogoSistema()
    {
      this.InitializeComponent();
    }

    public ReporteConceptosFueraDeCatalogoSistema(System.ComponentModel.IContainer container)
    {
      container.Add(this);

      InitializeComponent();
    }

    #endregion

    #region Métodos

    /// <summary>
    /// The repository result is copied into a List because this override must return List.
    /// </summary>
    protected override List<RenglonDePresupuesto> ObtenerRenglonesIncluyendoPadres()
    {
      var repositorio = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);
      return repositorio.ObtenerConceptosFueraDeCatalogoConSobrecostos(
        true, false).ToList();
    }

    /// <summary>
    /// Fetches only the rows whose ids are in the base class's OidsList, inside an open workspace
    /// session.
    /// </summary>
    protected override IList<RenglonDePresupuesto> ObtenerSeleccionados()
    {
      using (ProjectContext.WorkSpaceDataSession.OpenSession())
      {
        var repositorio = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);
        return repositorio.ObtenerRenglonesDePresupuestoConSobrecostosPorId(
          this.OidsList.ToArray(), true);
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The designer components are released only when disposing is true, and then the base
      // cleanup runs.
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
      this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
      this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
      this.Detail = new DevExpress.XtraReports.UI.DetailBand();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      // TopMargin
      // 
      this.TopMargin.Name = "TopMargin";
      // 
      // BottomMargin
      // 
      this.BottomMargin.Name = "BottomMargin";
      // 
      // Detail
      // 
      this.Detail.Name = "Detail";
      // 
      // ReporteConceptosFueraDeCatalogoSistema
      // 
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.BottomMargin,
            this.Detail});
      this.Font = new System.Drawing.Font("Arial", 9.75F);
      this.Version = "19.1";
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    }
    #endregion
    #endregion
  }
}
