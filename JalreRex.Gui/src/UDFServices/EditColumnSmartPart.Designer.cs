using System.Windows.Forms;
using JalreRex.Data.Services.UserDefinedFields;

namespace JalreRex.Gui.UDFServices
{
    partial class EditColumnSmartPart
    {
        /// <summary>
        /// The field being edited; a new field until LoadUserDefinedField gives one.
        /// </summary>
        private UdfData udfData = new UdfData();

        private BindingSource udfDataBindingSource = new BindingSource();
    }
}
