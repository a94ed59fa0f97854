/*
 * Represents an advance payment on a contract, a payable entity with amount, tax, amount still to
 * be exercised and amortization percentage. MontoNeto adds amount and tax on every read, while
 * MontoPendiente stays at zero. Listeners of PropertyChanged are notified only when
 * OnPropertyChanged is called; the auto-properties here do not raise it themselves.
 */
using JalreRex.Commons.Localization;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Control.Domain.Contratos
{
	//Esta clase no es un ComponenteSimplificado, pues es manipulado directamente
	//No tiene IList<ComponenteAnticipo> Hijos

	public class ComponenteAnticipo : EntidadPagable, IOdooObject, INotifyPropertyChanged
	{
		#region Constructores (2)

		public ComponenteAnticipo() { }

		/// <summary>
		/// Sets Contrato and Clave before initializing; the parameterless constructor leaves both
		/// unset.
		/// </summary>
		public ComponenteAnticipo(Contrato contract, string clave)
		{
			Contrato = contract;
			Clave = clave;
			InitializeAnticipos();
		}

		#endregion //Constructores

		#region Propiedades

		public virtual Contrato Contrato { get; set; }
        public virtual DateTime Fecha { get; set; }

		public virtual TipoDeCalculoAnticipo TipoDeCalculoAnticipo { get; set; }

		/// <summary>
		/// Importe por Ejercer
		/// </summary>
		public virtual decimal ImportePorEjercer { get; set; }

		/// <summary>
		/// Porcentaje de Amortización
		/// </summary>
		public virtual decimal PorcentajeDeAmortizacion { get; set; }

		public override decimal Monto { get; set; }

		public virtual decimal ImpuestoMonto { get; set; }

		/// <summary>
		/// Example: 1000 plus 160 tax gives 1160.
		/// </summary>
		public virtual decimal MontoNeto { get { return Monto + ImpuestoMonto; } }

		/// <summary>
		/// Returns 0 whatever Monto or EstadoAnticipo hold.
		/// </summary>
		public override decimal MontoPendiente
		{
			get
			{
				return 0;
			}
		}

		public virtual EstadoAnticipo EstadoAnticipo { get; set; }

        /// <summary>
        /// Id de Odoo
        /// </summary>
        public virtual int IdOdoo { get; set; }

        #endregion //Propiedades

        #region Eventos (1)

        public virtual event PropertyChangedEventHandler PropertyChanged;
        #endregion //Eventos

        #region Metodos (2)

        #region Metodos Privados (1)

        private void InitializeAnticipos() { }

        #endregion //Metodos Privados

        #region Metodos Protegidos (1)

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			// Copying the delegate to a local keeps the null check and the call on the same list,
			// even if the last subscriber detaches in between.
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, eventArgs);
		}

		#endregion Metodos Protegidos
		#endregion //Metodos
	}
}
