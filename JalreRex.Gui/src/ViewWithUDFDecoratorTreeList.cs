/*
 * Tree-list variant of the user-defined-field decorator. It passes the wrapped view to the base
 * constructor and overrides the decorator members with the same fixed results the base returns.
 * ReadOnly, SetPersonalizedColumnsProperties and PostChanges have no effect.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using JalreRex.Gui.ViewControl;
using JalreRex.Presentation;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Gui.DataTransfer;
using DevExpress.XtraTreeList;

namespace JalreRex.Gui
{
    /// <summary>
    /// Utilizado para añadir métodos para mostrar campos definidos por el usuario
    /// en las vistas grid y treelist de Devexpress
    /// </summary>
    [ToolboxItem(false)]
    public class ViewWithUDFDecoratorTreeList : ViewWithUDFDecorator
    {  
        public ViewWithUDFDecoratorTreeList(BasicView view)
            : base(view)
        {
        }

        #region Decorator properties
        /// <summary>
        /// Returns the same value as ViewWithUDFDecorator.
        /// </summary>
        public override bool CanShowFormatRow
        {
            get { return true; }
        }
        public override string FieldNameConceptoCompare
        {
            get { return null; }
        }

        public override object ValueConceptoCompare
        {
            get { return null; }
        }
        public override string FieldNameNivelCompare
        {
            get { return null; }
        }

        #endregion
        #region Decorator Functions
        public override void ReadOnly(bool enabled)
        {
        }
        #endregion

        #region Implementation Idecorator

        /// <summary>
        /// Empty, so when AssignControls reaches its last step for this view, no column is changed.
        /// </summary>
        protected override void SetPersonalizedColumnsProperties
            (System.Collections.Generic.IEnumerable<IUserDefinedField> userDefinedFields)
        {
            
        }

        #endregion Implementation Idecorator

        #region Overrides
        
        /// <summary>
        /// The call is accepted and nothing happens.
        /// </summary>
        public override void PostChanges()
        {
        } 
        #endregion Overrides
    }
}
