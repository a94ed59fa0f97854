using System;
using System.Collections.Generic;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
  /// <summary>
  /// Representa una orden de cambio
  /// </summary>
  public class OrdenDeCambio : Entity, IDesglosable, IComponente, IOdooObject
  {
    private DateTime fecha;
    private String autorizante;
    private decimal importeAditivas;
    private decimal importeDeductivas;

    private EstatusOrdenDeCambio estatus;

    private IList<IComponente> componentes;

    private Composicion composicion;

    private IDesglosable entidadPadre;

    private int idOdoo;

    /// <summary>
    /// Constructor por omisión
    /// </summary>
    public OrdenDeCambio() {
      // Orders start as composite, meaning they hold child components rather than being a leaf.
      Composicion = Composicion.Compuesto;
      // The date defaults to the day of creation with no time part.
      Fecha = DateTime.Today;
    }

    /// <summary>
    /// Fecha de la orden de cambio
    /// </summary>
    public virtual DateTime Fecha
    {
      get { return fecha; }
      set { fecha = value; }
    }

    /// <summary>
    /// Autorizante de la orden de cambio
    /// </summary>
    public virtual String Autorizante
    {
      get { return autorizante; }
      set { autorizante = value; }
    }

    /// <summary>
    /// Importe en adiciones de la orden de cambio
    /// </summary>
    public virtual decimal ImporteAditivas
    {
      get { return importeAditivas; }
      set { importeAditivas = value; }
    }

    /// <summary>
    /// Importe de las deducciones de la orden de cambio
    /// </summary>
    public virtual decimal ImporteDeductivas
    {
      get { return importeDeductivas; }
      set { importeDeductivas = value; }
    }

    /// <summary>
    /// Estatus de la Orden de Cambio
    /// </summary>
    public virtual EstatusOrdenDeCambio Estatus
    {
      get { return estatus; }
      set { estatus = value; }
    }

    /// <summary>
    /// Lista de los componenetes de la orden de cambio
    /// </summary>
    public virtual IList<IComponente> Componentes
    {
      get { return componentes; }
      set { componentes = value; }
    }

    /// <summary>
    /// Set to Compuesto by the constructor; a caller may still change it afterwards.
    /// </summary>
    public virtual Composicion Composicion
    {
      get { return composicion; }
      set { composicion = value; }
    }

    /// <summary>
    /// Entidad padre de la orden de cambio
    /// </summary>
    public virtual IDesglosable EntidadPadre
    {
      get { return entidadPadre; }
      set { entidadPadre = value; }
    }

    /// <summary>
    /// Null when there is no parent or when the parent is some other IDesglosable that is not a
    /// Contrato.
    /// </summary>
    public virtual Contrato Contrato
    {
      get { return EntidadPadre == null ? null : EntidadPadre as Contrato; }
    }

    /// <summary>
    /// Identifier of this order in Odoo; stays zero until a value is assigned.
    /// </summary>
    public virtual int IdOdoo
    {
      get { return idOdoo; }
      set { idOdoo = value; }
    }
  }
}
