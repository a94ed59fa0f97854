/*
 * Converts between the domain CuentaEDO and its serializable EdoCatalogo form by copying the same
 * thirteen properties in opposite directions. Adding a property to either type means updating both
 * Exportar and Importar, or it is silently dropped in that direction.
 */
using NHibernate.Type;
using Opus.Control.Domain.EstructuraDeOrganizacion;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
    public static class EdoExtension
    {
        /// <summary>
        /// Builds a new EdoCatalogo from the entity, sharing its string references. Because
        /// extension methods can be called on a null receiver, a null cuentaEdo fails with
        /// NullReferenceException on the first member read.
        /// </summary>
        public static EdoCatalogo Exportar(this CuentaEDO cuentaEdo)
        {
            return new EdoCatalogo
            {
                Id = cuentaEdo.Id,
                Clave = cuentaEdo.Clave,
                Descripcion = cuentaEdo.Descripcion,
                Guid = cuentaEdo.Guid,
                LeftIndex = cuentaEdo.LeftIndex,
                RightIndex = cuentaEdo.RightIndex,
                PadreId = cuentaEdo.PadreId,
                Nivel = cuentaEdo.Nivel,
                Departamento = cuentaEdo.Departamento,
                Puesto = cuentaEdo.Puesto,
                Responsable = cuentaEdo.Responsable,
                Tipo = (CatalogoTipoRenglon)cuentaEdo.Tipo,
                Usuario = cuentaEdo.Usuario
            };
        }

        /// <summary>
        /// Creates a fresh CuentaEDO rather than loading an existing one, so the Id it carries
        /// comes only from the contract. Tipo is cast to JalreRex.Domain.TipoRenglon by numeric
        /// value, not by name.
        /// </summary>
        public static CuentaEDO Importar(this EdoCatalogo edoCatalogo)
        {
            return new CuentaEDO
            {
                Id = edoCatalogo.Id,
                Clave = edoCatalogo.Clave,
                Descripcion = edoCatalogo.Descripcion,
                Guid = edoCatalogo.Guid,
                LeftIndex = edoCatalogo.LeftIndex,
                RightIndex = edoCatalogo.RightIndex,
                PadreId = edoCatalogo.PadreId,
                Nivel = edoCatalogo.Nivel,
                Departamento = edoCatalogo.Departamento,
                Puesto = edoCatalogo.Puesto,
                Responsable = edoCatalogo.Responsable,
                Tipo = (JalreRex.Domain.TipoRenglon)edoCatalogo.Tipo,
                Usuario = edoCatalogo.Usuario
            };
        }
    }
}
