/*
 * Adds quantity-based amounts to a base relative and provides a matching report row.
 * EscalatoriaRecurso multiplies its quantity, cut to the matrix-quantity decimals, by the
 * inherited contract cost or adjusted cost, then cuts the result to the cost decimals. The
 * participation factor is its contract amount divided by an externally assigned Total. The
 * adjustment factor scales the inherited increment factor by that share. EscalatoriaRecursoRow is
 * built through RelativoRow's constructor and then copies these computed values.
 */
namespace Opus.BusinessDomain.Escalatorias
{
    using JalreRex.Commons.Rounding;
    using Opus.BusinessDomain.Recursos;

    /// <summary>
    /// Base relativo que corresponde a los recursos de un contrato
    /// </summary>
    public class EscalatoriaRecurso : BaseRelativo
    {
        #region Métodos generados desde esta línea some code was generated for you.

        public virtual int Oid { get; set; }

        public virtual decimal Cantidad { get; set; }

        public virtual decimal ImporteDeContrato
        {
            // Example: a quantity of 2.5 and a contract cost of 100 give 250.00, assuming two cost
            // decimals.
            get { return (this.Cantidad.Precision(this.DecInfo.CantidadesEnMatrices) * this.CostoDeContrato).Precision(this.DecInfo.Costos); }
        }

        public virtual decimal ImporteDeAjuste
        {
            get { return (this.Cantidad.Precision(this.DecInfo.CantidadesEnMatrices) * this.CostoDeAjuste).Precision(this.DecInfo.Costos); }
        }

        public virtual decimal FactorDeParticipacion
        {
            get
            {
                // A zero Total yields 0 instead of dividing by zero. Example: a contract amount of
                // 250 and a Total of 1000 give 0.250000.
                if (this.Total != 0)
                {
                    return (this.ImporteDeContrato / this.Total).Precision(6);
                }

                return 0;
            }
        }

        public virtual decimal FactorDeAjuste
        {
            // Example: an increment factor of 1.2 and a participation of 0.25 give 0.300000.
            get { return (this.FactorDeIncremento * this.FactorDeParticipacion).Precision(6); }
        }

        /// <summary>
        /// Nothing in this class computes Total; it must be assigned before the participation and
        /// adjustment factors mean anything.
        /// </summary>
        public virtual decimal Total { get; set; }

        #endregion métodos generados
        #region Constructors (2) 

        public EscalatoriaRecurso()
        {
            // NADA
        }

        public EscalatoriaRecurso(Escalatoria escalatoria, Recurso recurso)
            : base(escalatoria, recurso)
        {

        }
        #endregion Constructors 
    }

    /// <summary>
    /// Representación de un recurso de escalatoria
    /// </summary>
    public class EscalatoriaRecursoRow : RelativoRow
    {
        #region Methods (15) 
        public virtual decimal Cantidad { get; set; }

        public virtual decimal ImporteDeContrato { get; set; }

        public virtual decimal ImporteDeAjuste { get; set; }

        public virtual decimal FactorDeParticipacion { get; set; }

        public virtual decimal FactorDeAjuste { get; set; }

        public virtual decimal Total { get; set; }

        public EscalatoriaRecursoRow(EscalatoriaRecurso escalatoriaRecurso)
            : base(escalatoriaRecurso)
        {
            // The base constructor has already copied the resource and relative data. This call
            // then assigns RelativoOid again, from EscalatoriaRecurso's own Oid, and recopies the
            // costs and factors.
            this.InicializarEscalatoriaRecurso(escalatoriaRecurso);
        }

        #region Mehtods (12) 

        public void InicializarEscalatoriaRecurso(EscalatoriaRecurso escalatoriaRecurso)
        {
            if (escalatoriaRecurso != null)
            {
                this.RelativoOid = escalatoriaRecurso.Oid;
                this.Cantidad = escalatoriaRecurso.Cantidad;
                this.ImporteDeContrato = escalatoriaRecurso.ImporteDeContrato;
                this.ImporteDeAjuste = escalatoriaRecurso.ImporteDeAjuste;
                this.IndiceDeAjuste = escalatoriaRecurso.IndiceDeAjuste;
                this.FactorDeIncremento = escalatoriaRecurso.FactorDeIncremento;
                this.FactorDeParticipacion = escalatoriaRecurso.FactorDeParticipacion;
                this.CostoDeAjuste = escalatoriaRecurso.CostoDeAjuste;
                this.FactorDeAjuste = escalatoriaRecurso.FactorDeAjuste;
                this.CostoDeContrato = escalatoriaRecurso.CostoDeContrato;
                this.Total = escalatoriaRecurso.Total;
            }
            else
            {
                // In this branch, the factors, Total and IndiceDeAjuste keep whatever values they
                // already had.
                this.Cantidad = 0;
                this.ImporteDeContrato = 0;
                this.ImporteDeAjuste = 0;
                this.CostoDeContrato = 0;
            }
        }

        #endregion
        #endregion Methods
    }
}
