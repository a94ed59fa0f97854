/*
 * Links a contract to a warehouse state, together with a resource id and a quantity. The
 * two-argument constructor sets both references, while the empty constructor leaves them unset.
 */
using Opus.Control.Domain.Bodega;
using JalreRex.Domain;

namespace Opus.Control.Domain.Contratos
{
    public class ComponenteEstadoDeBodega : Entity
    {
        public virtual int RecursoId { get; set; }
        public virtual EstadoDeBodega EstadoDeBodega { get; set; }
        public virtual Contrato Contrato { get; set; }
        public virtual decimal Cantidad { get; set; }
        public ComponenteEstadoDeBodega(Contrato contract, EstadoDeBodega estadoDeBodega)
        {
            Contrato = contract;
            EstadoDeBodega = estadoDeBodega;
        }
        public ComponenteEstadoDeBodega()
        {
        }
        /// <summary>
        /// Reads through Contrato, so Contrato must be assigned before this is used.
        /// </summary>
        public virtual int PadreId => Contrato.Id;
    }

}
