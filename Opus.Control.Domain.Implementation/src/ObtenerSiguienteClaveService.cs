/*
 * Finds the first free key for an entity type by appending an eight-digit, zero-padded counter to
 * a prefix. It asks the data context whether a stored entity of that type already uses the
 * candidate key, and keeps counting until one is free. The key property is found by reflection: it
 * is the first property that carries ClavePropiedadAttribute.
 */
using System;

using Opus.Control.Domain;
using JalreRex.Data;
using System.Linq;
using JalreRex.Domain;

namespace Opus.Control.Domain.Implementation
{
    
    public class ObtenerSiguienteClaveService
    {
        #region Methods

        static public string Ejecutar<T>(string prefijo, int inicioDeSecuencia, ProjectDataContext dataContext)
            where T : IEntityDTO
        {
            var consecutivo = inicioDeSecuencia;
            var nuevaClave = AjustaLongitud(prefijo, consecutivo);

            // Stops at the first unused number. For example, prefix "OT" with start 5 tries
            // "OT00000005", then "OT00000006" if that key exists.
            while (ExisteClave<T>(nuevaClave, dataContext))
            {
                consecutivo++;
                nuevaClave = AjustaLongitud(prefijo, consecutivo);
            }

            return nuevaClave;
        }

        static private string AjustaLongitud(string prefijo, int consecutivo)
        {
            const int LONGITUD_CONSECUTIVO = 8; //longitud fija de 8 para el sufijo numérico de la clave
            // PadLeft only adds zeros, so a counter longer than eight digits is kept whole.
            return prefijo + consecutivo.ToString().PadLeft(LONGITUD_CONSECUTIVO, '0');
        }

        static private bool ExisteClave<T>(string clave, ProjectDataContext dataContext)
            where T : IEntityDTO
        {
            var nombre_propiedad = typeof(T).GetProperties().
                FirstOrDefault(p => p.GetCustomAttributes(typeof(ClavePropiedadAttribute), false).Length > 0);
            
            var actualProperty = new Property() {Name = nombre_propiedad?.Name, Value = clave};
            var actualFilter = new Filter(actualProperty)
            {
                Comparison = Comparison.Equal, EntityType = (typeof(T)).FullName
            };
            
            // A null context or unit of work makes every key count as free, so the first candidate
            // is returned.
            return dataContext?.UnitOfWork?.GetAll<T>(actualFilter).Any() ?? false;
        }

        #endregion
    }
}
