namespace Opus.BusinessDomain.Propuesta
{
  using Jalrerex.Commons.Data.Atributos;

  /// <summary>
  /// Define una instancia con la informacion para trabajar con la configuracion de mano de obra a utilizar.
  /// </summary>
  public class ConfiguracionManoObra
  {
    /// <summary>
    /// These are defaults for a new instance: an 8-hour working day, a work-risk percentage of
    /// 7.58875, and a minimum wage of 64.76.
    /// </summary>
    private int jornadaDeTrabajo = 8;
    private decimal riesgoDeTrabajo = 7.58875m;
    private decimal salarioMinino = 64.76m;
    private TurnoDeTrabajo turnoDeTrabajo;

    /// <summary>
    /// Obtiene o asigna el año actual de trabajo.
    /// </summary>
    public virtual int Anio { get; set; }

    /// <summary>
    /// Obtiene o asigna el factor de la empresa.
    /// </summary>
    public virtual decimal FactorDeEmpresa { get; set; }

    /// <summary>
    /// Obtiene o asigna el impuesto sobre la nomina.
    /// </summary>
    public virtual decimal ImpuestoNomina { get; set; }

    /// <summary>
    /// Obtiene o asigna la jornada de trabajo.
    /// </summary>
    public virtual int JornadaDeTrabajo
    {
      get
      {
        return jornadaDeTrabajo;
      }

      set
      {
        jornadaDeTrabajo = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el porcentaje por riesgo de trabajo.
    /// </summary>
    public virtual decimal RiesgoDeTrabajo
    {
      get
      {
        return riesgoDeTrabajo;
      }

      set
      {
        riesgoDeTrabajo = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el salario mínimo de trabajo.
    /// </summary>
    public virtual decimal SalarioMinimoDF
    {
      get
      {
        return salarioMinino;
      }

      set
      {
        salarioMinino = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el turno de trabajo a utilizar.
    /// </summary>
    public virtual TurnoDeTrabajo TurnoDeTrabajo
    {
      get
      {
        return turnoDeTrabajo;
      }

      set
      {
        turnoDeTrabajo = value;
      }
    }

    /// <summary>
    /// Obtiene o asignga el nombre de la hoja de calculo FSR a utilizar.
    /// </summary>
    public virtual string HojaFsr { get; set; }

    /// <summary>
    /// Obtiene o asigna el porcentaje al cual se evaluará el FSR
    /// </summary>
    public virtual decimal PorcentajeSobreNomina { get; set; }

    public virtual Recursos.FSR.CategoriaFasar CategoriaFasar { get; set; }

    /// <summary>
    /// Clones the current instance.
    /// </summary>
    /// <returns>The ConfiguracionManoObraInfo.</returns>
    public virtual ConfiguracionManoObra Clonar()
    {
      ConfiguracionManoObra info = new ConfiguracionManoObra();
      info.Anio = Anio;
      info.FactorDeEmpresa = FactorDeEmpresa;
      info.HojaFsr = HojaFsr;
      info.ImpuestoNomina = ImpuestoNomina;
      info.JornadaDeTrabajo = JornadaDeTrabajo;
      info.RiesgoDeTrabajo = RiesgoDeTrabajo;
      info.SalarioMinimoDF = SalarioMinimoDF;
      // The shift is copied from the backing field, which has the same value as the property.
      // CategoriaFasar is copied by reference, so the original and the clone share that object.
      info.TurnoDeTrabajo = turnoDeTrabajo;
      info.PorcentajeSobreNomina = PorcentajeSobreNomina;
      info.CategoriaFasar = CategoriaFasar;

      return info;
    }
  }
}
