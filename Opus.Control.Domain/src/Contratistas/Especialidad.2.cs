/*
 * Gives Especialidad a text form equal to its Descripcion.
 */
using JalreRex.Domain;

namespace Opus.Control.Domain.Contratistas
{
    public partial class Especialidad : Entity
    {
        public override string ToString()
        {
            return this.Descripcion;
        }
    }
}
