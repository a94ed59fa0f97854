using Opus.BusinessDomain.Recursos;

using JalreRex.Commons.Data;

using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Representa a un responsable de la celebración de un concurso, por parte de la empresa concursante o la administración del concurso.
    /// </summary>
    public class ResponsableConcursante : Responsable
    {
        /// <summary>
        /// Construye una nueva instancia de la clase.
        /// </summary>
        public ResponsableConcursante()
        { 
        }

        /// <summary>
        /// Construye una nueva instancia de la clase.
        /// </summary>
        /// <param name="concursante">Concursante al que pertenece la entidad.</param>
        /// <param name="unNombre">Nombre del responsable.</param>
        /// <param name="unCargo">Cargo en la en el que desempeña sus funciones.</param>
        public ResponsableConcursante(Concursante concursante, string unNombre, string unCargo): base(unNombre, unCargo)
        {
            // Only the responsible person is linked to the bidder here. Nothing adds this person
            // to any collection on the Concursante side.
            this.Concursante = concursante;
        }

        #region Propiedades

        /// <summary>
        /// Obtiene el concursante del que forma parte el responsable.
        /// </summary>
        public virtual Concursante Concursante
        {
            get;
            set;
        }
        #endregion
    }
}
