namespace Opus.BusinessDomain.Propuesta
{
  using Jalrerex.Commons.Data.Atributos;
  using Opus.BusinessDomain.Recursos.EquipoCostoHorario;

  /// <summary>
  /// Defines instancia con la informacion para trabajar con la configuracion de los factores de los equipos.
  /// </summary>
  public class ConfiguracionFactorEquipoCH : IDomainObject
  {
    /// <summary>
    /// An empty or null formula in either of these fields means "use the base factor's value", so
    /// blank and unset behave the same.
    /// </summary>
    private string formula;
    private string formulaAlias;
    private FactorEquipoCH factorEquipoCHBase;

    /// <summary>
    /// Inicializa una instancia de la clase <see cref="ConfiguracionFactorEquipoCH"/>.
    /// </summary>
    public ConfiguracionFactorEquipoCH()
    {
    }

    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="ConfiguracionFactorEquipoCH"/>.
    /// </summary>
    /// <param name="factorEquipoCHBase">El factor base para la configuracion del equipo.</param>
    public ConfiguracionFactorEquipoCH(FactorEquipoCH factorEquipoCHBase)
      : this()
    {
      // Every derived getter below dereferences this base. An instance built with the
      // parameterless constructor must have FactorEquipoCHBase assigned before TipoFactor,
      // Categoria, Formula or FormulaAlias is read, or those reads throw NullReferenceException.
      this.factorEquipoCHBase = factorEquipoCHBase;
    }

    /// <inheritdoc/>
    public virtual int Oid { get; set; }

    /// <summary>
    /// Obtiene o asigna la base que se utiliza en el factor del equipo.
    /// </summary>
    public virtual FactorEquipoCH FactorEquipoCHBase
    {
      get
      {
        return this.factorEquipoCHBase;
      }

      set
      {
        this.factorEquipoCHBase = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el tipo de factor del equipo.
    /// </summary>
    public virtual TipoDeFactorEquipoCH TipoFactor
    {
      get
      {
        // This value is always read through from the base factor and never stored here.
        return FactorEquipoCHBase.TipoFactor;
      }

      // The setter discards the value. It exists only so the property has a setter, and assigning
      // it has no effect on what the getter returns.
      set
      {
      }
    }

    /// <summary>
    /// Obtiene o asigna la categoria del factor del equipo.
    /// </summary>
    public virtual CategoriaDeFactorEquipoCH Categoria
    {
      get
      {
        // Like TipoFactor, the category comes only from the base factor, and the empty setter
        // below ignores assignments.
        return FactorEquipoCHBase.Categoria;
      }

      set
      {
      }
    }

    /// <summary>
    /// Obtiene o asigna el porcentaje en espera permitido del factor.
    /// </summary>
    public virtual decimal PorcentajeEnEspera { get; set; }

    /// <summary>
    /// Obtiene o asigna el porcentaje inactivo permitido del factor.
    /// </summary>
    public virtual decimal PorcentajeInactivo { get; set; }

    /// <summary>
    /// Obtiene o asigna la formula para el factor.
    /// </summary>
    public virtual string Formula
    {
      get
      {
        // An own value overrides the base one only when it is non-empty. Setting "" therefore
        // restores the base formula instead of clearing it.
        if (string.IsNullOrEmpty(this.formula))
        {
          return FactorEquipoCHBase.Formula;
        }

        return this.formula;
      }

      set
      {
        this.formula = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna la formula a utilizar cuando es necesario mostrar la formula simplificada.
    /// </summary>
    public virtual string FormulaAlias
    {
      get
      {
        // The same fallback applies here. ConfiguracionEquipo writes this field when the
        // fixed-charge calculation type changes, and that write overrides the base alias until it
        // is set back to an empty string.
        if (string.IsNullOrEmpty(this.formulaAlias))
        {
          return FactorEquipoCHBase.FormulaAlias;
        }

        return this.formulaAlias;
      }

      set
      {
        this.formulaAlias = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna la configuracion que contiene este factor.
    /// </summary>
    public virtual ConfiguracionEquipo ParentConfiguracion { get; set; }
  }
}
