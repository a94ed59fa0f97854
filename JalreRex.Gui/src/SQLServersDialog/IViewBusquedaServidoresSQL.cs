/*
 * View that receives server names and database names as string lists.
 */
using System.Collections.Generic;

namespace JalreRex.Gui.SQLServersDialog
{
    public interface IViewBusquedaServidoresSQL
    {
        void CargarListaServidores(List<string> servers);
        void CargarListaBasesDatos(List<string> databases);
    }
}
