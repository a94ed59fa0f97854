/*
 * Internal report data pairing estimates payable with contracts; the estimate list starts empty
 * and the contract list null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Opus.Control.Domain.Contratos;

namespace Opus.Control.AdministradorReportes.Datos
{
	internal class DatosReporteEstimacionesPorContrato:DatosReporteModulo2
	{
		private IList<EstimacionPorPagar> estimacion = null;

		private IList<Contrato> contratos = null;
		/// <summary>
		/// The new modifier hides a base member named Contrato, so which list a caller gets depends
		/// on the static type of its reference.
		/// </summary>
		public new IList<Contrato> Contrato
		{
			get { return this.contratos; }
			set { this.contratos = value; }
		}

		public IList<EstimacionPorPagar> Estimacion
		{ 
			get { return this.estimacion; }  
		    set { this.estimacion = value; }
		}

		public DatosReporteEstimacionesPorContrato()
		{
			this.estimacion = new List<EstimacionPorPagar>();
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
