/*
 * Drives a modal dialog that manages user-defined fields on the views of a project. The
 * constructor resolves the project session and schema services from the Windsor container, and
 * ShowAduManagerDialog opens the dialog and hands this controller to it. The dialog then calls
 * back in order: LoadProjects fills the project list, LoadViews stores the chosen project in
 * projectSessionInfo, and LoadColumns builds a connection string from that project and creates the
 * field service. The add, update, delete, lookup and duplicate-check methods all use that field
 * service. The field being created or edited is kept in AduInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services.Adu.Interfaces;
using JalreRex.Dao;
using Castle.Windsor;
using JalreRex.Windows.Commons;
using JalreRex.Commons.Services.Adu;
using JalreRex.Windows.UserInterfaceControls.AduService;
using JalreRex.Windows.ProjectSession;
using JalreRex.Windows.ProjectSchema;
using JalreRex.Windows.ProjectSchema.Interfaces;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using Jalrerex.Container;

namespace JalreRex.Windows.UserInterfaceControls.AduService
{
    public class AduManagerController
    {
        #region private members

        /// <summary>
        /// Assigned only in ShowAduManagerDialog; the Load* methods push their lists into it, so
        /// they need that dialog to have been opened first.
        /// </summary>
        private IViewAduManager viewAduManager;
        private ProjectSessionService projectSessionService;
        private IProjectSchemaService projectSchemaService;
        /// <summary>
        /// Assigned only by GetColumns, so it is null until LoadColumns has run; ValidateAdu,
        /// AddAdu, DeleteAdu, UpdateAdu and LoadAduProperties all depend on that earlier call.
        /// </summary>
        private IAduService aduService;
        /// <summary>
        /// Project picked in LoadViews; LoadColumns reads its connection details and root id from
        /// here.
        /// </summary>
        private ProjectSessionInfo projectSessionInfo;
        /// <summary>
        /// Session ids of projects that are already open; LoadProjects leaves these out of the list
        /// it offers.
        /// </summary>
        private List<string> openProjects;
        /// <summary>
        /// One shared instance; SetDalParameters overwrites its ConnectionString before each field
        /// service is built.
        /// </summary>
        private DalServiceParameters dalParameters = new DalServiceParameters();

        #endregion


        #region public members

        /// <summary>
        /// Field being created or edited; SetViewProperties and SetProjectProperties write into it,
        /// so it must be set first, for example by ShowEditAduDialog.
        /// </summary>
        private IAduInfo currentAduInfo;
        public IAduInfo AduInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.currentAduInfo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.currentAduInfo = value;
            }

        }

        #endregion

        #region ctor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AduManagerController(List<string> openProjectsId)
        {
openProjects = new List<string>();


            InitializeServices();
            // Replaces the empty list created above; the caller's list is kept by reference, so
            // later changes to it affect what LoadProjects filters out.
            openProjects = openProjectsId;
        }
        #endregion

        #region public methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowAduManagerDialog()
        {
            // The dialog and the WaitCursor are both disposed once the modal ShowDialog returns.
            using (new WaitCursor())
            using (AduManagerDialog view = new AduManagerDialog())
            {
                // The view and controller reference each other: the dialog calls back through
                // Controller, and the controller pushes results into viewAduManager.
                viewAduManager = view;
                view.Controller = this;
                view.Initialize();
                view.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ValidateView(object nombreVista)
        {
            return ValidateCombo(nombreVista, "Debe seleccionar una vista");
        }

        #endregion

        #region private methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private CustomTypeInfo GetColumns(string viewName, int projectId)
        {
            // A new service per call, bound to whatever connection string is in dalParameters at
            // that moment.
            aduService = new JalreRex.Commons.Services.Adu.AduService(dalParameters);
            return aduService.GetAdusForViewDescriptor(projectId.ToString(), viewName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetDalParameters(IDataRepositoryInfo sessionInfo)
        {
            // The connection string is derived from the selected project's repository information.
            dalParameters.ConnectionString = SQLServerConnectionStringFactory.CreateForDataBase(sessionInfo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeServices()
        {
            IWindsorContainer container = IocContainer.Instance.GetContainer();
            // Components are resolved by name, so these names must match the container
            // registrations.
            projectSessionService = container.Resolve<ProjectSessionService>("projectInfoListService");
            projectSchemaService = container.Resolve<ProjectSchemaService>("projectSchemaService");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ValidateCombo(object value, string mensaje)
        {
            // Null and any value whose ToString is empty both count as no selection: null gives
            // the message, "Proj" gives an empty string. An empty result means the value is valid.
            string estado = string.Empty;
            if (value != null)
            {
                estado = value.ToString();
            }
            if (string.IsNullOrEmpty(estado))
            {
                return mensaje;
            }
            else
            {
                return string.Empty;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private CustomPropertyInfo[] FilterAdus(IEnumerable<CustomPropertyInfo> customPropertyInfo)
        {
            // Keeps only persistent fields, in their input order; an empty input gives an empty
            // array.
            List<CustomPropertyInfo> result = new List<CustomPropertyInfo>();
            foreach (var adu in customPropertyInfo)
            {
                if (adu.IsPersistent)
                {
                    result.Add(adu);
                }
            }

            return result.ToArray();
        }

        #endregion

        #region internal

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void LoadViews(object projectId)
        {
            // The argument must be a ProjectSessionInfo; it is kept so that later LoadColumns
            // calls use the same project.
            projectSessionInfo = projectId as ProjectSessionInfo;
            // Only views of the project's type that report CanSupportCustomFields are offered.
            var customViews =
                projectSchemaService.GetProjectType(projectSessionInfo.ProjectTypeId).GetViews().Select(view => view as ViewDescriptor).Where(view => view.CanSupportCustomFields).ToList();

            viewAduManager.LoadViewList(customViews);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void LoadColumns(string viewName)
        {
            // Connection settings must be set first, because GetColumns builds the service from
            // dalParameters.
            this.SetDalParameters(this.projectSessionInfo);
            // Fields are looked up by the project's root id, passed as text.
            CustomTypeInfo columns = this.GetColumns(viewName, this.projectSessionInfo.ProjectRootId);
            viewAduManager.LoadColumns(FilterAdus(columns.GetCustomProperties()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void LoadProjects()
        {
            try
            {
                // Sessions whose id appears in openProjects are skipped: with open ["A"] and
                // sessions A and B, only B is offered.
                var customViews = projectSessionService.GetProjectSessionList().Where(pInfo => !openProjects.Select(openProject => openProject).Contains(pInfo.ProjectSessionId)).ToList();
                viewAduManager.LoadProjectList(customViews);
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user instead of being rethrown, and the project list
                // is then not loaded.
                ExceptionHandledMessageDialog d = new ExceptionHandledMessageDialog("Error al intentar obtener informacion de proyecto",
               ex.Message, ex.ToString());
                d.ShowDialog();
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool ShowEditAduDialog()
        {
            EditAduController controlador = new EditAduController();
            // True only when the user confirms; the edited field then becomes AduInfo, and on
            // cancel AduInfo keeps its previous value.
            if (controlador.ShowEditDialog())
            {
                this.AduInfo = controlador.AduInfo;
                return true;
            }
            else
            {
                controlador = null;
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string ValidateProject(object project)
        {
            // Same rule as ValidateView: null or empty text returns the message, and an empty
            // string means valid.
            return ValidateCombo(project, "Debe seleccionar un proyecto");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetViewProperties(object viewDescriptor)
        {
            var view = viewDescriptor as IViewDescriptor;
            // Table, data view and descriptor names are copied from the chosen view into AduInfo.
            AduInfo.Entity = view.DataTableName;
            AduInfo.EntityView = view.DataViewName;
            AduInfo.ViewDescriptor = view.Name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetProjectProperties(object projectInfo)
        {
            ProjectSessionInfo project = projectInfo as ProjectSessionInfo;
            // Stored as the root id in text, the same form GetColumns passes to the service.
            AduInfo.ProjectId = project.ProjectRootId.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetViewName(object view)
        {
            // The argument must be a ViewDescriptor.
            return (view as ViewDescriptor).Name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string ValidateColumn(object p)
        {
            // Only null counts as no selection here, unlike ValidateCombo, which also rejects
            // empty text.
            if (p == null)
            {
                return "Debe seleccionar una columna para eliminar";
            }
            return string.Empty;
        }

        /// <summary>
        /// A field whose name its entity already has (a column, or another field of the view) is
        /// refused.
        /// </summary>
        internal string ValidateAdu(IAduInfo aduInfo)
        {
            // Checks against the service created by the most recent LoadColumns call.
            if (aduService.ContainsAdu(aduInfo))
            {
                return string.Format("Ya existe un campo o columna con el nombre {0}", aduInfo.DisplayName);
            }
            return string.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void AddAdu(IAduInfo aduInfo)
        {
            aduService.AddAduField(aduInfo);
            // Reloads the columns of the field's own view so the dialog lists the new field;
            // DeleteAdu and UpdateAdu do no reload themselves.
            LoadColumns(aduInfo.ViewDescriptor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void DeleteAdu(string fieldName)
        {
            aduService.DeleteAduField(fieldName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void UpdateAdu(IAduInfo aduInfo)
        {
            aduService.UpdateAdu(aduInfo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool LoadAduProperties(string fieldName)
        {
            // The stored field is fetched by name and opened in the edit dialog; when the user
            // confirms, the dialog's AduInfo replaces the current one.
            var adu = aduService.GetAdu(fieldName);
            EditAduController controlador = new EditAduController();
            if (controlador.ShowEditDialog(adu))
            {
                this.AduInfo = controlador.AduInfo;
                return true;
            }
            else
            {
                controlador = null;
                return false;
            }
        }
        #endregion
    }
}
