namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// A resource as a budget row of the plan gives it to the explosion: with its unit price, its
    /// labour and indirect cost, its supplier and its kind flags.
    /// </summary>
    public class ControlRecurso : Recurso
    {
        public virtual decimal PrecioUnitario { get; set; }

        public virtual decimal ManoDeObra { get; set; }

        public virtual string Proveedor { get; set; }

        public virtual bool Material { get; set; }

        public virtual bool GeneraIVA { get; set; }

        public virtual bool Monetario { get; set; }
    }
}
