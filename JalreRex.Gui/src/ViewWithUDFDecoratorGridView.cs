using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.Utils;
using JalreRex.Gui.ViewControl;
using JalreRex.Presentation;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Gui.DataTransfer;

namespace JalreRex.Gui
{
    /// <summary>
    /// Utilizado para añadir métodos para mostrar campos definidos por el usuario
    /// en las vistas grid y treelist de Devexpress
    /// </summary>
    [ToolboxItem(false)]
    public class ViewWithUDFDecoratorGridView : ViewWithUDFDecorator
    {
        /// <summary>
        /// Grid variant. All construction work is done by the base class, which stores the wrapped
        /// view.
        /// </summary>
        public ViewWithUDFDecoratorGridView(BasicView view)
            : base(view)
        {
        }

        public override void ReadOnly(bool enabled)
        {
        }

        #region Implementation Idecorator

        /// <summary>
        /// Column hook for grid columns. This override adds no work, so AssignControls finishes
        /// after the dock manager setup.
        /// </summary>
        protected override void SetPersonalizedColumnsProperties(IEnumerable<IUserDefinedField> userDefinedFields)
        {
        }

        #endregion Implementation Idecorator
    }
}
