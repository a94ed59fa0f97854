using JalreRex.Domain;
using JalreRex.Commons.Localization;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
	public abstract class ComponenteContrato : Entity, IOdooObject
	{
		#region Constructores (2)

		/// <summary>
		/// Subclasses that use the parameterless constructor must set Contrato before PadreId is
		/// read.
		/// </summary>
		protected ComponenteContrato(Contrato contrato) { Contrato = contrato; }

		protected ComponenteContrato() { }

		#endregion //Constructores

		#region Propiedades (5)

		public virtual decimal Cantidad { get; set; }

        //Explicitar la relacion para poder iterar sobre hijos del Contrato directamente (para setear el PadreId)
        public virtual Contrato Contrato { get; set; }

        /// <summary>
        /// ParentId
        /// </summary>
        public virtual int PadreId { get { return Contrato.IdOdoo; } }

		public virtual EstatusUsoEquipo EstatusUsoEquipo { get; set; }

        /// <summary>
        /// Id de Odoo
        /// </summary>
        public virtual int IdOdoo { get; set; }

        #endregion //Propiedades

	}
}
