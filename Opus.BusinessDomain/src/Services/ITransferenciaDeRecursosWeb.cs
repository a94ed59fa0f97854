using System.Collections.Generic;
using System.Data;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Services
{
    /// <summary>
    /// Builds resources from a DataSet whose table follows a fixed column mapping.
    /// </summary>
    public interface ITransferenciaDeRecursosWeb
    {
        /// <summary>
        /// Obtiene una colección de recursos de acuerdo a un mapeo establecido en el método
        /// </summary>
        /// <param name="recursos">DataSet con los recursos a obtener en una tabla con el mapeo 
        /// definido</param>
        /// <param name="proyecto">Información del proyecto que es necesario para la obtención de  
        /// recursos por equivalencia</param>
        /// <returns>Un conjunto de recursos encontrados o ninguno</returns>
        IList<Recurso> ObtenerRecursos(DataSet recursos, ProyectoPropuesta proyecto,
            string projectSessionId);
    }
}
