using JalreRex.Domain;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// A named deduction type; ClaveYNombre joins key and name, e.g. "D1 - Tax".
    /// </summary>
    public class TipoDeduccion : Entity
    {
        public virtual string Nombre { get; set; }
        public virtual string ClaveYNombre => $"{Clave} - {Nombre}";

        public TipoDeduccion()
        {

        }
    }

}
