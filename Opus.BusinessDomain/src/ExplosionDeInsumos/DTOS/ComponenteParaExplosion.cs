namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    /// <summary>
    /// Objeto auxiliar para la explosión de recursos
    /// </summary>
    public class ComponenteParaExplosion
    {
        /// <summary>
        /// Links a child resource to its parent resource through RecursoPadreOid and RecursoOid.
        /// The cost is kept in general, national and foreign currency.
        /// </summary>
        public int Oid { get; set; }
        public int RecursoPadreOid { get; set; }
        public int RecursoOid { get; set; }
        public decimal Rendimiento { get; set; }
        public decimal Cantidad { get; set; }
        /// <summary>
        /// Flags whether this component sets the yield in Rendimiento.
        /// </summary>
        public bool DefineRendimiento { get; set; }

        /// <summary>
        /// El costo en moneda general
        /// </summary>
        public decimal Costo { get; set; }
        /// <summary>
        /// El costo en moneda nacional
        /// </summary>
        public decimal CostoMN { get; set; }
        /// <summary>
        /// El costo en moneda extranjera
        /// </summary>
        public decimal CostoME { get; set; }
    }
}
