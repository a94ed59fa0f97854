/*
 * Serializable data-contract copy of one row of the organization-structure catalog. It carries
 * identity, tree-position, assignment and row-type fields, and EdoExtension copies them to and
 * from the domain CuentaEDO.
 */
using System;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
    using System.Runtime.Serialization;

    [DataContract]
    public class EdoCatalogo
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Clave { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Guid { get; set; }

        [DataMember]
        public int LeftIndex { get; set; }

        [DataMember]
        public int RightIndex { get; set; }

        [DataMember]
        public int PadreId { get; set; }

        [DataMember]
        public int Nivel { get; set; }

        [DataMember]
        public string Departamento { get; set; }

        [DataMember]
        public string Puesto { get; set; }

        [DataMember]
        public string Responsable { get; set; }

        /// <summary>
        /// EdoExtension converts this by a plain enum cast in both directions, so its underlying
        /// numeric values must match the domain type's.
        /// </summary>
        [DataMember]
        public CatalogoTipoRenglon Tipo { get; set; }

        [DataMember]
        public string Usuario { get; set; }
    }
}
