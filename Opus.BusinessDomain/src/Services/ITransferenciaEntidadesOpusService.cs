/*
 * Interface marked Obsolete without a message, so each use raises a compiler warning; transfers
 * take an untyped dto to a project given by oid or by object.
 */
using System;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Repositories;

namespace Opus.BusinessDomain.Services
{
    [Obsolete]
    public interface ITransferenciaEntidadesOpusService
    {
        void Transferir(object dto, int proyectoDestinoOid, IProyectoPropuestaRepository proyectoRepository);
        
        void Transferir(object dto, ProyectoPropuesta proyecto);

        void CancelaTransferenciaActiva();

    }    
}
