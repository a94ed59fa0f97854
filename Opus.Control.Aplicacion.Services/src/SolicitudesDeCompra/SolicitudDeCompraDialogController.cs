/*
 * Serves the purchase-request dialog with data from the project's data context: contracts, work
 * orders and change orders not yet referenced by any request, plus selection dialogs for line
 * items and cost-structure accounts. A single task selector is built in the constructor and shared
 * by the line-item and account flows, so its selection persists between calls. Whether an EDC
 * account is required is read once from system parameters and cached. SolicitudDeCompra is shared
 * with the dialog and must be set before a line item is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.OrdenesDeTrabajo;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.SolicitudesDeCompra;
using JalreRex.Commons.Localization;
using JalreRex.Gui;
using JalreRex.Domain;
using Opus.Control.Domain;
using Opus.Control.Dialog;

namespace Opus.Control.Aplicacion.Services.SolicitudesDeCompra
{
    public class SolicitudDeCompraDialogController
    {
        #region Atributos

        private ProjectContext projectContext;
        /// <summary>
        /// Reused across calls; GetSelecionados always reflects the last dialog it showed.
        /// </summary>
        private GridSelectorDialogController<Tarea> selector;

        private bool requiereEdc;

        #endregion Atributos

        #region Constructores e inicializadores

        public SolicitudDeCompraDialogController(ProjectContext projectContext)
        {
            this.projectContext = projectContext;
            selector = new GridSelectorDialogController<Tarea>(projectContext.ProjectDataContext);

            // Read once here, so a parameter changed later is not seen by this controller.
            requiereEdc = LeeRequiereEdc();
        }

        #endregion Constructores e inicializadores
        #region Propiedades

        /// <summary>
        /// MostrarDialogoSeleccionPartidas dereferences this on OK, so it must not be null by then;
        /// PartidaSeleccionada tolerates null.
        /// </summary>
        public SolicitudDeCompra SolicitudDeCompra { get; set; }

        #endregion Propiedades

        #region Metodos

        public DialogResult ShowDialog() { return DialogResult.OK; }

        internal IList<Contrato> ObtenContratos()
        {
            // The list is changed in place below, so the result depends on GetAll returning a
            // list that may be modified.
            IList<Contrato> contratos = projectContext.ProjectDataContext.GetAll<Contrato>();
            // ToList is needed because ForEach is a List method. Each request removes at most one
            // match: with contracts Id 1, 2, 3 and requests pointing at 2 and at nothing, the
            // result holds 1 and 3.
            projectContext.ProjectDataContext.GetAll<SolicitudDeCompra>().ToList().ForEach(
                delegate(SolicitudDeCompra s)
                {
                    // Matched by Id, not by reference, since the request's contract may be a
                    // different instance from the loaded contract.
                    var usado = contratos.FirstOrDefault(x => (s.EntidadPagable != null) && (s.EntidadPagable.Id == x.Id));
                    if (usado != null) contratos.Remove(usado);
                });
            return contratos;
        }

        /// <summary>
        /// Returned as object because the caller only passes it on to the lookup writer.
        /// </summary>
        internal object ObtenOrdenesDeTrabajo()
        {
            IList<OrdenDeTrabajo> ordenes = projectContext.ProjectDataContext.GetAll<OrdenDeTrabajo>();
            projectContext.ProjectDataContext.GetAll<SolicitudDeCompra>().ToList().ForEach(
                delegate(SolicitudDeCompra s)
                {
                    // Same filtering as contracts, matched on the request's work order Id.
                    var usada = ordenes.FirstOrDefault(x => (s.OrdenDeTrabajo != null) && (s.OrdenDeTrabajo.Id == x.Id));
                    if (usada != null) ordenes.Remove(usada);
                });
            return ordenes;
        }

        internal object ObtenAditivas()
        {
            IList<OrdenDeCambio> ordenes = projectContext.ProjectDataContext.GetAll<OrdenDeCambio>();
            projectContext.ProjectDataContext.GetAll<SolicitudDeCompra>().ToList().ForEach(
                delegate(SolicitudDeCompra s)
                {
                    // Change orders are what the dialog offers under the Aditiva type.
                    var usada = ordenes.FirstOrDefault(x => (s.OrdenDeCambio != null) && (s.OrdenDeCambio.Id == x.Id));
                    if (usada != null) ordenes.Remove(usada);
                });
            return ordenes;
        }

        internal DialogResult MostrarDialogoSeleccionPartidas()
        {
            // The selector is offered every concept task in the project each time.
            var resultado = selector.MostrarDialogo(ObtenPartidas());

            // On OK, the request takes the first line item chosen in the selector.
            if (resultado == DialogResult.OK) SolicitudDeCompra.Partida = ObtenPartidasSolicitadas().FirstOrDefault();

            // If OK is pressed with nothing selected, FirstOrDefault leaves Partida as null.
            return resultado;
        }

        private IList<Tarea> ObtenPartidas()
        {
            // Grouping rows are excluded, so only concepts can be picked here.
            return projectContext.ProjectDataContext.Query<Tarea>()
                                            .Where(p => p.Tipo == TipoRenglon.Concepto).ToList();
        }

        private IList<Tarea> ObtenPartidasSolicitadas()
        {
            return selector.GetSelecionados();
        }

        /// <summary>
        /// Returns null when there is no request, no line item, or the line item is not a concept.
        /// </summary>
        internal Tarea PartidaSeleccionada()
        {
            Tarea partida = null;
            // Only a concept counts; a grouping task as the request's line item is skipped.
            if (SolicitudDeCompra != null && SolicitudDeCompra.Partida != null
                && SolicitudDeCompra.Partida.Tipo == TipoRenglon.Concepto)
                partida = SolicitudDeCompra.Partida;

            return EsPartidaValida(partida) ? partida : null;
        }

        private bool EsPartidaValida(Tarea partida)
        {
            // Accepts every task, so the result of PartidaSeleccionada depends only on its type
            // check.
            return true;
        }

        internal CuentaEDC MostrarDialogoEdc()
        {
            var selectorEdc = new GridSelectorDialogController<CuentaEDC>(projectContext.ProjectDataContext);
            // A new account selector is built on each call; cancelling yields null.
            var cuenta = selectorEdc.MostrarDialogo() == DialogResult.OK ? selectorEdc.GetItemSeleccionado() : null;

            if (cuenta == null) return null;

            // Assumes a task is charged to the account, and that it has a parent; otherwise this
            // throws.
            Tarea agrupador = projectContext.ProjectDataContext.Query<Tarea>()
                                            .First(t => t.CuentaEdc.Id == cuenta.Id).RenglonPadre;

            // The parent's concept children plus the parent itself, appended last. Example: a
            // parent with two concepts and one grouping child gives three entries.
            List<Tarea> partidasDeCuenta = agrupador.RenglonesHijos != null ?
                agrupador.RenglonesHijos.Where(p => p.Tipo == TipoRenglon.Concepto).ToList() : new List<Tarea>();
            partidasDeCuenta.Add(agrupador);

            // The selector's result is not checked here, and nothing in this method writes the
            // choice to the request.
            selector.MostrarDialogo(partidasDeCuenta);
            // The account is returned only when the request already holds a concept line item
            // after the selector closes.
            agrupador = PartidaSeleccionada();

            if (agrupador == null) return null;

            return cuenta;
        }

        private bool LeeRequiereEdc()
        {
            var parametro = projectContext.ProjectDataContext.GetAll<Parametro>().ToList().Find(delegate(Parametro x) 
            { return x.Caracteristica == CaracteristicaDelSistema.RequiereEDC; });

            // A missing parameter means an account is required; otherwise only a value converting
            // to 1 does, so "0" gives false, and a value that does not convert throws.
            return (parametro == null) || (Convert.ToInt32(parametro.Valor) == 1);
        }

        internal bool RequiereEdc()
        {
            return requiereEdc;
        }

        #endregion Métodos
    }
}
