/*
 * Report data carrying a list of Escalatoria objects, not the single one held by
 * DatosReporteEscalatoriaBase, which this class does not derive from.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Opus.BusinessDomain.Escalatorias;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteEscalatorias : DatosReporteModulo1, INotifyPropertyChanged
    {


        #region Propiedades

        private IList<Escalatoria> _escalatoria;

        /// <summary>
        /// This is null until assigned. The setter only stores the reference and raises no
        /// PropertyChanged.
        /// </summary>
        public IList<Escalatoria> Escalatoria
        {
            get { return this._escalatoria; }
            set { this._escalatoria = value; }
        }

        #endregion



        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructor

        public DatosReporteEscalatorias()
        {
        }

        #endregion
    }
}
