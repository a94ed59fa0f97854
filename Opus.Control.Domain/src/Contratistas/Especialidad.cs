/*
 * A contractor specialty entity whose text form is just its Clave.
 */
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratistas
{
    public class Especialidad : Entity
    {
        public override string ToString()
        {
            return Clave;
        }
    }
}
