/*
 * Edits a purchase request in a form whose editors are two-way bound to the request object held by
 * the controller. The constructor stores the controller before the designer builds the controls,
 * then BindData reads controlador.SolicitudDeCompra once and binds six editors to it. Choosing a
 * type in the radio group refills the document lookup from the controller's matching list. The
 * line-item and cost-account buttons hand off to the controller's selection dialogs, which work on
 * the same request reference the form is bound to.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.SolicitudesDeCompra;

namespace Opus.Control.Aplicacion.Services.SolicitudesDeCompra
{
    public partial class SolicitudDeCompraDialog : XtraForm
    {
        #region Atributos

        /// <summary>
        /// Supplies the request, the document lists and the selection dialogs; it must be assigned
        /// before InitDialog runs, because BindData reads its SolicitudDeCompra.
        /// </summary>
        private SolicitudDeCompraDialogController controlador;
        /// <summary>
        /// Recreated on every BindData call; the editors' bindings point at whichever instance was
        /// current when they were added.
        /// </summary>
        private BindingSource bindingSource;

        /// <summary>
        /// Taken once at bind time, so if the controller's property is later replaced, the form
        /// stays bound to the earlier object.
        /// </summary>
        private SolicitudDeCompra solicitudDeCompra;

        private bool enEdicion;

        /// <summary>
        /// En ocasiones no es buena idea permitir la edicion de un contrato, especialmente cuando esta almacenada
        /// en la BD, ya que si realmente no se actualizan sus propiedades, NHibernate pudiera actualizar el registro
        /// en la BD, incluso haciendo ver a la interfaz de Contrato como si fuera "auditable" con respecto a la version,
        /// sin embargo no es realmente un proceso auditable.
        /// </summary>
        private bool noEditable;

        #endregion Atributos

        #region Constructores e inicializadores

        public SolicitudDeCompraDialog(SolicitudDeCompraDialogController controlador)
        {
            this.controlador = controlador;

            InitializeComponent();
            // Binding needs the controls that InitializeComponent creates, so the two calls must
            // stay in this order.
            InitDialog();
        }

        internal void InitDialog()
        {
            BindData();
        }

        private void BindData()
        {
            bindingSource = new BindingSource();
            solicitudDeCompra = controlador.SolicitudDeCompra;
            // With no request, binding to the type still gives the source the property names, so
            // the bindings resolve and the editors start empty.
            bindingSource.DataSource = (object)solicitudDeCompra ?? typeof(SolicitudDeCompra);

            // The key goes to a read-only editor, so it is shown but never written back through
            // this binding.
            BindProperty(textEditClave, "EditValue", "Key");
            BindProperty(memoEditDescripcion, "EditValue", "Descripcion");
            BindProperty(dateEditFecha, "EditValue", "Fecha");
            // The radio items' order (Contrato, Orden, Aditiva) is what ties an index to a Tipo
            // value through this binding.
            BindProperty(radioGroupTipo, "SelectedIndex", "Tipo");
            BindProperty(memoEditObservaciones, "EditValue", "Observaciones");
            BindProperty(checkEditGenerarFamilias, "Checked", "SolicitadasPorFamilias");

            gridLookUpEditDocumento.EditValueChanged += gridLookUpEditDocumento_EditValueChanged;
        }

        /// <summary>
        /// Each control gets exactly one binding here, so DataBindings[0] is the binding just
        /// added.
        /// </summary>
        private void BindProperty(BaseEdit control, string controlProperty, string sourceProperty)
        {
            control.DataBindings.Add(controlProperty, bindingSource, sourceProperty, true);
            // OnPropertyChanged pushes every edit into the request at once, instead of waiting for
            // the editor to validate.
            control.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
        }

        #endregion Constructores e inicializadores

        #region Metodos

        private void radioGroupTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 maps to OrdenDeTrabajo and index 2 to Aditivas; no selection (-1) loads
            // contracts, as index 0 does.
            TipoDeSolicitudDeCompra tipo = (radioGroupTipo.SelectedIndex == 1) ? TipoDeSolicitudDeCompra.OrdenDeTrabajo
                : (radioGroupTipo.SelectedIndex == 2) ? TipoDeSolicitudDeCompra.Aditivas : TipoDeSolicitudDeCompra.Contrato;
            // Also runs when the binding sets the index, so the lookup is filled as soon as the
            // form loads a request with a type.
            FillLookUpDocumento(tipo);
        }

        private void FillLookUpDocumento(TipoDeSolicitudDeCompra tipo)
        {
            // There is no default branch, so any other value leaves the lookup's current rows as
            // they are.
            switch (tipo)
            {
                case TipoDeSolicitudDeCompra.Contrato:
                    // The controller has already removed contracts that some request references.
                    GridLookUpEditWriter.WriteFrom(gridLookUpEditDocumento, controlador.ObtenContratos());
                    break;

                case TipoDeSolicitudDeCompra.OrdenDeTrabajo:
                    GridLookUpEditWriter.WriteFrom(gridLookUpEditDocumento, controlador.ObtenOrdenesDeTrabajo());
                    break;

                case TipoDeSolicitudDeCompra.Aditivas:
                    GridLookUpEditWriter.WriteFrom(gridLookUpEditDocumento, controlador.ObtenAditivas());
                    break;
            }
        }

        private void SolicitudDeCompraDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void gridLookUpEditDocumento_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void buttonEditPartida_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The result lands in the request's Partida rather than in this editor.
            MostrarDialogoSeleccionPartidas();
        }

        private void MostrarDialogoSeleccionPartidas()
        {
            controlador.MostrarDialogoSeleccionPartidas();
        }

        private void buttonEditEdc_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var cuenta = controlador.MostrarDialogoEdc();

            // On cancel, or when no concept line item ends up on the request, the controller
            // returns null and the editor keeps its previous value.
            if (cuenta != null) buttonEditEdc.EditValue = cuenta;
        }

        #endregion Metodos
    }
}
