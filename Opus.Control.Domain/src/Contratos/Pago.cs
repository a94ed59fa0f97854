using System;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;

namespace Opus.Control.Domain.Contratos
{
  /// <summary>
  /// Representa a un pago hecho sobre un docuemento pagable
  /// </summary>
  public class Pago : Entity
  {
    private DateTime fecha;
    private decimal importe;
    private String comentarios;

    private Contratista contratista;

    private IPagable documentoPagado;

    private EstadoPago estadoPago;

    private TipoPago tipoPago;

    private int idOdoo;

    /// <summary>
    /// Constructor
    /// </summary>
    public Pago() {
      InitializePago();
    }

    /// <summary>
    /// Fecha del pago hecho
    /// </summary>
    public virtual DateTime Fecha
    {
      get { return fecha; }
      set { fecha = value; }
    }

    /// <summary>
    /// Importe del pago
    /// </summary>
    public virtual decimal Importe
    {
      get { return importe; }
      set { importe = value; }
    }

    /// <summary>
    /// Comentarios sobre el pago
    /// </summary>
    public virtual String Comentarios
    {
      get { return comentarios; }
      set { comentarios = value; }
    }

    /// <summary>
    /// Contratista que recibió el pago
    /// </summary>
    public virtual Contratista Contratista
    {
      get { return contratista; }
      set { contratista = value; }
    }

    /// <summary>
    /// Documento pagado
    /// </summary>
    public virtual IPagable DocumentoPagado
    {
      get { return documentoPagado; }
      set { documentoPagado = value; }
    }

    /// <summary>
    /// Estado del pago en el sistema
    /// </summary>
    public virtual EstadoPago EstadoPago
    {
      get { return estadoPago; }
      set { estadoPago = value; }
    }

    /// <summary>
    /// Identifica de cual tipo es el pago 
    /// </summary>
    public virtual TipoPago TipoPago
    {
      get { return tipoPago; }
      set { tipoPago = value; }
    }

    public virtual int IdOdoo
    {
      get { return idOdoo; }
      set { idOdoo = value; }
    }

    /// <summary>
    /// Not copied by Clone, so a clone always starts with this flag false.
    /// </summary>
    public virtual bool MarcarComoEnviado { get; set; }

    /// <summary>
    /// Shallow copy that keeps Id and Guid, so the clone stands for the same persisted record.
    /// Contratista and DocumentoPagado are shared references, not copies.
    /// </summary>
    public virtual Pago Clone()
    {
      return new Pago
      {
              Id = this.Id,
              Guid = this.Guid,
              Clave = this.Clave,
              Descripcion = this.Descripcion,
              Fecha = this.Fecha,
              Importe = this.Importe,
              Comentarios = this.Comentarios,
              Contratista = this.Contratista,
              DocumentoPagado = this.DocumentoPagado,
              EstadoPago = this.EstadoPago,
              TipoPago = this.TipoPago,
              IdOdoo = this.IdOdoo,
              UserDefinedFields = this.CloneUserDefinedFields()
      };
    }

    /// <summary>
    /// Obtiene el contrato del que depende el documento pagado
    /// </summary>
    /// <returns></returns>
    public virtual Contrato GetContrato()
    {
      // Resolves the contract for each supported document type. An Avance counts only when its
      // parent is an EstimacionPorPagar; any other type, or a null document, gives null.
      if (DocumentoPagado != null)
      {
        if (DocumentoPagado is Contrato)
        {
          return DocumentoPagado as Contrato;
        }
        if (DocumentoPagado is EstimacionPorPagar)
        {
          return ((EstimacionPorPagar) DocumentoPagado).Contrato;
        }
        if (DocumentoPagado is ComponenteAnticipo)
        {
          return ((ComponenteAnticipo) DocumentoPagado).Contrato;
        }
        if (DocumentoPagado is Avance)
        {
          var avance = DocumentoPagado as Avance;
          // An Avance under any other kind of parent has no contract reachable from here.
          if (avance.EntidadPadre != null && avance.EntidadPadre is EstimacionPorPagar)
          {
            return ((EstimacionPorPagar) avance.EntidadPadre).Contrato;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Defaults for a new payment: today's date, status Pendiente and type Estimacion.
    /// </summary>
    private void InitializePago()
    {
      Fecha = DateTime.Today;
      EstadoPago = EstadoPago.Pendiente;
      TipoPago = TipoPago.Estimacion;
    }
  }
}
