/*
 * Manages the calculated columns of one view descriptor through a modal dialog. Opening the dialog
 * makes the dialog both its caller and its view, and loads only the non-persistent custom
 * properties that the ADU service returns for the project and view descriptor. Add, update and
 * delete requests go to the ADU service, and each one then reloads the dialog's column list from
 * the service. Creating and editing an expression is handed to EditExpressionColumnController,
 * each time with a new ParserAdapter around the shared parser. The view field is set only when the
 * dialog opens, so the add, update and delete paths rely on ShowExpressionColumnDialog having run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using USP.Express.Pro;
using JalreRex.Windows.Views;
using JalreRex.Commons.Services.Adu.Interfaces;
using JalreRex.Commons.Data;
using JalreRex.Windows.Commons;
using JalreRex.Commons.Services.Expressions;
using JalreRex.Commons.Services.Reporting;

namespace JalreRex.Windows.UserInterfaceControls.Expressions
{
    public class ExpressionColumnController
    {
        private ViewDescriptorInfoStruct viewInfo;
        private IViewExpressionColumn view;
        private IAduService aduService;
        private string projectId;
        /// <summary>
        /// Copied from viewInfo at construction and used as the key when fetching this view's
        /// fields.
        /// </summary>
        private string viewDescriptor;
        private Parser parser;
        private IAduInfo aduInfo;

        public ExpressionColumnController(
            string projectId, 
            IAduService aduService,
            ViewDescriptorInfoStruct viewInfo,
            Parser parser)
        {
            this.projectId = projectId;
            this.viewInfo = viewInfo;
            this.parser = parser;
            this.aduService = aduService;
            this.viewDescriptor = viewInfo.ViewDescriptorName;
        }
        public IAduInfo AduInfo
        {
            get
            {
                return this.aduInfo;
            }
            set
            {
                this.aduInfo = value;
            }
        }

        public bool ShowExpressionColumnDialog()
        {
            bool result = false;
            // The wait cursor wraps the whole modal ShowDialog call, not just the dialog's setup.
            using (new WaitCursor())
            {
                using (ExpressionColumnDialog dialog = new ExpressionColumnDialog())
                {
                    SetDialogProperties(dialog);
                    dialog.ShowDialog();
                    // Returns the dialog's own change flag rather than its DialogResult.
                    result = dialog.PropertiesChanged;
                }
            }
            
            // Runs after the dialog is disposed, so queued window messages are handled before the
            // caller continues.
            System.Windows.Forms.Application.DoEvents();
            return result;
        }

        public void AddExpressionColumn(IAduInfo aduinfo)
        {
            //save expression field
            aduinfo.ViewDescriptor = this.viewInfo.ViewDescriptorName;
            // Overwrites any location values the caller set, so the new field always belongs to
            // this controller's view descriptor and project.
            aduinfo.Entity = this.viewInfo.ViewDescriptorEntity;
            aduinfo.EntityView = this.viewInfo.ViewDescriptorEntityView;
            aduinfo.ProjectId = projectId;
            aduService.AddAduField(aduinfo);
            view.LoadColumns(GetCalculatedFields());
        }
        private CustomPropertyInfo[] GetCalculatedFields()
        {
            // Fetches every ADU for the project and view descriptor, then keeps only the
            // calculated ones.
            CustomPropertyInfo[] properties = this.aduService.GetAdusForViewDescriptor(projectId, this.viewDescriptor).GetCustomProperties();
            return FilterCalculated(properties);
        }
        private void SetDialogProperties(ExpressionColumnDialog dialog)
        {
            dialog.Controller = this;
            // Stored so later add, update and delete calls can refresh this same dialog.
            view = dialog;
            dialog.LoadColumns(GetCalculatedFields());
            dialog.Adapter = new ParserAdapter(parser);
        }
        private CustomPropertyInfo[] FilterCalculated(CustomPropertyInfo[] customPropertyInfo)
        {
            List<CustomPropertyInfo> result = new List<CustomPropertyInfo>();
            foreach (CustomPropertyInfo property in customPropertyInfo)
            {
                // Only non-persistent properties count as calculated columns, and an empty input
                // gives an empty array.
                if(!property.IsPersistent)
                {
                    result.Add(property);
                }
            }
            return result.ToArray();
        }

        internal void DeleteColumn(string fieldName)
        {
            this.aduService.DeleteAduField(fieldName);
            view.LoadColumns(GetCalculatedFields());
        }

        /// <summary>
        /// Loads aduinfo from database.
        /// </summary>
        /// <param name="fieldName">name of the adu field</param>
        internal Boolean LoadAduProperties(string fieldName)
        {
            IAduInfo aduinfo = this.aduService.GetAdu(fieldName); 

            // The edited result is kept in AduInfo only when the user confirms, and nothing is
            // saved here; UpdateAdu does the saving.
            EditExpressionColumnController controller = 
                new  EditExpressionColumnController(new ParserAdapter(parser), aduinfo.FieldName);
            Boolean result = controller.ShowEditExpressionDialog(aduinfo);
            if(result)
            {
                this.AduInfo = controller.AduInfo;
            }
            controller = null;
            return result;
 
        }

        /// <summary>
        /// Calls the adu service to update the database.
        /// </summary>
        internal void UpdateAdu(IAduInfo aduInfo)
        {
            // After saving, the column list is reloaded so the dialog shows the updated field.
            this.aduService.UpdateAdu(aduInfo);
            view.LoadColumns(GetCalculatedFields());
        }

        internal bool ShowEditExpressionColumnDialog(ParserAdapter Adapter)
        {
            EditExpressionColumnController controller = 
                new  EditExpressionColumnController(Adapter,string.Empty);
            bool result = controller.ShowEditExpressionDialog();
            if(result)
            {
                System.Windows.Forms.Application.DoEvents();
                this.AddExpressionColumn(controller.AduInfo);
            }
            controller = null;
            return result;
        }
    }
}
