using System;
using JalreRex.Commons.Rounding;
using Jalrerex.Container;
using JalreRex.Commons.Localization;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.Contratos
{
  public class ComponenteTarea : Entity, IComponente, IOdooObject
  {
    private readonly ICultureFormat cultureFormat;

    /// <summary>
    /// Constructor parametrizado
    /// </summary>
    public ComponenteTarea(IDesglosable contrato, Tarea tarea, decimal cantidad)
    {
      // Resolved here because the amount properties depend on its digit settings; the
      // parameterless constructor resolves it too.
      cultureFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
      this.EntidadPadre = contrato;
      this.Tarea = tarea;

      // For these three contract types the component always takes everything the task has left to
      // contract, whatever quantity is passed in.
      if (((Contrato)contrato).TipoContrato == TipoContrato.Destajo || ((Contrato)contrato).TipoContrato == TipoContrato.MontoFijo ||
        ((Contrato)contrato).TipoContrato == TipoContrato.Suministro)
      {
        cantidad = tarea.RemanentePorContratar;
        // Called with 0 as the old value, the full remaining quantity counts as the difference and
        // is moved onto the task.
        RedistribuirCantidadContratada(0, cantidad);
      }
      else if (cantidad != 0)
      {
        // Other contract types take the quantity passed in, moved onto the task the same way.
        RedistribuirCantidadContratada(0, cantidad);
      }
    }

    /// <summary>
    /// Constructor de default
    /// </summary>
    public ComponenteTarea()
    {
      cultureFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
    }

    /// <summary>
    /// Inicializa la propiedad Contrato
    /// </summary>
    public virtual IDesglosable EntidadPadre { get; set; }

    /// <summary>
    /// Contrato del cual forma parte.
    /// </summary>
    public virtual Contrato Contrato
    {
      // Throws InvalidCastException if EntidadPadre is not a Contrato.
      get { return (Contrato) EntidadPadre; }
    }

    /// <summary>
    /// Es la descripción de la tarea que se encuentra en el catálogo.
    /// </summary>
    /// <value>
    /// El valor que se a colocado en la propieda se almacenará en la 
    /// base de datos como máximo hasta los primeros 500 caracteres.
    /// </value>
    public override string Descripcion
    {
      get { return Tarea.Descripcion; }
      set { Tarea.Descripcion = value; }
    }

    /// <summary>
    /// Clave de identificación de la tarea base.
    /// </summary>
    /// <value>
    /// El valor que se a colocado en la propieda se almacenará en la 
    /// base de datos como máximo hasta los primeros 50 caracteres.
    /// </value>
    public override string Clave
    {
      get { return Tarea.Clave; }
      set { Tarea.Clave = value; }
    }

    /// <summary>
    /// Necesario para usar vistas de datos, esto regresa el id de la partida que lo está llamando
    /// </summary>
    public virtual int PadreId
    {
      get
      {
        // Requires EntidadPadre to implement IEntityDTO.
        return ((IEntityDTO) EntidadPadre).Id;
      }
    }

    /// <summary>
    /// Una unidad ordenadora relativa entre todas las partidas del mismo padre.
    /// </summary>
    public virtual int Posicion { get; set; }

    /// <summary>
    /// Instancia de la tarea catalogada de la cual deriva este componente.
    /// </summary>
    /// <value>
    /// Valor requerido de una instancia del elemento <see cref="Tarea"/>.
    /// </value>
    public virtual Tarea Tarea { get; set; }

    /// <summary>
    /// Unidad de Medida aplicable al componente.
    /// </summary>
    public virtual string Unidad
    {
      get { return Tarea.ClaveUnidad; }
    }

    /// <summary>
    /// Monto no contratado por firmar aún de la tarea que está siendo formada para el contrato.
    /// </summary>
    public virtual decimal CantidadPorContratar
    {
      get { return Tarea.RemanentePorContratar; }
    }

    /// <summary>
    /// Cantidad contratada a la que se compromete la Contratista.
    /// </summary>
    public virtual decimal CantidadContratada { get; set; }

    /// <summary>
    /// Cantidad contratada por adición.
    /// </summary>
    public virtual decimal CantidadAditiva { get; set; }

    /// <summary>
    /// Cantidad contratada con deducción.
    /// </summary>
    public virtual decimal CantidadDeductiva { get; set; }

    /// <summary>
    /// Cantidad actual de la tarea
    /// </summary>
    public virtual decimal Cantidad
    {
      // Derived only; the empty setter lets the property be mapped without storing a value.
      // Example: 100 contracted + 20 added - 5 deducted gives 125.
      get { return CantidadContratada + CantidadAditiva - CantidadDeductiva; }
      protected set { }
    }

    /// <summary>
    /// Precio Unitario del componente. Costo directo por unidad de medida del Concepto.
    /// </summary>
    public virtual decimal CostoContratado { get; set; }

    /// <summary>
    /// Precio Total del componente contratado. Precio Unitario x la cantidad contratada.
    /// </summary>
    public virtual decimal ImporteContratado
    {
      // Quantity is rounded to plan digits and unit cost to currency digits before multiplying,
      // and the product is rounded again, so amounts are computed from the shown figures. Example:
      // with 3 and 2 digits, 1.2345 x 10.005 becomes 1.235 x 10.01 = 12.36235, shown as 12.36.
      get { return ((CantidadContratada.Precision(cultureFormat.ExecutionPlanDigits) * CostoContratado.Precision(cultureFormat.CurrencyDecimalDigits)).Precision(cultureFormat.CurrencyDecimalDigits)); }
      protected set { }
    }

    /// <summary>
    /// Precio Total adicionado al componente. Precio Unitario x la cantidad de las adiciones.
    /// </summary>
    public virtual decimal ImporteAditiva
    {
      get { return ((CantidadAditiva.Precision(cultureFormat.ExecutionPlanDigits) * CostoContratado.Precision(cultureFormat.CurrencyDecimalDigits)).Precision(cultureFormat.CurrencyDecimalDigits)); }
    }

    /// <summary>
    /// Precio Total deducido del componente. Precio Unitario x la cantidad de las deducciones.
    /// </summary>
    public virtual decimal ImporteDeductiva
    {
      get { return ((CantidadDeductiva.Precision(cultureFormat.ExecutionPlanDigits) * CostoContratado.Precision(cultureFormat.CurrencyDecimalDigits)).Precision(cultureFormat.CurrencyDecimalDigits)); }
    }

    /// <summary>
    /// Precio Total actual del componente. Importe contratado más aditivas menos deductivas.
    /// </summary>
    public virtual decimal ImporteActual
    {
      // Each part is rounded on its own before being added, so the result can differ slightly from
      // rounding Cantidad x cost once.
      get { return ImporteContratado + ImporteAditiva - ImporteDeductiva; }
    }

    /// <summary>
    /// Acumulado de las partidas que pertenecen a alguna PU que no tiene el catalogo de Conceptos perseguidos por PU.
    /// </summary>
    public virtual decimal TotalPerseguidos { get; set; }

    /// <summary>
    /// Acumulado de las partidas que NO pertenecen a alguna PU que SÍ tiene el catalogo de Conceptos perseguidos por PU.
    /// </summary>
    public virtual decimal TotalNoPerseguidos { get; set; }

    /// <summary>
    /// Precio tope del componente.
    /// Costo directo por unidad de medida del Concepto tope.
    /// </summary>
    public virtual decimal PrecioTope { get { return precioTope; } }

    /// <summary>
    /// Fecha de inicio de la Tarea que esta siendo contratada.
    /// </summary>
    public virtual DateTime FechaInicio
    {
      // With no task the current time is returned, so the value is not stable between calls.
      get { return (Tarea != null) ? Tarea.InicioReal : DateTime.Now; }
    }

    /// <summary>
    /// Fecha de termino de la Tarea que esta siendo contratada.
    /// </summary>
    public virtual DateTime FechaTermino
    {
      get { return (Tarea != null) ? Tarea.TerminoReal : DateTime.Now; }
    }

    /// <summary>
    /// Diferencia del componente en el contrato con el precio tope virtual.
    /// </summary>
    public virtual decimal DiferenciaConTope
    {
      // With no current quantity there is nothing to compare, so the difference is 0.
      get { return (Cantidad > 0) ? CostoContratado - PrecioTope : 0; }
    }

    /// <summary>
    /// Descripción de la Cuenta EDC
    /// </summary>
    public virtual string EdcDescripcion
    {
      get
      {
        if (Tarea.CuentaEdc != null)
        {
          return Tarea.CuentaEdc.Descripcion;
        }

        return string.Empty;
      }
    }

    /// <summary>
    /// Cantidad que ya se ha estimado de la partida. Este campo cambia en Estimaciones
    /// </summary>
    public virtual decimal CantidadEstimada { get; set; }

    /// <summary>
    /// Cantidad aún por estimar de la partida. Este campo cambia en Estimaciones
    /// </summary>
    public virtual decimal CantidadPorEstimar
    {
      // It can be negative if more has been estimated than the current quantity after deductions.
      get { return Cantidad - CantidadEstimada; }
    }

    /// <summary>
    /// Establece la cantidad contratada para la tarea
    /// </summary>
    /// <returns>True si la cantidad fue aplicada o false en caso contrario</returns>
    public virtual bool RedistribuirCantidadContratada(decimal oldValue, decimal cantidad)
    {
      var difference = cantidad - oldValue;

      // Rejects only when the increase exceeds what the task still has to contract; a decrease
      // (difference below zero) always passes. Example: old 10, new 15, remaining 4 gives
      // difference 5 and returns false with nothing changed.
      if (Tarea.RemanentePorContratar < difference)
      {
        return false;
      }

      // The component takes the new quantity, while the task receives only the difference, so task
      // and contracts stay in step without recounting the other contracts.
      CantidadContratada = cantidad;

      Tarea.CantidadContratada = Tarea.CantidadContratada + difference;

      // A task whose contracted quantity drops to zero or below is clamped to zero and its
      // contracted amount and cost are cleared, so the task never holds a negative quantity or a
      // leftover amount.
      if (Tarea.CantidadContratada <= 0)
      {
        Tarea.CantidadContratada = 0;
        Tarea.MontoContratado = 0;
        Tarea.CostoContratado = 0;
      }

      return true;
    }

    /// <summary>
    /// Actualiza la cantidad contratada sin afectar la del tope
    /// </summary>
    public virtual void AgregaCantidadExtraordinaria(decimal cantidadExtra, decimal importeExtra)
    {
      // A negative quantity (a deduction) always passes this check; only a positive excess over
      // the remaining quantity raises BusinessRuleException.
      if (cantidadExtra > Tarea.RemanentePorContratar)
      {
        throw new BusinessRuleException(string.Format("La cantidad {0:n6} agregada a la tarea {1} en el contrato {2}" +
          " rebasa el remanente por contratar {3:n6}", cantidadExtra, Tarea.Clave, ((Contrato) EntidadPadre).Clave, 
          Tarea.RemanentePorContratar));
      }

      // The task quantity moves by the signed amount in both cases, while the component keeps
      // additions and deductions as separate positive totals.
      Tarea.CantidadContratada += cantidadExtra;

      if (cantidadExtra > 0)
      {
        CantidadAditiva = CantidadAditiva + cantidadExtra;
        Tarea.MontoContratado += importeExtra;
        this.Contrato.ImporteAditivas += importeExtra;
      }
      else
      {
        // A deduction arrives as a negative quantity and is stored as its absolute value. Example:
        // cantidadExtra -3 adds 3 to CantidadDeductiva.
        CantidadDeductiva = CantidadDeductiva + Math.Abs(cantidadExtra);
        // The task amount is reduced by importeExtra as passed, whereas the contract total adds
        // its absolute value, so the sign of importeExtra changes the task result but not the
        // contract result.
        Tarea.MontoContratado -= importeExtra;
        this.Contrato.ImporteDeductivas += Math.Abs(importeExtra);
      }
    }

    /// <summary>
    /// Establece el precio tope del componente.
    /// </summary>
    public virtual void EstablecerPrecioTope(decimal precioTopei)
    {
      precioTope = precioTopei;
    }

    /// <summary>
    /// Id del objeto en Odoo
    /// </summary>
    public virtual int IdOdoo { get; set; }

    /// <summary>
    /// Budget row numbers of the component, which the contract explosion matches.
    /// </summary>
    public virtual int[] IdFilas { get; set; }

    private decimal precioTope;
  }
}
