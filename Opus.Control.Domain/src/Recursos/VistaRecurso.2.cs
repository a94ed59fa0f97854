/*
 * Resource entity carrying identification, classification, cost and salary data through virtual
 * properties, and implementing ICosto. Its hash comes from Id alone.
 */
namespace Opus.Control.Domain.Recursos;

using System;
using Comunes;
using JalreRex.Domain;
public class VistaRecurso : Entity, ICosto
{
    
    public VistaRecurso()
    {
        
    }
    
    public virtual string? ClaveUnica { get; set; }

    public virtual string? ClaveUsuario { get; set; }

    public virtual string? Comentarios { get; set; }

    public virtual Composicion Composicion { get; set; }

    public virtual string? Familia { get; set; }

    public virtual string? SubFamilia { get; set; }

    public virtual DateTime Actualizacion { get; set; }
    
    public virtual string? ClaveUnidad { get; set; }

    public virtual TipoRecurso TipoRecurso { get; set; }
    
    public virtual TipoSubContrato TipoSubContrato { get; set; }

    public virtual decimal Peso { get; set; }
    
    /// <summary>
    /// New instances start as indivisible unless a caller sets false.
    /// </summary>
    public virtual bool Indivisible { get; set; } = true;
    
    public virtual decimal SalarioBase { get; set; }
    
    public virtual decimal CostoBaseOferta { get; set; }
    
    public virtual decimal CostoRealOferta { get; set; }

    public virtual decimal CostoPlaneacion { get; set; }
    
    /// <summary>
    /// Defaults to true, like Indivisible.
    /// </summary>
    public virtual bool Administrable { get; set; } = true;

    /// <summary>
    /// Changing Id while the object sits in a hash-based collection leaves it under the old hash.
    /// </summary>
    public override int GetHashCode() => Id.GetHashCode();
    
    /// <summary>
    /// Returns null when ClaveUnica is unset.
    /// </summary>
    public override string ToString() => ClaveUnica;
    
    /// <summary>
    /// Returns zero for every fsi; subclasses can override.
    /// </summary>
    public virtual decimal GetSalarioDestajoMaximoPropuesta(decimal fsi) => 0;
    
}
