/*
 * Bundle of input values passed to AjustarPrecioService.Ejecutar. Nearly every property is a plain
 * wrapper over its own field, with no validation, so callers must set each value the chosen
 * adjustment needs. The one computed value is ImporteAjuste, which removes the overhead factor
 * from the desired price. Two ValoresAjuste objects, each paired with a boolean mark, describe a
 * first and a second level, and NivelDeAjuste records which level applies.
 */
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Presupuesto;
using System.Collections.Generic;

namespace Opus.BusinessComponents.AjusteDePrecio
{
    public class ParametrosAjuste
    {
        private decimal totalDataRowsView;
        private int numeroConceptos;
        private decimal precioOriginal;
        private decimal precioUnitarioOriginal;
        private decimal precioDeseado;
        private decimal factorSobrecostos;
        private RecalculoInfo recalculoInfo;
        private ValoresAjuste valoresAjustePrimerNivel;
        private ValoresAjuste valoresAjusteSegundoNivel;
        /// <summary>
        /// Not copied: the setter keeps the caller's list reference, so later changes to that list
        /// are visible here; it is null until assigned.
        /// </summary>
        private IList<RenglonDePresupuesto> renglonesDePresupuesto;
        /// <summary>
        /// Starts at 3; every other field starts at its type default (zero, false or null).
        /// </summary>
        private int nivelDeAjuste = 3;
        private bool marcaAjustePrimerNivel;
        private bool aplicaRendimientos;
        private bool marcaAjusteSegundoNivel;
        private bool ajustaPorRendimientos;
        private bool ajustaPorPrecioUnitario;

        public decimal TotalDataRowsView
        {
            get { return totalDataRowsView; }
            set { totalDataRowsView = value; }
        }

        public int NumeroConceptos
        {
            get { return numeroConceptos; }
            set { numeroConceptos = value; }
        }

        public decimal PrecioOriginal
        {
            get { return precioOriginal; }
            set { precioOriginal = value; }
        }

        public decimal PrecioUnitarioOriginal
        {
            get { return precioUnitarioOriginal; }
            set { precioUnitarioOriginal = value; }
        }

        public decimal PrecioDeseado
        {
            get { return precioDeseado; }
            set { precioDeseado = value; }
        }

        public decimal FactorSobrecostos
        {
            get { return factorSobrecostos; }
            set { factorSobrecostos = value; }
        }

        /// <summary>
        /// Derived on each read and never stored, so it always follows the current PrecioDeseado
        /// and FactorSobrecostos.
        /// </summary>
        public decimal ImporteAjuste
        {
            get
            {
                // For example, PrecioDeseado 1150 with FactorSobrecostos 0.15 gives 1150 / 1.15 =
                // 1000. A factor of exactly -1 makes the divisor zero, and decimal division then
                // throws DivideByZeroException.
                return precioDeseado / (1 + factorSobrecostos);
            }
        }

        /// <summary>
        /// Stores its own reference, independent of the RecalculoInfo held by the service.
        /// </summary>
        public RecalculoInfo RecalculoInfo
        {
            get { return recalculoInfo; }
            set { recalculoInfo = value; }
        }

        public ValoresAjuste ValoresAjustePrimerNivel
        {
            get { return valoresAjustePrimerNivel; }
            set { valoresAjustePrimerNivel = value; }
        }

        public ValoresAjuste ValoresAjusteSegundoNivel
        {
            get { return valoresAjusteSegundoNivel; }
            set { valoresAjusteSegundoNivel = value; }
        }

        public IList<RenglonDePresupuesto> RenglonesDePresupuesto
        {
            get { return renglonesDePresupuesto; }
            set { renglonesDePresupuesto = value; }
        }

        public int NivelDeAjuste
        {
            get { return nivelDeAjuste; }
            set { nivelDeAjuste = value; }
        }

        public bool MarcaAjustePrimerNivel
        {
            get { return marcaAjustePrimerNivel; }
            set { marcaAjustePrimerNivel = value; }
        }

        public bool AplicaRendimientos
        {
            get { return aplicaRendimientos; }
            set { aplicaRendimientos = value; }
        }

        public bool MarcaAjusteSegundoNivel
        {
            get { return marcaAjusteSegundoNivel; }
            set { marcaAjusteSegundoNivel = value; }
        }

        public bool AjustaPorRendimientos
        {
            get { return ajustaPorRendimientos; }
            set { ajustaPorRendimientos = value; }
        }

        public bool AjustaPorPrecioUnitario
        {
            get { return ajustaPorPrecioUnitario; }
            set { ajustaPorPrecioUnitario = value; }
        }
    }
}
