namespace Opus.BusinessDomain.Escalatorias
{
    using JalreRex.Commons.Rounding;
    using Opus.BusinessDomain.Propuesta;
    using Opus.BusinessDomain.Recursos;

    /// <summary>
    /// Common base for escalation relatives: derives the increase factor and adjusted cost of one
    /// resource.
    /// </summary>
    public class BaseRelativo : IDomainObject
    {
        #region Campos opcionales

        private decimal? factorDeIncremento;
        private decimal? indiceDeAjuste;

        #endregion

        private CalculosDecimalesInfo calculoDecimalesInfo;

        #region Constructors (2) 

        public BaseRelativo(Escalatoria escalatoria, Recurso recurso)
        {
            this.Escalatoria = escalatoria;
            this.Recurso = recurso;
        }

        public BaseRelativo()
        {
        }

        #endregion Constructors 

        #region Propiedades

        /// <summary>
        /// Identificador de la base relativa
        /// </summary>
        public virtual int Oid { get; set; }

        /// <summary>
        /// Escalatoria a la que pertenece la base relativa.
        /// </summary>
        public virtual Escalatoria Escalatoria { get; set; }

        /// <summary>
        /// Recurso o matriz de la base relativa
        /// </summary>
        public virtual Recurso Recurso { get; set; }

        /// <summary>
        /// Obtiene o establece el factor de incremento, aplica sólo si no se han capturado
        /// los índices original y actual de ajuste
        /// </summary>
        public virtual decimal FactorDeIncremento
        {
            get
            {
                decimal indiceOriginal;
                decimal? indiceActual;

                // Si el recurso existe y tiene capturados el índice original de contrato y el índice de ajuste
                if (this.Recurso != null && this.Recurso.IndiceDeContrato != null && this.IndiceDeAjuste != null)
                {
                    // Si el índice de contrato es diferente de cero
                    if (this.Recurso.IndiceDeContrato != 0m)
                    {
                        indiceActual = this.IndiceDeAjuste;
                        indiceOriginal = this.Recurso.IndiceDeContrato.Value;

                        // Example: adjustment index 115 over contract index 100 gives 1.150000,
                        // rounded to 6 decimals.
                        return (indiceActual.Value / indiceOriginal).Precision(6);
                    }
                    else
                    {
                        return 1m;
                    }
                }
                else if (this.factorDeIncremento != null)
                {
                    return this.factorDeIncremento.Value.Precision(6);
                }

                // With neither indices nor a captured factor, the cost stays unadjusted.
                return 1.0m;
            }

            set
            {
                this.factorDeIncremento = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el índice de ajuste
        /// </summary>
        public virtual decimal? IndiceDeAjuste
        {
            get
            {
                return this.indiceDeAjuste;
            }
            
            set
            {
                this.indiceDeAjuste = value;
            }
        }

        /// <summary>
        /// Obtiene el costo de ajuste.
        /// </summary>
        public virtual decimal CostoDeAjuste
        {
            get 
            { 
                // Regresa el producto del costo de contrato x factor de incremento
                return (this.CostoDeContrato * this.FactorDeIncremento).Precision(this.DecInfo.Costos); 
            }
        }

        public virtual decimal CostoDeContrato { get; set; }

        protected CalculosDecimalesInfo DecInfo
        {
            get
            {
                // Decimal settings are fetched lazily and cached on first use, so instances built
                // by the parameterless constructor still have them.
                return this.calculoDecimalesInfo ?? (this.calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(string.Empty));
            }
        }
        #endregion Propiedades
    }
}
