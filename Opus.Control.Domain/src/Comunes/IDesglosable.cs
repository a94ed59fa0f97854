/*
 * Describes an entity that breaks down into IComponente children, whose EntidadPadre points back
 * to it. Composicion tells whether it is simple or compound.
 */
using System.Collections.Generic;
using JalreRex.Domain;

namespace Opus.Control.Domain.Comunes
{
    public interface IDesglosable : IEntity, IEntityDTO
    {
        IList<IComponente> Componentes { get; set; }
        Composicion Composicion { get; set; }
    }
}
