using System;
using System.Security.Cryptography;
using JalreRex.Dao;

namespace JalreRex.Data
{
    /// <summary>
    ///     Summary description for BaseProjectInfo.
    /// </summary>
    public class BaseProjectInfo : IProjectInfo
    {
        #region Underlying properties variables.

        /// <summary>
        /// Plain state holder for IProjectInfo. No setter validates or normalizes, so null strings
        /// and any id are stored exactly as given.
        /// </summary>
        private int projectRootId;
        private bool isTemplate;
        private string nombre;
        private string descripcion;
        private string cliente;
        private string autor;
        /// <summary>
        /// An unset date stays at DateTime.MinValue, because DateTime is a value type with no null.
        /// </summary>
        private DateTime fecha;
        /// <summary>
        /// Stored verbatim. Nothing in this class builds or checks this string.
        /// </summary>
        private string protectionString;
        /// <summary>
        /// Kept as a string rather than a number, so comparisons against it are ordinal text
        /// comparisons made by the caller.
        /// </summary>
        private string projectTypeId;

        #endregion

        #region Properties.

        /// <summary>
        ///     Id del proyecto.
        /// </summary>
        public int ProjectRootId
        {
            get => projectRootId;
            set => projectRootId = value;
        }

        /// <summary>
        ///     True si se trata de la plantilla.
        /// </summary>
        public bool IsTemplate
        {
            get => isTemplate;
            set => isTemplate = value;
        }

        /// <summary>
        ///     Nombre del Proyecto.
        /// </summary>
        public string Nombre
        {
            get => nombre;
            set => nombre = value;
        }

        /// <summary>
        ///     Descripción del Proyecto.
        /// </summary>
        public string Descripcion
        {
            get => descripcion;
            set => descripcion = value;
        }

        /// <summary>
        ///     Cliente.
        /// </summary>
        public string Cliente
        {
            get => cliente;
            set => cliente = value;
        }

        /// <summary>
        ///     Autor.
        /// </summary>
        public string Autor
        {
            get => autor;
            set => autor = value;
        }

        /// <summary>
        ///     Fecha.
        /// </summary>
        public DateTime Fecha
        {
            get => fecha;
            set => fecha = value;
        }

        /// <summary>
        ///     Cadena de protección.
        /// </summary>
        public string ProtectionString
        {
            get => protectionString;
            set => protectionString = value;
        }

        /// <summary>
        ///     Identificador del tipo de Proyecto.
        /// </summary>
        public string ProjectTypeId
        {
            get => projectTypeId;
            set => projectTypeId = value;
        }

        #endregion
    }
}
