/*
 * Holds the settings of the unit combo editor and fills its list when the popup is requested. With
 * the filter on, each popup raises an event whose handlers choose whether percentage units are
 * included and may cancel the popup, and the list is rebuilt. With the filter off, the list is
 * loaded once, without percentages. Unit names come from IUnidadMedidaRegistry, resolved through
 * IocContainer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

using Jalrerex.Container;

namespace JalreRex.Commons.Utils
{
    public class RepositoryItemComboBoxEditUnidades : RepositoryItemComboBox
    {
        #region Events

        public event EventHandler<EstablecerUnidadesDeMedidaEventArgs> EstablecerUnidadesDeMedidaEvent;

        #endregion

        #region Fields

        /// <summary>
        /// The key the editor is registered under, returned by both EditorTypeName overrides.
        /// </summary>
        public const string ComboBoxEditUnidadesName = "ComboBoxEditUnidades";

        private bool filtroDeUnidadesDeMedidaActivo;

        #endregion

        #region Constructors

        static RepositoryItemComboBoxEditUnidades()
        {
            RegisterCustomEdit();
        }

        public RepositoryItemComboBoxEditUnidades()
        {
            // Every popup request passes through this handler, which fills the item list.
            QueryPopUp += new System.ComponentModel.CancelEventHandler(RepositoryItemComboBoxEditUnidades_QueryPopUp);
        }

        #endregion

        #region Properties

        public override string EditorTypeName { get { return ComboBoxEditUnidadesName; } }

        #endregion

        #region Static Methods

        public static void RegisterCustomEdit()
        {
            Image img = null;

            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(ComboBoxEditUnidadesName, typeof(ComboBoxEditUnidades), typeof(RepositoryItemComboBoxEditUnidades), typeof(DevExpress.XtraEditors.ViewInfo.ComboBoxViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, img));
        }

        #endregion

        #region Public Methods

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemComboBoxEditUnidades src = item as RepositoryItemComboBoxEditUnidades;
                // Returning here still runs the finally block, so EndUpdate always pairs with
                // BeginUpdate.
                if (src == null) return;
                FiltroDeUnidadesDeMedidaActivo = src.FiltroDeUnidadesDeMedidaActivo;
                // Copies the delegate list, so the source's subscribers also receive this item's
                // events.
                EstablecerUnidadesDeMedidaEvent = src.EstablecerUnidadesDeMedidaEvent;
            }
            finally { EndUpdate(); }
        }

        #endregion

        #region Properties

        public bool FiltroDeUnidadesDeMedidaActivo
        {
            get { return filtroDeUnidadesDeMedidaActivo; }
            set { filtroDeUnidadesDeMedidaActivo = value; }
        }

        #endregion

        #region Private Methods

        private void EstablecerUnidadesDeMedida(bool incluirPorcentajes, ComboBoxEditUnidades editor)
        {
            // In design mode the list is left untouched and the registry is never resolved.
            if (!this.IsDesignMode)
            {
                // Clearing first keeps repeated popups from duplicating entries.
                editor.Properties.Items.Clear();
                editor.Properties.Items.AddRange(ObtenerUnidadesDeMedida(incluirPorcentajes));
            }
        }

        private string[] ObtenerUnidadesDeMedida(bool incluirPorcentajes)
        {
            return IocContainer.Instance.GetContainer().Resolve<IUnidadMedidaRegistry>().ObtenerNombresUnidadesDeMedida(incluirPorcentajes);
        }

        private void RepositoryItemComboBoxEditUnidades_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (FiltroDeUnidadesDeMedidaActivo)
            {
                EstablecerUnidadesDeMedidaEventArgs args = new EstablecerUnidadesDeMedidaEventArgs();
                // Cancel is copied in and back out so a handler can cancel the popup; the list is
                // rebuilt even when it does.
                args.Cancel = e.Cancel;
                OnEstablecerUnidadesDeMedidaEvent(args);
                e.Cancel = args.Cancel;
                // The cast throws InvalidCastException if the sender is not a
                // ComboBoxEditUnidades.
                EstablecerUnidadesDeMedida(args.IncluirUnidadesPorcentaje, (ComboBoxEditUnidades)sender);
            }
            else
            {
                // Loads only while the list is empty: the first popup fills it and later popups
                // reuse it.
                if (Items.Count == 0)
                    EstablecerUnidadesDeMedida(false, (ComboBoxEditUnidades)sender);
            }
        }

        #endregion

        #region Raise Events

        /// <summary>
        /// With no subscribers, IncluirUnidadesPorcentaje keeps its default false, so percentage
        /// units are excluded.
        /// </summary>
        protected virtual void OnEstablecerUnidadesDeMedidaEvent(EstablecerUnidadesDeMedidaEventArgs args)
        {
            if (EstablecerUnidadesDeMedidaEvent != null)
                EstablecerUnidadesDeMedidaEvent(this, args);
        }

        #endregion
    }
}
