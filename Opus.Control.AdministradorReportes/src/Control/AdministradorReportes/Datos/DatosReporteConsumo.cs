/*
 * Carries the consumption data for a report: consumption records, consumption quantities and
 * contracts, added to the inherited report data. The constructor gives the first two lists empty
 * instances, so they can be enumerated at once. Contrato stays null until a caller sets it. Each
 * setter stores the reference it is given without raising PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Opus.Control.Domain.Consumos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteConsumo : DatosReporteModulo2, INotifyPropertyChanged
    {
        private IList<Consumo> consumo = null; 
        private IList<CantidadesDeConsumo> cantidad = null;
        private IList<Contrato> contratos = null;
        
   
        public IList<Consumo> Consumo
        {
            get { return this.consumo; }
            set { this.consumo = value; } 
        }

        public IList<CantidadesDeConsumo> Cantidad
        {
            get { return this.cantidad; }
            set { this.cantidad = value; }
        } 



        /// <summary>
        /// Unlike the other two lists, this one gets no default in the constructor.
        /// </summary>
        public IList<Contrato> Contrato
        {
            get { return this.contratos; }  
            set { this.contratos = value; } 
        }

        public DatosReporteConsumo()
        {
            this.consumo = new List<Consumo>();
            this.cantidad = new List<CantidadesDeConsumo>();
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
