namespace Opus.BusinessDomain.Propuesta
{
  using Jalrerex.Commons.Data.Atributos;
  using Properties;

  /// <summary>
  /// Defines instancia con la informacion para trabajar con la configuracion de los calculos a utilizar.
  /// </summary>
  public class ConfiguracionCalculos
  {
    /// <summary>
    /// These are default decimal-place counts. Every setter accepts only values from 0 to 6 and
    /// throws ArgumentException otherwise.
    /// </summary>
    private short costos = 2;
    private short factoresCoeficientesEquipoCH = 6;
    private short cantidadesEnMatrices = 6;
    private short porcentajes = 2;
    private short cantidadesEnPresupuesto = 2;
    private short cantidadesFASAR = 5;
    private short factoresSobrecostos = 2;

    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="ConfiguracionCalculos"/>.
    /// </summary>
    public ConfiguracionCalculos()
    {
      // The adjustment flags and budget consolidation default to on. The tax name stays null and
      // its percentage stays zero until they are assigned.
      AplicarAjustepp2423 = true;
      AplicarAjustepp4439 = true;
      AplicarAjustepp5147 = true;
      AplicarAjustepp5167 = true;
      ConsolidarCambiosEnPresupuesto = true;
    }

    /// <summary>
    /// Obtiene o asigna el nombre del impuesto.
    /// </summary>
    public virtual string NombreImpuesto { get; set; }

    /// <summary>
    /// Obtiene o asigna el porcentaje del impuesto.
    /// </summary>
    public virtual decimal PorcentajeImpuesto { get; set; }

    /// <summary>
    /// Obtiene o asigna la cantidad de decimales para los costos.
    /// </summary>
    public virtual short Costos
    {
      get
      {
        return costos;
      }

      set
      {
        if (EsNumeroDeDecimalesValido(value))
        {
          costos = value;
        }
        else
        {
          throw new System.ArgumentException(Resources.errorNumeroDeDecimalesFueraDeRango, "CalculosDecimalesInfo.Costos");
        }
      }
    }

    /// <summary>
    /// Obtiene o asigna la cantidad de decimales para factores en los coeficientes de costo horario de los equipos.
    /// </summary>
    public virtual short FactoresCoeficientesEquipoCH
    {
      get
      {
        return factoresCoeficientesEquipoCH;
      }

      set
      {
        if (EsNumeroDeDecimalesValido(value))
        {
          factoresCoeficientesEquipoCH = value;
        }
        else
        {
          throw new System.ArgumentException(Resources.errorNumeroDeDecimalesFueraDeRango, "CalculosDecimalesInfo.FactoresCoeficientesEquipoCH");
        }
      }
    }

    /// <summary>
    /// Obtiene o asigna la cantidad de decimales para cantidades en las matrices.
    /// </summary>
    public virtual short CantidadesEnMatrices
    {
      get
      {
        return cantidadesEnMatrices;
      }

      set
      {
        if (EsNumeroDeDecimalesValido(value))
        {
          cantidadesEnMatrices = value;
        }
        else
        {
          throw new System.ArgumentException(Resources.errorNumeroDeDecimalesFueraDeRango, "CalculosDecimalesInfo.CantidadesEnMatrices");
        }
      }
    }

    /// <summary>
    /// Obtiene o asigna la cantidad de decimales para los porcentajes.
    /// </summary>
    public virtual short Porcentajes
    {
      get
      {
        return porcentajes;
      }

      set
      {
        if (EsNumeroDeDecimalesValido(value))
        {
          porcentajes = value;
        }
        else
        {
          throw new System.ArgumentException(Resources.errorNumeroDeDecimalesFueraDeRango, "CalculosDecimalesInfo.Porcentajes");
        }
      }
    }

    /// <summary>
    /// Obtiene o asigna la cantidad de decimales para las cantidades en el presupuesto.
    /// </summary>
    public virtual short CantidadesEnPresupuesto
    {
      get
      {
        return cantidadesEnPresupuesto;
      }

      set
      {
        if (EsNumeroDeDecimalesValido(value))
        {
          cantidadesEnPresupuesto = value;
        }
        else
        {
          throw new System.ArgumentException(Resources.errorNumeroDeDecimalesFueraDeRango, "CalculoDecimalesInfo.CantidadesEnPresupuesto.Set");
        }
      }
    }

