using JalreRex.Commons.Localization;

using JalreRex.Commons.Data;

namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Representa el registro del concursante en el concurso.
    /// </summary>
    public class Registro : IDomainObject
    {
        /// <summary>
        /// Comentarios sobre la forma en que se llevará a cabo la obra, respuesta del concursante a las bases de concurso.
        /// </summary>
        private string descripcion;

        /// <summary>
        /// Número consecutivo de registro.
        /// </summary>
        private string numero;

        /// <summary>
        /// Construye una nueva instancia de la clase
        /// </summary>
        public Registro()
        { 
        
        }

        /// <summary>
        /// Construye una nueva instancia de la clase.
        /// </summary>
        /// <param name="concursante">Concursante que realiza el registro.</param>
        /// <param name="unNumero">Número de registro del concursante.</param>
        /// <param name="unaDescripcion">Comentarios en los que establece su propuesta de cumplimiento a las bases del concurso.</param>
        public Registro(Concursante concursante, string unNumero, string unaDescripcion): this()
        {
            // The constructor only stores the values it receives and does not check that the
            // bidder, number or description is present. The parameterless constructor leaves all
            // three null until they are assigned through the properties.
            this.Concursante = concursante;
            descripcion = unaDescripcion;
            // The number is kept as text, so it can hold leading zeros or a mixed format, and it
            // is not checked for uniqueness.
            numero = unNumero;
        }

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el identificador único de la entidad.
        /// </summary>
        public virtual int Oid
        {
            get;
            set;
        }

        /// <summary>
        /// Obtiene o establece el concursante al cual pertenece el registro.
        /// </summary>
        public virtual Concursante Concursante
        {
            get;
            set;
        }

        /// <summary>
        /// Obtiene o establece la descripción del registro.
        /// </summary>
        public virtual string Descripcion
        {
            get { return descripcion; }
            set { descripcion = value; }
        }

        /// <summary>
        /// Obtiene o establece el número de registro.
        /// </summary>
        public virtual string Numero
        {
            get { return numero; }
            set { numero = value; }
        }
        #endregion
    }
}
