namespace Opus.Control.Domain
{
    using JalreRex.Domain;

    /// <summary>
    /// One of the project's system settings: the characteristic it sets and its value as text.
    /// </summary>
    public class Parametro : Entity
    {
        public virtual CaracteristicaDelSistema Caracteristica { get; set; }

        public virtual string Valor { get; set; }
    }
}