    /// <summary>
    /// Obtiene o asigna la cantidad de decimales para las cantidades FASAR
    /// </summary>
    public virtual short CantidadesFASAR
    {
      get
      {
        return cantidadesFASAR;
      }

      set
      {
        if (EsNumeroDeDecimalesValido(value))
        {
          cantidadesFASAR = value;
        }
        else
        {
          throw new System.ArgumentException(Resources.errorNumeroDeDecimalesFueraDeRango, "CalculoDecimalesInfo.CantidadesFASAR.Set");
        }
      }
    }

    /// <summary>
    /// Obtiene o asigna la cantidad de decimales para los factores de sobrecostos
    /// </summary>
    public virtual short FactoresSobrecostos
    {
      get
      {
        return factoresSobrecostos;
      }

      set
      {
        if (EsNumeroDeDecimalesValido(value))
        {
          factoresSobrecostos = value;
        }
        else
        {
          throw new System.ArgumentException(Resources.errorNumeroDeDecimalesFueraDeRango, "CalculoDecimalesInfo.FactoresSobrecostos.Set");
        }
      }
    }

    /// <summary>
    /// Obtiene o asigna el indicador que determina si se ajustan los cuadros PP23 y PP24
    /// </summary>
    [Reportable(false)]
    public virtual bool AplicarAjustepp2423 { get; set; }

    /// <summary>
    /// Obtiene o asigna el indicador que determina si se ajustan los cuadros PP44 y PP39
    /// </summary>
    [Reportable(false)]
    public virtual bool AplicarAjustepp4439 { get; set; }

    /// <summary>
    /// Obtiene o asigna el indicador que determina si se ajustan los cuadros PP51 y PP47
    /// </summary>
    [Reportable(false)]
    public virtual bool AplicarAjustepp5147 { get; set; }

    /// <summary>
    /// Obtiene o asigna el indicador que determina si se ajustan los cuadros PP51 y PP67
    /// </summary>
    [Reportable(false)]
    public virtual bool AplicarAjustepp5167 { get; set; }

    /// <summary>
    /// Obtiene o asigna el indicador que determina si se consolidan los cambios realizados en el presupuesto
    /// </summary>
    [Reportable(false)]
    public virtual bool ConsolidarCambiosEnPresupuesto { get; set; }

    /// <summary>
    /// Clones the current instance.
    /// </summary>
    /// <returns>The ConfiguracionCalculosInfo.</returns>
    public virtual ConfiguracionCalculos Clonar()
    {
      // The clone is created through the public setters, so each precision value goes through
      // validation again.
      ConfiguracionCalculos info = new ConfiguracionCalculos();
      info.NombreImpuesto = NombreImpuesto;
      info.PorcentajeImpuesto = PorcentajeImpuesto;
      info.Costos = Costos;
      info.FactoresCoeficientesEquipoCH = FactoresCoeficientesEquipoCH;
      info.CantidadesEnMatrices = CantidadesEnMatrices;
      info.Porcentajes = Porcentajes;
      info.CantidadesEnPresupuesto = CantidadesEnPresupuesto;
      info.CantidadesFASAR = CantidadesFASAR;
      info.FactoresSobrecostos = FactoresSobrecostos;
      info.AplicarAjustepp2423 = AplicarAjustepp2423;
      info.AplicarAjustepp4439 = AplicarAjustepp4439;
      info.AplicarAjustepp5147 = AplicarAjustepp5147;
      info.AplicarAjustepp5167 = AplicarAjustepp5167;
      info.ConsolidarCambiosEnPresupuesto = ConsolidarCambiosEnPresupuesto;

      return info;
    }

    private bool EsNumeroDeDecimalesValido(short value)
    {
      // Valid counts run from 0 to 6 inclusive. For example, 6 is accepted, while 7 and -1 are
      // rejected.
      return value > -1 && value < 7;
    }
  }
}
