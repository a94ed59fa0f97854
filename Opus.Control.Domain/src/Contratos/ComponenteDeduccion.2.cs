using JalreRex.Commons;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Holds a typed deduction amount as a child of a breakdownable parent. PadreId reads the
    /// parent's Id, so EntidadPadre must be set before PadreId is read.
    /// </summary>
    public class ComponenteDeduccion : Entity, IComponente
    {
        public ComponenteDeduccion()
        {
        }

        public virtual IDesglosable EntidadPadre { get ; set ; }

        public virtual int PadreId => EntidadPadre.Id;

        public virtual TipoDeduccion TipoDeduccion { get; set; }

        public virtual decimal Importe { get; set; }

        public virtual string Descripcion { get; set; }
        public virtual string Nombre => "";
    }
}
