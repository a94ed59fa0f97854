using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using JalreRex.Commons;

namespace JalreRex.Gui {
    /// <summary>
    /// Hidden from the designer toolbox so it is only attached in code.
    /// </summary>
    [ToolboxItem(false)]
    public class JalreRexErrorProvider : DXErrorProvider {

        /// <summary>
        /// Shows the message beside the control, or clears its error when the message is empty.
        /// </summary>
        public void ValidateProperty(Control control,string errorMessage){
            SetError(control, errorMessage);
        }

    }
}
