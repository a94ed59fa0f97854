/*
 * Relativo is a concrete BaseRelativo with no members of its own; Escalatoria keeps instances of
 * it in Relativos. RelativoRow is a report snapshot filled in two steps. First it copies resource
 * data: key, description, family, index family and reference, unit id, contract cost and index,
 * and nature. Then it copies the relative's adjustment index, increment factor and costs, or falls
 * back to defaults. Both constructors run the resource step first, so values from the relative
 * overwrite the matching values from the resource.
 */
namespace Opus.BusinessDomain.Escalatorias
{ 
    using Opus.BusinessDomain.Recursos;

    /// <summary>
    /// Base relativo que corresponde a las matrices de un contrato
    /// </summary>
    public class Relativo : BaseRelativo
    {
        #region Constructors (2) 

        public Relativo()
        {
        }

        public Relativo(Escalatoria escalatoria, Recurso recurso)
            : base(escalatoria, recurso)
        {
        }

        #endregion Constructors 
    }

    /// <summary>
    /// Representación de una matriz de escalatoria
    /// </summary>
    public class RelativoRow
    {
        #region Propiedades comunes con Presupuesto

        public int EscalatoriaOid { get; set; }

        public int RelativoOid { get; set; }

        public int RecursoOid { get; private set; }

        public string Clave { get; private set; }

        public string Descripcion { get; private set; }

        public string Unidad { get; private set; }



        public string Familia { get; private set; }

        public string ReferenciaDeIndices { get; private set; }

        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public string ClaveFamiliaDeIndices { get; set; }


        public string ClaveNombreFamiliaDeIndices { get; set; }


        public FamiliaDeIndices FamiliaDeIndices { get; set; }

        public string Naturaleza { get; private set; }

        public decimal CostoDeContrato { get; set; }

        public decimal? IndiceDeContrato { get; set; }  

        public decimal? IndiceDeAjuste { get; set; }

        public decimal FactorDeIncremento { get; set; }
        public decimal CostoDeAjuste { get; set; }

        public TipoDeRecurso Tipo { get; set; }

        // Otros
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public int NaturalezaOid { get; set; }

        #endregion

        #region Constructores (2)

        /// <summary>
        /// The resource is read first and must not be null; relativo may be null, in which case the
        /// defaults apply.
        /// </summary>
        public RelativoRow(Recurso recurso, Relativo relativo)
        {
            this.InicalizarPropiedadesRecurso(recurso);
            this.InicializarPropiedadesRelativo(relativo);
        }

        public RelativoRow(EscalatoriaRecurso eRecurso)
        {
            // eRecurso and its Recurso must both be non-null.
            this.InicalizarPropiedadesRecurso(eRecurso.Recurso);
            this.InicializarPropiedadesRelativo(eRecurso);
        }

        #endregion

        #region Mehtods (12)

        public void InicalizarPropiedadesRecurso(Recurso recurso)
        {
            this.RecursoOid = recurso.Oid;
            this.Tipo = recurso.Tipo;

            this.Clave = recurso.Clave;
            this.Descripcion = recurso.Descripcion;
            this.Familia = recurso.Familia;
            
            #region Cosas que ya no se usan en el reporte
            // The index-family fields stay null when the resource has no family. The reference
            // name is copied only when the family also has a Referencia.
            if (recurso.FamiliaDeIndices != null)
            {
                this.ClaveFamiliaDeIndices = recurso.FamiliaDeIndices.Clave;
                this.ClaveNombreFamiliaDeIndices = recurso.FamiliaDeIndices.ClaveNombre;
                this.FamiliaDeIndices = recurso.FamiliaDeIndices;

                if (recurso.FamiliaDeIndices.Referencia != null)
                {
                    this.ReferenciaDeIndices = recurso.FamiliaDeIndices.Referencia.Nombre;
                }
            }

            if (recurso.Unidad != null)
            {
                // Unidad holds the unit's Oid as text, or null when there is no unit.
                this.Unidad = recurso.Unidad.Oid;
            }

            // When a relative is supplied, InicializarPropiedadesRelativo overwrites
            // CostoDeContrato with the relative's own value.
            this.CostoDeContrato = recurso.CostoDeContrato;
            this.IndiceDeContrato = recurso.IndiceDeContrato;
           
            if (recurso.Naturaleza != null)
            {
                this.Naturaleza = recurso.Naturaleza.Alias;
                this.NaturalezaOid = recurso.Naturaleza.Oid;
            }
            #endregion
        }

        public void InicializarPropiedadesRelativo(BaseRelativo relativo)
        {
            if (relativo != null)
            {
                this.RelativoOid = relativo.Oid;

                this.IndiceDeAjuste = relativo.IndiceDeAjuste;
                // These values come from the BaseRelativo getters. The factor is IndiceDeAjuste
                // divided by the relative's resource IndiceDeContrato, cut to 6 decimals; for
                // example, 110 over 100 gives 1.1. The adjusted cost is the contract cost times
                // that factor, cut to the cost decimals.
                this.FactorDeIncremento = relativo.FactorDeIncremento;
                this.CostoDeAjuste = relativo.CostoDeAjuste;
                this.CostoDeContrato = relativo.CostoDeContrato;
            }
            else
            {
                // These defaults are a missing index, a neutral factor of 1, and an adjusted cost
                // equal to the contract cost already copied from the resource. That depends on
                // InicalizarPropiedadesRecurso having run first, as both constructors ensure.
                this.IndiceDeAjuste = null;
                this.FactorDeIncremento = 1.0M;
                this.CostoDeAjuste = this.CostoDeContrato;
            }
        }

        #endregion
    }
}
