using JalreRex.Domain;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Read-only stock quantity per resource; ContratoId and EstadoDeBodegaId are plain ids, not
    /// mapped references.
    /// </summary>
    public class VistaComponenteEstadoDeBodega : Entity
    {
        public virtual int ContratoId { get; set; }
        public virtual int EstadoDeBodegaId { get; set; }
        public virtual int RecursoId { get; set; }
        public virtual string DescripcionRecurso { get; set; }
        public virtual string ClaveRecurso { get; set; }
        public virtual decimal Cantidad { get; set; }
    }
}
