/*
 * Service contract for the catalog: a liveness check, contractor lookups by GUID, key or id, the
 * specialty list, and listing, fetching, existence checks and updates for three template kinds,
 * each keyed by name, plus saving, updating and deleting generic entities.
 */
using Opus.Control.CatalogoGeneral.Domain;
using System.Collections.Generic;

namespace Opus.Control.CatalogoGeneral
{
    public interface ICatalogoGeneralService
    {
        bool IsAlive();

        // Contratistas
        List<ContratistaCatalogo> ObtenerContratistas();
        ContratistaCatalogo BuscarContratistaPorGuid(string guid);
        ContratistaCatalogo BuscarContratistaPorClave(string clave);
        ContratistaCatalogo BuscarContratista(int id);

        // Especialidades
        List<string> ObtenerEspecialidades();

        // Plantillas 
        List<PlantillaEdc> ObtenerPlantillasEdc();
        PlantillaEdc ObtenerPlantillaEdc(string nombre);
        bool ExistePlantillaEdc(string nombre);
        /// <summary>
        /// The name is passed apart from the template, so callers say which stored entry the data
        /// goes to.
        /// </summary>
        void ActualizarEdc(string nombre, PlantillaEdc plantilla);

        List<PlantillaEdo> ObtenerPlantillasEdo();
        PlantillaEdo ObtenerPlantillaEdo(string nombre);
        bool ExistePlantillaEdo(string nombre);
        void ActualizarEdo(string nombre, PlantillaEdo plantilla);

        List<PlantillaProyecto> ObtenerPlantillasProyecto();
        PlantillaProyecto ObtenerPlantillaProyecto(string nombre);
        bool ExistePlantillaProyecto(string nombre);
        void ActualizarProyecto(string nombre, PlantillaProyecto plantilla);

        void GuardarEntidad(Entity entidad); //Guarda entidades genericas
        /// <summary>
        /// The parameter is named for contractors, but the type accepts a list of any Entity.
        /// </summary>
        void Actualizar(List<Entity> contratistas);
        void Borrar(List<Entity> contratistas);
    }
}
