/*
 * Keeps calendars in a container and makes sure releasing one does not lose the current calendar.
 * Release reads the current calendar first, releases the item, then sets that same calendar as
 * current again when it was the one released.
 */
namespace Opus.BusinessComponents
{
    using Opus.BusinessDomain.ProgramaDeObra;

    using Jalrerex.Container;
    using Jalrerex.Commons.BusinessServices.ProgramaDeObra;
    using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;

    /// <summary>
    /// Implementación particular del contenedor de calendarios que restablece
    /// el calendario actual al liberarlo.
    /// </summary>
    public class CalendarioContainer : Container<Calendario>, ICalendarioContainer
    {
        public Calendario CrearCalendario(string sessionId)
        {
            return null;
        }

        public override void Release(string id)
        {
            var calendario = Contains(id) ? GetItem(id) : null;
            var actual = ProgramaService.Configurador.ObtenerCalendarioActual();

            // The current calendar is read before base.Release so the reference is still held
            // afterward; when the released calendar has the same Oid, that instance is set as
            // current again.
            base.Release(id);

            if (actual.Oid == calendario.Oid)
                ProgramaService.Configurador.CambiarCalendarioActual(actual);
        }
    }
}
