using Opus.BusinessDomain.Recursos;

using JalreRex.Commons.Data;

using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Representa a un responsable de la celebración de un concurso, por parte de la empresa concursante o la administración del concurso.
    /// </summary>
    public class ResponsableCliente : Responsable
    {
        /// <summary>
        /// Construye una nueva instancia de la clase.
        /// </summary>
        public ResponsableCliente()
        {
        }

        /// <summary>
        /// Construye una nueva instancia de la clase.
        /// </summary>
        /// <param name="cliente">Cliente al que pertenece la entidad.</param>
        /// <param name="unNombre">Nombre del responsable.</param>
        /// <param name="unCargo">Cargo en la en el que desempeña sus funciones.</param>
        public ResponsableCliente(Cliente cliente, string unNombre, string unCargo)
            : base(unNombre, unCargo)
        {
            // Only the responsible person is linked to the client here. Nothing adds this person
            // to any collection on the Cliente side.
            this.Cliente = cliente;
        }

        #region Propiedades

        /// <summary>
        /// Obtiene el cliente del que forma parte el responsable.
        /// </summary>
        public virtual Cliente Cliente
        {
            get;
            set;
        }
        #endregion
    }
}
