/*
 * Holds the data for an auxiliary unit-price analysis report: a Recurso list and two
 * RecursoComponente lists, on top of what DatosReporteModulo1 supplies. The component lists start
 * empty, and their setters raise PropertyChanged. Recurso starts null and changes to it are not
 * announced.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteAnalisisAuxiliaresPrecioUnitario : DatosReporteModulo1, INotifyPropertyChanged
    {

        #region Propiedades

        /// <summary>
        /// Obtiene/Establece el recurso del reporte
        /// </summary>
        private IList<Recurso> _recurso;

        /// <summary>
        /// This stays null until a caller assigns it, and assigning it raises no PropertyChanged.
        /// </summary>
        public IList<Recurso> Recurso
        {
            get { return this._recurso; }

            set { this._recurso = value; }
        }

        private List<RecursoComponente> componente;

        public List<RecursoComponente> Componente
        {
            get { return componente; }
            set
            {
                componente = value;
                // Only replacing the whole list notifies listeners. Adding items to the current
                // list is not reported, because List<T> raises no events.
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Componente"));
            }
        }

        private List<RecursoComponente> componente2;

        public List<RecursoComponente> Componente2
        {
            get { return componente2; }
            set
            {
                componente2 = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Componente2"));
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructor

        public DatosReporteAnalisisAuxiliaresPrecioUnitario()
        {
            // The constructor assigns the fields directly, so construction raises no notification.
            // Readers get empty lists rather than null.
            componente = new List<RecursoComponente>();
            componente2 = new List<RecursoComponente>();
        }

        #endregion
    }
}
