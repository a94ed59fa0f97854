/*
 * Links a contract to a warehouse state entry, keeps that entry's resource and resource id at
 * hand, and holds a quantity. The main constructor fills the resource and id from the entry. After
 * the parameterless constructor, RecursoId reads the id from the entry on first access. The entry
 * and the contract can each be set only once.
 */
using JalreRex.Domain;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.Contratos
{
  public class ComponenteEstadoDeBodega : Entity
  {
    private EstadoDeBodega estadoDeBodega;
    private Recurso recurso;
    private int recursoId;
    private Contrato contrato;
    private decimal cantidad;

    public ComponenteEstadoDeBodega(Contrato contract, EstadoDeBodega estadoDeBodega)
    {
      this.contrato = contract;
      this.estadoDeBodega = estadoDeBodega;
      // Without an entry, the resource and id stay unset, so RecursoId later relies on
      // EstadoDeBodega being assigned.
      if (estadoDeBodega == null)
      {
        return;
      }
      this.recurso = this.estadoDeBodega.Recurso;
      this.recursoId = this.recurso.Id;
    }

    public ComponenteEstadoDeBodega()
    {

    }

    public virtual int RecursoId
    {
      get
      {
        // Id 0 with no cached resource means the constructor did not fill them, so the id is read
        // from the entry and kept.
        if (this.recursoId == 0 && this.recurso == null)
        {
          this.recursoId = this.estadoDeBodega.Recurso.Id;
        }
        return this.recursoId;
      }
      set { }
    }

    public virtual EstadoDeBodega EstadoDeBodega
    {
      get { return this.estadoDeBodega; }
      set
      {
        // Write-once: a value is taken only while none is held, and later assignments are ignored.
        if (this.estadoDeBodega == null)
        {
          this.estadoDeBodega = value;
        }
      }
    }

    public virtual Contrato Contrato
    {
      get { return this.contrato; }
      set
      {
        if (this.contrato == null)
        {
          this.contrato = value;
        }
      }
    }

    public virtual decimal Cantidad
    {
      get { return this.cantidad; }
      set { this.cantidad = value; }
    }

    public virtual int PadreId
    {
      get { return this.Contrato.Id; }
    }

    /// <summary>
    /// Initial issue movement of this contract item, and whether the item groups others.
    /// </summary>
    public virtual MovimientoDeBodega MovimientoDeBodega { get; set; }

    public virtual bool EsPadre { get; set; }
  }
}
