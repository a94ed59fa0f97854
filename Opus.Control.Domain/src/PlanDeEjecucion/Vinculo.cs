/*
 * Models a link between two tasks: a start and an end Tarea, the link type and a decimal delay,
 * plus free string fields. RenglonInicio and RenglonFin expose the same two tasks again for the
 * IVinculo contract, and TipoString derives a readable label from Tipo.
 */
using System;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using JalreRex.Domain;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.PlanDeEjecucion
{
	public class Vinculo : IEntity, IEntityDTO, IVinculo<Tarea, Vinculo, ComponenteRecurso>
	{
		public Vinculo()
		{
		}
		public Vinculo(Tarea tareaInicio, Tarea tareaFin, TipoDeVinculo tipo)
		{
			TareaInicio = tareaInicio;
			TareaFin = tareaFin;
			Tipo = tipo;
		}

		//Propiedades
		public virtual int Id { get; set; }
		public virtual string Guid { get; set; }
		public virtual int Version { get; set; }
		public virtual string Clave { get; set; }
		public virtual Tarea TareaInicio { get; set; }
		public virtual Tarea TareaFin { get; set; }
		public virtual TipoDeVinculo Tipo { get; set; }
		public virtual decimal Aplazamiento { get; set; }
		private string tipoString;
		public virtual string TipoString
		{
			get
			{
				// For the four listed types the label is rebuilt on every read, so any value set
				// through the setter is discarded; a set value comes back only when Tipo matches
				// none of them. Example: Tipo = FI returns "Fin a inicio (FI)".
				switch (Tipo)
				{
					case TipoDeVinculo.II:
						tipoString = "Inicio a inicio (II)";
						break;
					case TipoDeVinculo.IF:
						tipoString = "Inicio a fin (IF)";
						break;
					case TipoDeVinculo.FI:
						tipoString = "Fin a inicio (FI)";
						break;
					case TipoDeVinculo.FF:
						tipoString = "Fin a fin (FF)";
						break;
				}
				return tipoString;
			}
			set
			{
				tipoString = value;
			}
		}
		public virtual string CadenaAplazamiento { get; set; }
		public virtual string TipoDependencia { get; set; }
		public virtual string ClaveAux { get; set; }
		public virtual string DescripcionAux { get; set; }

		/// <summary>
		/// These are aliases with no storage of their own, so setting RenglonInicio changes
		/// TareaInicio and the reverse.
		/// </summary>
		public virtual Tarea RenglonInicio { get { return this.TareaInicio; } set { this.TareaInicio = value; } }
		public virtual Tarea RenglonFin { get { return this.TareaFin; } set { this.TareaFin = value; } }
	}
}
