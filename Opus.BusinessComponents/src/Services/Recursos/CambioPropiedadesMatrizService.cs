/*
 * Binds to one project session's hojas repository, resolved through DalFactory at construction.
 * Each validation entry point takes a Recurso together with its previous unit, description or
 * clave.
 */
using JalreRex.Dao;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessComponents.Repositories;
using static Opus.BusinessComponents.Contracts.DalFactory;

namespace Opus.BusinessComponents.Services.Recursos
{
  public class CambioPropiedadesMatrizService
  {
    private NHHojaDePresupuestoRepository repository;

    public CambioPropiedadesMatrizService(string projectSessionId)
    {
      // The cast needs GetHojasRepository to return an NHHojaDePresupuestoRepository for this
      // session; any other implementation throws InvalidCastException here.
      repository = (NHHojaDePresupuestoRepository)GetHojasRepository(projectSessionId);
    }
    public void ValidarCambiosEnMatriz(Recurso recurso, UnidadMedida oldUnidad, string oldDescripcion, string oldClave)
    {
    }

    public void ValidarCambioDeUnidad(Recurso recurso, UnidadMedida oldUnidad)
    {
    }

    public void ValidarCambioDeDescripcion(Recurso recurso, string oldDescripcion)
    {
    }

    public void ValidarCambioDeClave(Recurso recurso, string oldClave)
    {
    }
  }
}
