/*
 * Holds the data for an hourly-cost analysis report: consumption, operation and fixed-charge
 * factor lists, other cost components and the hourly costs, beside what DatosReporteModulo1
 * supplies. The constructor creates the four factor and component lists empty, and their setters
 * raise PropertyChanged with the property name. CostosHorarios is neither initialised nor
 * announced, so it reads null until assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteAnalisisCostosHorarios : DatosReporteModulo1, INotifyPropertyChanged
    {
        private List<FactorDeConsumo> otrosConsumos;

        private List<FactorDeOperacion> operacion;

        private List<RecursoComponente> otrosCostos;

        private List<FactorDeCargoFijo> cargosFijos;

        private List<CostoHorario> costosHorarios;

        /// <summary>
        /// Unlike the other lists, setting this property raises no PropertyChanged, so listeners
        /// are not told when a new list arrives.
        /// </summary>
        public List<CostoHorario> CostosHorarios
        {
            get { return costosHorarios; }
            set { costosHorarios = value; }
        }

        public List<FactorDeCargoFijo> CargosFijos
        {
            get { return cargosFijos; }
            set
            {
                cargosFijos = value;
                // The string must match the property name exactly, or a listener that filters on
                // the name will not recognise the change to CargosFijos.
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CargosFijos"));
            }
        }

        public List<FactorDeConsumo> OtrosConsumos
        {
            get { return otrosConsumos; }
            set
            {
                otrosConsumos = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OtrosConsumos"));
            }
        }

        public List<FactorDeOperacion> Operacion
        {
            get { return operacion; }
            set
            {
                operacion = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Operacion"));
            }
        }

        public List<RecursoComponente> OtrosCostos
        {
            get { return otrosCostos; }
            set
            {
                otrosCostos = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OtrosCostos"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DatosReporteAnalisisCostosHorarios()
        {
            // The constructor sets the fields directly, so construction raises no notifications.
            // costosHorarios is not set here and stays null.
            this.otrosConsumos = new List<FactorDeConsumo>();
            this.operacion = new List<FactorDeOperacion>();
            this.otrosCostos = new List<RecursoComponente>();
            this.cargosFijos = new List<FactorDeCargoFijo>();
        }
    }
}
