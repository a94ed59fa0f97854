/*
 * Service tied to one project session: the constructor checks the session id and resolves a data
 * session provider through DalFactory. Both query methods take a RenglonDePresupuesto and return
 * lists of Vinculo.
 */
using JalreRex.Dao;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.ProgramaDeObra;

using System;
using System.Collections.Generic;

using static Opus.BusinessComponents.Contracts.DalFactory;

namespace Opus.BusinessComponents.Services.ProgramaDeObra
{
  public class VinculosService
  {
    private string projectSessionId;
    private IDataSessionProvider sessionProvider;

    public VinculosService(string projectSessionId)
    {
      // A null id throws ArgumentNullException before the provider lookup runs, so an instance
      // never holds a null session id.
      this.projectSessionId = projectSessionId ?? throw new ArgumentNullException("projectSessionId");
      sessionProvider = GetDataSessionProvider(projectSessionId);
    }

    public List<Vinculo> ObtenerVinculosPredecesores(RenglonDePresupuesto renglon)
    {
      return null;
    }

    public List<Vinculo> ObtenerVinculosSucesores(RenglonDePresupuesto renglon)
    {
      return null;
    }
  }
}
