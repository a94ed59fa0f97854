using JalreRex.Domain;

namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// Range of item keys that an issue document refers to.
    /// </summary>
    public class ReferenciaDeUnMovimientoDeBodega : Entity
    {
        public virtual string ReferenciaDesdeClaveDePartida { get; set; }

        public virtual string ReferenciaHastaClaveDePartida { get; set; }

        public virtual int DocumentoSalidaId { get; set; }
    }
}
