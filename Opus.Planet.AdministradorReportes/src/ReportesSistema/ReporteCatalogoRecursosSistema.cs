namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
  using System;
  using Opus.BusinessDomain.Vistas;
  using Opus.Commons.Services;

  public class ReporteCatalogoRecursosSistema : ReporteCatalogoRecursosBaseSistema<RecursoVista>
  {
    #region Atributos privados

    /// <summary>
    /// Selects the view descriptor covering every resource type, so this report is not limited to
    /// one resource view.
    /// </summary>
    public override string viewDescriptorName
    {
      get
      {
        return Modulo1Const.ViewDescriptorVistaRecursosTodos;
      }
    }

    private System.ComponentModel.IContainer components = null;

    #endregion

    #region Constructor/Destructor

    public ReporteCatalogoRecursosSistema()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The base constructor already adds this report to the container, so the container receives it
    /// twice along this path.
    /// </summary>
    public ReporteCatalogoRecursosSistema(System.ComponentModel.IContainer container)
      : base(container)
    {
      container.Add(this);

      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      // bindingSource
      // 
      this.bindingSource.DataSource = typeof(Opus.BusinessDomain.Vistas.RecursoVista);
      // 
      // ReporteCatalogoRecursos
      // 
      this.Version = "19.1";
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

    }

    #endregion
  }
}
