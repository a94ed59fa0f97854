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
using Opus.Control.Domain;
using Opus.Control.Dialog;

namespace Opus.Control.Aplicacion.Services.SolicitudesDeCompra
{
    /// <summary>
    /// Supplies the request dialog with candidate documents, line items and the cost-structure
    /// account, all read through the project's persistence session.
    /// </summary>
    public class SolicitudDeCompraDialogController
    {
        #region Atributos

        private ProjectContext projectContext;
        private GridSelectorDialogController<Tarea> selector;

        private bool requiereEdc;

        #endregion Atributos

        #region Constructores e inicializadores

        public SolicitudDeCompraDialogController(ProjectContext projectContext)
        {
            this.projectContext = projectContext;
            selector = new GridSelectorDialogController<Tarea>(projectContext);

            // Read once at construction; later changes to the parameter are not seen by this
            // instance.
            requiereEdc = LeeRequiereEdc();
        }

        #endregion Constructores e inicializadores
        #region Propiedades

        public SolicitudDeCompra SolicitudDeCompra { get; set; }

        #endregion Propiedades

        #region Metodos

        public DialogResult ShowDialog() { return DialogResult.OK; }

        internal IList<Contrato> ObtenContratos()
        {
            // The list is changed in place below, so the result depends on GetAllOf returning a
            // list that may be modified.
            IList<Contrato> contratos = projectContext.PersistenceSession.GetAllOf<Contrato>();
            // Drops every contract already used as base document by any request, the current one
            // included. With contracts 1, 2, 3 and requests based on 2 and 3, only 1 is left.
            projectContext.PersistenceSession.GetAllOf<SolicitudDeCompra>().ForEach(
                delegate(SolicitudDeCompra s)
                {
                    // Matched by Id, not by reference, since the request's DocumentoBase may be a
                    // different instance from the loaded contract.
                    var usado = contratos.FirstOrDefault(x => (s.DocumentoBase != null) && (s.DocumentoBase.Id == x.Id));
                    if (usado != null) contratos.Remove(usado);
                });
            return contratos;
        }

        internal object ObtenOrdenesDeTrabajo()
        {
            IList<OrdenDeTrabajo> ordenes = projectContext.PersistenceSession.GetAllOf<OrdenDeTrabajo>();
            // Same filtering as for contracts, applied to work orders.
            projectContext.PersistenceSession.GetAllOf<SolicitudDeCompra>().ForEach(
                delegate(SolicitudDeCompra s)
                {
                    var usada = ordenes.FirstOrDefault(x => (s.DocumentoBase != null) && (s.DocumentoBase.Id == x.Id));
                    if (usada != null) ordenes.Remove(usada);
                });
            return ordenes;
        }

        internal object ObtenAditivas()
        {
            IList<OrdenDeCambio> ordenes = projectContext.PersistenceSession.GetAllOf<OrdenDeCambio>();
            // Same filtering, applied to change orders.
            projectContext.PersistenceSession.GetAllOf<SolicitudDeCompra>().ForEach(
                delegate(SolicitudDeCompra s)
                {
                    var usada = ordenes.FirstOrDefault(x => (s.DocumentoBase != null) && (s.DocumentoBase.Id == x.Id));
                    if (usada != null) ordenes.Remove(usada);
                });
            return ordenes;
        }

        internal DialogResult MostrarDialogoSeleccionPartidas()
        {
            var resultado = selector.ShowDialog(ObtenPartidas, PartidaSeleccionada, "Partidas");

            // On OK, the line items are read back from the stored relations, not from the
            // selector, so the request must already have an Id.
            if (resultado == DialogResult.OK) SolicitudDeCompra.Partidas = ObtenPartidasSolicitadas();

            return resultado;
        }

        private IList<Tarea> ObtenPartidas()
        {
            return projectContext.ProjectRoot.Tareas
                                            .FindAll(delegate(Tarea p) { return p.EsPartida; });
        }

        private IList<Tarea> ObtenPartidasSolicitadas()
        {
            return projectContext.PersistenceSession
                                 .GetRelatedObjects<Tarea, SolicitudDeCompra>
                                                   (item => (item as SolicitudDeCompra ).Id == SolicitudDeCompra.Id)
                                 .ConvertAll(p => p.Child );
        }

        internal Tarea PartidaSeleccionada()
        {
            Tarea partida = null;
            // Only the first ConceptoDeObra counts; other kinds of Tarea in Partidas are skipped.
            if (SolicitudDeCompra != null && SolicitudDeCompra.Partidas != null)
                partida = SolicitudDeCompra.Partidas.FirstOrDefault(a => a is ConceptoDeObra);

            return EsPartidaValida(partida) ? partida : null;
        }

        private bool EsPartidaValida(Tarea partida)
        {
            return true;
        }

        internal CuentaEDC MostrarDialogoEdc()
        {
            var cuenta = EdcReader.ReadOne(projectContext);

            if (cuenta == null) return null;

            // Assumes the account has at least one cost, and that its line item has a parent;
            // otherwise this throws.
            Tarea agrupador = cuenta.Costos[0].Partida.Parent;

            List<Tarea> partidasDeCuenta = agrupador.ContainsChilds?
                agrupador.Childs.FindAll(delegate(Tarea p){ return  p.EsPartida ; }) : new List<Tarea>();
            // The grouping task itself is offered alongside its child line items.
            partidasDeCuenta.Add(agrupador.GetAsTarea() as Tarea);

            selector.ShowDialog(partidasDeCuenta, PartidaSeleccionada, "Partidas");
            // The account is returned only when the request already holds a ConceptoDeObra line
            // item after the selector closes.
            agrupador = PartidaSeleccionada() as ConceptoDeObra;

            if (agrupador == null) return null;

            return cuenta;
        }

        private bool LeeRequiereEdc()
        {
            var parametro = projectContext.PersistenceSession.GetAllOf<Parametro>().Find(delegate(Parametro x) 
            { return x.Caracteristica == CaracteristicaDelSistema.RequiereEDC; });

            // A missing parameter means the account is required; when present, only the value 1
            // turns it on, and a non-numeric value throws.
            return (parametro == null) || (Convert.ToInt32(parametro.Valor) == 1);
        }

        internal bool RequiereEdc()
        {
            return requiereEdc;
        }

        #endregion Métodos
    }
}
