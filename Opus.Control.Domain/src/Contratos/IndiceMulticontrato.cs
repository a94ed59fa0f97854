using JalreRex.Domain;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// The part of a resource that one contract of a multi-contract budget takes: its quantity and
    /// unit price under that contract index.
    /// </summary>
    public class IndiceMulticontrato : Entity
    {
        public virtual int IdRecurso { get; set; }

        public virtual int IndiceContrato { get; set; }

        public virtual double Cantidad { get; set; }

        public virtual decimal ImportePU { get; set; }
    }
}
