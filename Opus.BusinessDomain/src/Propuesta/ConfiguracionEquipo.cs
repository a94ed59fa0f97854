namespace Opus.BusinessDomain.Propuesta
{
  using System.Collections.Generic;
  using Jalrerex.Commons.Data.Atributos;
  using Opus.BusinessDomain.Recursos.EquipoCostoHorario;

  /// <summary>
  /// Define instancia con la informacion para trabajar con la configuracion del costo horario de los equipos.
  /// </summary>
  public class ConfiguracionEquipo : IDomainObject
  {
    private IList<ConfiguracionFactorEquipoCH> porcentajesCostoHorario;
    private TipoDeCalculoCargosFijos tipoDeCalculoCargosFijos;

    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="ConfiguracionEquipo"/>.
    /// </summary>
    public ConfiguracionEquipo()
    {
      // Range limits are set at construction, so a new configuration always has all six Rango
      // values. The factor list starts empty.
      porcentajesCostoHorario = new List<ConfiguracionFactorEquipoCH>();
      InicializarRangos();
    }

    /// <summary>
    /// Obtiene o asigna el campo OID para configuración de equipo.
    /// </summary>
    [Reportable(false)]
    public virtual int Oid { get; set; }

    /// <summary>
    /// Obtiene o asigna los factores con sus valres de costo horario de equipo.
    /// </summary>
    [Reportable(false)]
    public virtual IList<ConfiguracionFactorEquipoCH> PorcentajesEquipoCH
    {
      get
      {
        return porcentajesCostoHorario;
      }

      set
      {
        porcentajesCostoHorario = value;
      }
    }

    /// <summary>
    /// Obtiene el factor de conversión de Hp a Kw.
    /// </summary>
    public virtual decimal FactorHpKw
    {
      get
      {
        // This is a fixed conversion of 0.746 kW per horsepower. A new decimal is built on every
        // read, and the value cannot be configured.
        return new decimal(0.746);
      }
    }

    /// <summary>
    /// Obtiene o asigna la prima de seguro anual.
    /// </summary>
    [Reportable(false)]
    public virtual decimal PrimaSeguroAnual { get; protected set; }

    /// <summary>
    /// Obtiene o asigna la tasa de interes anual.
    /// </summary>
    [Reportable(false)]
    public virtual decimal TasaDeInteresAnual { get; protected set; }

    /// <summary>
    /// Obtiene o establece el tipo de cálculo de cargos fijos del equipo.
    /// </summary>
    [Reportable(false)]
    public virtual TipoDeCalculoCargosFijos TipoDeCalculoCargosFijos
    {
      get { return tipoDeCalculoCargosFijos; }
      set
      {
        // The field is stored before the aliases are rewritten. Every factor already in the list
        // gets its FormulaAlias replaced, while factors added later are not updated.
        tipoDeCalculoCargosFijos = value;
        AsignaTipoDeCalculoCargosFijos(tipoDeCalculoCargosFijos);
      }
    }

    /// <summary>
    /// Obtiene o asigna los limites para el porcentaje de rescate.
    /// </summary>
    [Reportable(false)]
    public virtual Rango<decimal> LimitesDePorcentajesDeRescate { get; set; }

    /// <summary>
    /// Obtiene o asigna los limites para el tiempo trabajado por año.
    /// </summary>
    [Reportable(false)]
    public virtual Rango<decimal> LimitesDeTiempoTrabajadoPorAnio { get; set; }

    /// <summary>
    /// Obtiene o asigna los limites de vida economica.
    /// </summary>
    [Reportable(false)]
    public virtual Rango<decimal> LimitesDeVidaEconomica { get; set; }

    /// <summary>
    /// Obtiene o asigna los limites de tasa de interes anual.
    /// </summary>
    [Reportable(false)]
    public virtual Rango<decimal> LimitesDeTasaDeInteresAnual { get; set; }

    /// <summary>
    /// Obtiene o asigna los limites de prima de seguros anual.
    /// </summary>
    [Reportable(false)]
    public virtual Rango<decimal> LimitesDePrimaDeSegurosAnual { get; set; }

    /// <summary>
    /// Obtiene o asigna los limites del factor de mantenimiento.
    /// </summary>
    [Reportable(false)]
    public virtual Rango<decimal> LimitesDeFactorDeMantenimiento { get; set; }

    /// <summary>
    /// Obtiene o asigna el indicador que determina si se puede analizar en rentas de equipo.
    /// </summary>
    [Reportable(false)]
    public virtual bool PermitirAnalisisEnRentaEquipo { get; set; }

    /// <summary>
    /// Obtiene o asigna el indicador del mercado de seguros.
    /// </summary>
    public virtual string IndicadorMercadoSeguros { get; set; }

    /// <summary>
    /// Obtiene o asigna un valor indicando el uso de información financiera.
    /// </summary>
    [Reportable(false)]
    public virtual bool UsarInformacionFinanciera { get; set; }

    /// <summary>
    /// Obtiene o asigna el indicador que determina si se utiliza la prima de seguro en los equipos.
    /// </summary>
    [Reportable(false)]
    public virtual bool UtilizarPrimaDeSeguroEnEquipos { get; set; }

    /// <summary>
    /// Obtiene o asigna el indicador que determina si se utiliza la tasa de interes en los equipos.
    /// </summary>
    [Reportable(false)]
    public virtual bool UtilizarTasaDeInteresEnEquipos { get; set; }

    /// <summary>
    /// Cambia la prima de seguro anual a un valor nuevo.
    /// </summary>
    /// <param name="valor">Valor de la nueva prima de seguro anual.</param>
    public virtual void CambiarPrimaDeSegurosAnual(decimal valor)
    {
      // These methods are the only public way to change the premium and the rate, because the
      // property setters are protected. No check against the Limites ranges is made here.
      PrimaSeguroAnual = valor;
    }

    /// <summary>
    /// Cambia la tasa de intereses anual a un valor nuevo.
    /// </summary>
    /// <param name="valor">Valor de la nueva tasa de intereses anual.</param>
    public virtual void CambiarTasaDeInteresAnual(decimal valor)
    {
      TasaDeInteresAnual = valor;
    }

    /// <summary>
    /// Inicializa el valor de los rangos de la configuración.
    /// </summary>
    public virtual void InicializarRangos()
    {
      // Each call replaces all limits with the built-in defaults and discards any custom ranges.
      // For example, the annual interest rate is bounded between 6.00 and 50.00.
      LimitesDeFactorDeMantenimiento = new Rango<decimal>(
          0.20m,
          2.00m);

      LimitesDePorcentajesDeRescate = new Rango<decimal>(
          decimal.Zero,
          10.00m);

      LimitesDePrimaDeSegurosAnual = new Rango<decimal>(
          decimal.Zero,
          4.00m);

      LimitesDeTasaDeInteresAnual = new Rango<decimal>(
          6.00m,
          50.00m);

      LimitesDeTiempoTrabajadoPorAnio = new Rango<decimal>(
          800.00m,
          2400.00m);

      LimitesDeVidaEconomica = new Rango<decimal>(
          1600.00m,
          33600.00m);
    }

    /// <summary>
    /// Cambia el tipo de cálculo de los cargos fijos a los porcentajes configurados.
    /// </summary>
    /// <param name="unTipoDeCalculoCargosFijos">Específica el tipo con el cual se realiza el cálculo de los cargos fijos.</param>
    private void AsignaTipoDeCalculoCargosFijos(TipoDeCalculoCargosFijos unTipoDeCalculoCargosFijos)
    {
      FactoresDeCostoHorarioFactory factory = new FactoresDeCostoHorarioFactory();

      foreach (ConfiguracionFactorEquipoCH config in porcentajesCostoHorario)
      {
        // This factory call requires the list to be non-null. Replacing PorcentajesEquipoCH with
        // null makes the next TipoDeCalculoCargosFijos assignment throw.
        config.FormulaAlias = factory.ObtienerFormulaAlias(unTipoDeCalculoCargosFijos, config.TipoFactor);
      }
    }
  }
}
