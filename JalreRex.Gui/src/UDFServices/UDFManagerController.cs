/*
 * Runs the user-defined field manager for one data repository and view. It copies the repository
 * info, builds the field service, data context and expressions service, and shows the manager
 * dialog. In ShowUDFManagerDialog, each OK in the manager opens the edit form, and each accepted
 * edit adds or updates the field, reloads the list and opens the edit form again until it is
 * cancelled. After that the active view is refreshed, reformatted, reloaded and redrawn. The field
 * service uses the database stores when the preferences say the configuration is in a database,
 * and FakeUserDefinedFieldsService otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Castle.Windsor;
using JalreRex.Commons;
using JalreRex.Commons.Utils;
using JalreRex.Data;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Data.Services.UserDefinedFields.DbAccess;
using JalreRex.Dao;
using JalreRex.Domain;
using JalreRex.Gui.Expressions;
using JalreRex.Gui.ViewPresentation;
using JalreRex.Presentation;
using Jalrerex.Container;
using DalServiceParameters = JalreRex.Dao.DalServiceParameters;
using IDataSessionProvider = JalreRex.Dao.IDataSessionProvider;

namespace JalreRex.Gui.UDFServices
{
    public class UDFManagerController : IDisposable
    {
        #region Members

        /// <summary>
        /// A copy of the caller's info, made by GetNewDataRepositoryInfo.
        /// </summary>
        private DataRepositoryInfo dataRepositoryInfo;
        private UDFManagerDialog viewUDFManager;
        private DalServiceParameters dalParameters;
        private List<IUserDefinedField> filteredUDFs;
        private ProjectDataContext projectDataContext;
        private ExpressionsService service;
        /// <summary>
        /// Set by LoadColumns and written back to the view by SetViewProperties.
        /// </summary>
        private ViewDescriptorInfoStruct activeViewDescriptorInfo;
        private IViewFormat activeView;
        private bool isCalculated;
        private IUserDefinedField userDefinedField;
        #endregion

        #region Constructor

        /// <summary>
        /// The info copy is made first, because the DAL parameters, the data context and the
        /// expressions service are all built from it. With no view, activeView stays null.
        /// </summary>
        public UDFManagerController(DataRepositoryInfo info, IView view, bool calculated)
        {
            dataRepositoryInfo = GetNewDataRepositoryInfo(info);

            if (view != null)
                activeView = view.ViewFormat;

            isCalculated = calculated;
            dalParameters = GetDalParameters(dataRepositoryInfo);
            projectDataContext = GetProjectDataContext(dataRepositoryInfo, ContainerControl.Instance);

            service = new ExpressionsService(projectDataContext, dataRepositoryInfo, activeView);
        }

        /// <summary>
        /// Copies only the listed properties into a new object and sets ProcessType to Desktop.
        /// Properties not listed keep their defaults.
        /// </summary>
        DataRepositoryInfo GetNewDataRepositoryInfo(DataRepositoryInfo dri)
        {
            DataRepositoryInfo newDri = new DataRepositoryInfo();
            newDri.ActivePrivileges = dri.ActivePrivileges;
            newDri.CompanyId = dri.CompanyId;
            newDri.CompanyName = dri.CompanyName;
            newDri.HostId = dri.HostId;
            newDri.Id = dri.Id;
            newDri.Name = dri.Name;
            newDri.ProcessType = AppType.Desktop;
            newDri.ProjectId = dri.ProjectId;
            newDri.ProjectName = dri.ProjectName;
            newDri.Region = dri.Region;
            newDri.Username = dri.Username;
            newDri.UserPermissions = dri.UserPermissions;

            return newDri;
        }

        #endregion

        #region Public Propieties

        public IUserDefinedField UserDefinedField
        {
            get { return userDefinedField; }
            set { userDefinedField = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method and the two below pass straight to the field service held in the DAL
        /// parameters.
        /// </summary>
        public void DeleteUserDefinedField(IUserDefinedField userDefinedField)
        {
            dalParameters.Configuration.RemoveUserDefinedField(userDefinedField);
        }

        public void ContainsUserDefinedField(IUserDefinedField userDefinedField)
        {
            dalParameters.Configuration.ContainsUserDefinedField(userDefinedField);
        }

        public void AddUserDefinedField(IUserDefinedField userDefinedField)
        {
            dalParameters.Configuration.AddUserDefinedField(userDefinedField);
        }

        /// <summary>
        /// Marks the field as standard before updating it. Exceptions reach the caller unchanged,
        /// with or without an inner exception.
        /// </summary>
        public void UpdateUserDefinedField(IUserDefinedField userDefinedField)
        {
            try
            {
                userDefinedField.IsStandard = true; // Ambos campos, estandard o calculados, luego deben ir en esta seccion
                dalParameters.Configuration.UpdateUserDefinedField(userDefinedField);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    throw;
                else
                    throw;
            }

        }

        /// <summary>
        /// Matches UdfData.Name with string.Equals, which is ordinal and case-sensitive.
        /// </summary>
        public IUserDefinedField GetUserDefinedField(string fieldName)
        {
           return dalParameters.Configuration.GetUserDefinedField(label => label.UdfData.Name.Equals(fieldName));
        }

        public void ShowUDFManagerDialog()
        {
            viewUDFManager = new UDFManagerDialog(isCalculated, dataRepositoryInfo.ProjectName, activeView.Name);
            viewUDFManager.Controller = this;
           
            // Only fields whose calculated state equals the dialog's Calculated flag are listed.
            filteredUDFs =
                dalParameters.Configuration.GetUserDefinedFields(label => viewUDFManager.Calculated.Equals(label.FieldType == FieldType.Calculated)).ToList();
            viewUDFManager.LoadColumns(filteredUDFs);


            bool showEditUDFDialoglocal;

            // PropertiesChanged is cleared before the manager is shown.
            while (viewUDFManager.PropertiesChanged)
                viewUDFManager.PropertiesChanged = false;
            // The outer loop ends when the manager closes without OK or the first edit form is
            // cancelled.
            while (viewUDFManager.ShowDialog() == DialogResult.OK && ShowEditUDFDialog())
            {
                viewUDFManager.PropertiesChanged = false;
                showEditUDFDialoglocal = true;

                while (showEditUDFDialoglocal)
                {
                    // A null selection in the manager means the edit was for a new field, which is
                    // added to the store and to the local list. Otherwise the edited field is
                    // updated and the list is redrawn.
                    if (viewUDFManager.UserDefinedField == null)
                    {
                        AddUserDefinedField(UserDefinedField);
                        filteredUDFs.Add(UserDefinedField);
                        viewUDFManager.LoadColumns(filteredUDFs);
                    }
                    else
                    {
                        UpdateUserDefinedField(UserDefinedField);
                        viewUDFManager.LoadColumns(filteredUDFs);
                    }
                    while (viewUDFManager.PropertiesChanged)
                        viewUDFManager.PropertiesChanged = false;
                    // The stored field is fetched again by name, then the edit form opens again.
                    // Cancelling it ends the inner loop and the manager reappears.
                    if (LoadUDFProperties(UserDefinedField.UdfData.Name))
                        showEditUDFDialoglocal = ShowEditUDFDialog();
                }
            }
            filteredUDFs = null;

            // The view is refreshed and given new data and format, then initialized again for the
            // project and view name and redrawn.
            activeView.Refresh();
            SetViewProperties();
            activeView.InitFormat(dataRepositoryInfo.ProjectName, activeView.Name, activeView.UpdateType);
            activeView.Draw(activeView.ViewDrawInfo);
        }

        /// <summary>
        /// For fields of the given kind, an empty SerializeAs becomes the name ToInt32 and an empty
        /// SortOrder becomes the name Unsorted. Null values are not matched, and this method calls
        /// no update.
        /// </summary>
        public void SetDefaultProperties(bool calculated)
        {
            List<IUserDefinedField> list =
                dalParameters.Configuration.GetUserDefinedFields(label => calculated.Equals(label.FieldType == FieldType.Calculated)).
                    ToList();

            if (list != null)
                list.Where(l => l.SerializeAs == "").
                    ToList().ForEach(
                        l => l.SerializeAs = UserDefinedFieldSerializeFormat.ToInt32.ToString());

            if (list != null)
                list.Where(l => l.SortOrder == "").
                    ToList().ForEach(
                        l => l.SortOrder = UserDefinedFieldSortOrder.Unsorted.ToString());
        }

        /// <summary>
        /// Captures the view's ViewInfo before the service loads the columns, so SetViewProperties
        /// can restore it.
        /// </summary>
        internal void LoadColumns(string viewName)
        {
            activeViewDescriptorInfo = activeView.ViewInfo;
            service.LoadColumns(viewName);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each call makes a new EditUDFController, with the active view's name as the key that
        /// decides whether summarizing is allowed. The result is copied into UserDefinedField in
        /// every case, and after a cancel it is null.
        /// </summary>
        internal bool ShowEditUDFDialog()
        {
            bool showDialogResult;
            //Comparamos el campo seleccionado de la forma, si es nulo querrá decir que el botón que capturo el evento
            //click del mouse fue el de agregar campo, si no será ese instante se mostrará la ventana de edición de campos Udf.
            if (viewUDFManager.UserDefinedField == null)
            {
                EditUDFController editController = new EditUDFController(service, filteredUDFs, activeView.Name);
                showDialogResult = editController.ShowEditDialog(isCalculated);
                UserDefinedField = editController.UserDefinedField;
            }
            else
            {
                EditUDFController editController = new EditUDFController(service, filteredUDFs, activeView.Name);
                showDialogResult = editController.ShowEditDialog(viewUDFManager.UserDefinedField, isCalculated);
                UserDefinedField = editController.UserDefinedField;
            }

            if (!showDialogResult)
                return false;

            return true;
        }

        /// <summary>
        /// ApplyFormat runs both before and after the new data source is set. The format and view
        /// info captured by LoadColumns are written back last.
        /// </summary>
        internal void SetViewProperties()
        {
            activeView.Refresh();
            activeView.SetFormat();
            activeView.ApplyFormat();
            activeView.SetDataSource(service.LoadResult());
            activeView.ApplyFormat();
            activeView.ViewFormat = activeViewDescriptorInfo.FormatInfo;
            activeView.ViewInfo = activeViewDescriptorInfo;
        }

        /// <summary>
        /// Replaces UserDefinedField with the stored field found by name, and returns true in every
        /// case.
        /// </summary>
        internal bool LoadUDFProperties(string fieldname)
        {
            UserDefinedField = GetUserDefinedField(fieldname);            
            return true;
        }

        /// <summary>
        /// The parameters are built only once, and later calls return the same object.
        /// </summary>
        private DalServiceParameters GetDalParameters(IDataRepositoryInfoM2 info)
        {
            if (dalParameters == null)
            {
                dalParameters = new DalServiceParameters
                                    {
                                        Configuration = GetUserDefinedFieldsService(),
                                        Info = info
                                    };
                // Set after the object initializer, because GetSessionProvider reads
                // dalParameters.Info.
                dalParameters.DataSessionProvider = GetSessionProvider();
            }
            return dalParameters;
        }

        private IUserDefinedFieldsService GetUserDefinedFieldsService()
        {
            IUserDefinedFieldsService service;

            if (ApplicationPreferences.RepositoryInfoM2.IsConfigurationDatabase)
            {
                IUserDefinedFieldsStore fs =
                new UserDefinedFieldsStore(GetProjectDataContext(dataRepositoryInfo, ContainerControl.Instance).SessionProvider);
                IUserDefinedFieldTypesStore ft =
                    new UserDefinedFieldTypesStore(GetProjectDataContext(dataRepositoryInfo, ContainerControl.Instance).SessionProvider);
                // The calculated field store is given the field store and the type store.
                ICalculatedFieldStore cf =
                    new CalculatedFieldStore(GetProjectDataContext(dataRepositoryInfo, ContainerControl.Instance).SessionProvider, fs,
                                             ft);

                service = new NhUserDefinedFieldsService(cf, fs);
            }
            else
            {
                service = new FakeUserDefinedFieldsService();
            }
            // Both kinds of service get the repository's ProjectId.
            service.ProjectId = dataRepositoryInfo.ProjectId;
            return service;
        }

        private IDataSessionProvider GetSessionProvider()
        {
            return GlobalSessionProvider.Instance.GetSessionProvider(dalParameters.Info);
        }

        /// <summary>
        /// Each call builds a new context from a new DataRepositoryInfoM2 that wraps the info.
        /// </summary>
        private static ProjectDataContext GetProjectDataContext(IDataRepositoryInfoM2 info, IWindsorContainer container)
        {
                return new ProjectDataContext(new DataRepositoryInfoM2(info), container, null);
        }

        /// <summary>
        /// Looks in this assembly for the type named after the active view's model type plus
        /// Extensions and reads its static AdditionalProperties list. For each listed type that has
        /// an entry in providers, that provider is removed from TypeDescriptor; types without an
        /// entry are skipped.
        /// </summary>
        public void RemoveAduTypeDescriptionProviders(Dictionary<Type, UdfTypeDescriptionProvider> providers)
        {
            var type = typeof(UDFManagerController).Assembly.GetTypes().Where(t => t.Name.Equals(activeView.ModelType.Name + "Extensions")).FirstOrDefault();
            PropertyInfo property = type.GetProperties().Where(p => p.Name.Equals("AdditionalProperties")).FirstOrDefault();

            IList<Type> types = property.GetValue(null, null) as IList<Type>;

            foreach (Type t in types)
            {
                if (providers.ContainsKey(t))
                {
                    UdfTypeDescriptionProvider provider = providers[t];
                    TypeDescriptor.RemoveProvider(provider, t);
                }
            }
        }

        private List<IUserDefinedField> GetUdfList(string projectId)
        {
            dataRepositoryInfo = new DataRepositoryInfo { ProjectId = projectId };
            projectDataContext = GetProjectDataContext(dataRepositoryInfo, ContainerControl.Instance);

            return null;
        }

        List<IUserDefinedField> FindUdfsForEntity(string entityTable, IEnumerable<IUserDefinedField> udfList)
        {
            return (from udf in udfList let parts = udf.ViewName.Split('.') where parts[0].Equals(entityTable) select udf).ToList();
        }

        #endregion

        #region Dispose Method

        /// <summary>
        /// Disposes the expressions service and drops the references to the data context and DAL
        /// parameters.
        /// </summary>
        public void Dispose()
        {
            if (projectDataContext != null)
            {
                projectDataContext = null;
            }
            if (dalParameters != null)
            {
                dalParameters = null;
            }
            if (service != null)
            {
                service.Dispose();
                service = null;
            }

        }
        #endregion
    }
}
