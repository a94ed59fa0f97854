/*
 * Entity that ties a keyed component to a Contrato and records its type, percentage of the
 * contract, application date, amount and notes. The public constructor fills the contract, key and
 * date. The protected one leaves every property at its default.
 */
using System;
using JalreRex.Domain;

namespace Opus.Control.Domain.Contratos
{
	public class ComponenteFianza : IEntity, IEntityDTO
	{
		public ComponenteFianza(Contrato contract, string clave) : this()
		{
			Contrato = contract;
			Clave = clave;
			// DateTime.Now gives local time including the time of day, not just the date.
			FechaAplicacion = DateTime.Now;
		}

		/// <summary>
		/// Parameterless constructor. The public constructor chains to it through this(), and
		/// subclasses can call it too.
		/// </summary>
		protected ComponenteFianza()
		{
		}

		public virtual Contrato Contrato { get; set; }

		public virtual int Id { get; set; }
		public virtual String Guid { get; set; }
		public virtual int Version { get; set; }

		public virtual string Clave { get; set; }
		public virtual TipoFianza Tipo { get; set; }
		public virtual decimal PorcentajeDeContrato { get; set; }
		public virtual DateTime FechaAplicacion { get; set; }
		public virtual string Afianzadora { get; set; }
		public virtual decimal Monto { get; set; }
		public virtual string Notas { get; set; }
	}
}
