/*
 * Container of Calendario objects that also creates a calendar for a session id.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Jalrerex.Container;

namespace Opus.BusinessDomain.ProgramaDeObra
{
    public interface ICalendarioContainer : IContainer<Calendario>
    {
        Calendario CrearCalendario(string sessionId);
    }
}
