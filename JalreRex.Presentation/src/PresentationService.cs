/*
 * Manages the saved display layouts (presentations) of one control: it looks them up in the
 * NHibernate store or in presentation files, applies them to the control and writes changes back.
 * A derived class supplies the control-specific steps: building a presentation from the control,
 * applying one to it, copying control state into it and reattaching related objects to a session.
 * This base class handles lookup, dialogs and persistence. Presentations are keyed by descriptor
 * name plus presentation key, and each database operation opens a short session of its own. The
 * control's layout at construction is kept as a fallback default, and CurrentPresentation
 * remembers the last presentation applied. A shared JSON contract resolver singleton is defined
 * alongside.
 */
namespace JalreRex.Presentation
{
	#region using directives

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using Newtonsoft.Json;

    using DevExpress.Utils;
	using DevExpress.XtraEditors.Repository;

	using JalreRex.Commons;
	using JalreRex.Commons.Localization;
	using JalreRex.Dao;
	using JalreRex.Presentation.Reporting;

	using NHibernate;
	using NHibernate.Criterion;

	using Jalrerex.Commons.Services.Utility;

    using PaperSize = System.Drawing.Printing.PaperSize;
    using Jalrerex.Container;

    #endregion

    /// <summary>
    /// Descripción breve de PresentationService.
    /// </summary>
    public abstract class PresentationService : IPresentationService
    {
        #region Members

        /// <summary>
        /// Resolved once in each constructor from the project session id. Instance methods that
        /// touch the database each open and close their own session from it, so the entities they
        /// return are detached.
        /// </summary>
        private IDataSessionProvider sessionProvider;

        /// <summary>
        /// Folder the open and save file dialogs start in, and the source folder
        /// GenerarPresentacionesDefault exports from.
        /// </summary>
        private string presentationPath;
        private string descriptorName;
        private EventHandler<PresentationEventArgs> presentationApplied;
        private EventHandler<PresentationEventArgs> beforeSavePresentation;
        private Control control;
        private string projectSessionId;
        /// <summary>
        /// Snapshot of the control's layout under the key "Predeterminado", built only by the
        /// control constructor and null with the session-only one. ApplyDefaultPresentation,
        /// DeletePresentationList and the fallbacks in GetCurrentPresentation and
        /// ManagePresentations read it, so they need the control constructor.
        /// </summary>
        private ControlPresentation defaultPresentationFromControl;

        /// <summary>
        /// Covers only Near, Center and Far; Default has no entry and is resolved from the editor
        /// and data type in GetTextAlignmentFromHorzAlignment.
        /// </summary>
        private static readonly Dictionary<HorzAlignment, TextAlignment> AlignmentsDictionary = new Dictionary<HorzAlignment, TextAlignment>()
        {
            {HorzAlignment.Near, TextAlignment.Left},
            {HorzAlignment.Center, TextAlignment.Center},
            {HorzAlignment.Far, TextAlignment.Right}
        };

        #endregion Members

        #region Constructors

        /// <summary>
        /// Se usa en el <see cref="AbstractController"/> que no es un DataSession.
        /// </summary>
        /// <param name="control"></param>
        protected internal PresentationService(Control control, string aSessionId, string descriptorName, string presentationPath)
        {
            DescriptorName = descriptorName;
            Control = control;
            ProjectSessionId = aSessionId;
            sessionProvider = DataSessionContainer.Instance.GetDataSessionProvider(ProjectSessionId);
            this.presentationPath = presentationPath;
            // Runs last because it calls the abstract CreateControlPresentation, whose override
            // reads Control and DescriptorName. The override runs before the derived constructor's
            // body, so fields assigned there still hold their defaults at this point.
            SetDefaultPresentationFromControl();
        }

        /// <summary>
        /// Leaves Control, DescriptorName and the default control presentation unset. The import
        /// code creates a DefaultPresentationService this way and uses it for
        /// PersistirPresentaciones.
        /// </summary>
        protected internal PresentationService(string sessionId, string presentationPath)
        {
            ProjectSessionId = sessionId;
            sessionProvider = DataSessionContainer.Instance.GetDataSessionProvider(ProjectSessionId);
            this.presentationPath = presentationPath;
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets or sets the name of the descriptor.
        /// </summary>
        /// <value>The name of the descriptor.</value>
        public string DescriptorName
        {
            get { return descriptorName; }
            set { descriptorName = value; }
        }
        #endregion Properties

        #region Events

        /// <summary>
        /// Raised by OnPresentationApplied. In this class that happens only when ApplyPresentation
        /// receives a null presentation, so the args carry null.
        /// </summary>
        public event EventHandler<PresentationEventArgs> PresentationApplied
        {
            add { presentationApplied += value; }
            remove { presentationApplied -= value; }
        }

        /// <summary>
        /// Raised by UpdatePresentationFromControl with the stored presentation, just before
        /// control properties are copied into it and it is saved.
        /// </summary>
        public event EventHandler<PresentationEventArgs> BeforeSavePresentation
        {
            add { beforeSavePresentation += value; }
            remove { beforeSavePresentation -= value; }
        }

        #endregion Events

        #region Métodos Generales

        /// <summary>
        /// Inserts clones of the source project's presentations into this project's presentation
        /// file and saves that file once at the end.
        /// </summary>
        public void ImportPresentationsFromProject(string sourceSessionId)
        {
            IDataSessionProvider originSessionProvider = DataSessionContainer.Instance.GetDataSessionProvider(sourceSessionId);
            IDataSessionProvider destinationSessionProvider = DataSessionContainer.Instance.GetDataSessionProvider(ProjectSessionId);

            int presentationCount = 0;
            using (ISession session = sessionProvider.OpenSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    string fileNameOrigin;
                    FileUtils.GetFileNameSafe(fileNameOrigin = FileUtils.GetExecutingAssemblyPath() + @"\Assets\Presentations\Subproyectos",
                        sourceSessionId, ".xml", false, true);
                    string fileNameDestino;
                    FileUtils.GetFileNameSafe(fileNameDestino = FileUtils.GetExecutingAssemblyPath() + @"\Assets\Presentations\Subproyectos",
                        ProjectSessionId, ".xml", false, true);
                    FileUtils.GetFileNameSafe(FileUtils.GetExecutingAssemblyPath() + @"\Assets\Presentations\Subproyectos",
                        "Copia de " + ProjectSessionId, ".xml", false, true);
                    PersistentPresentationManager origenPresentationManager = new PersistentPresentationManager(fileNameOrigin);
                    PersistentPresentationManager destinationPresentationManager = new PersistentPresentationManager(fileNameDestino);
                    foreach (ControlPresentation viewPresentation in origenPresentationManager.Presentations)
                    {
                        FixEncabezadosEnPresentaciones(destinationPresentationManager.Presentations);
                        PresentationService presentationService = new DefaultPresentationService(ProjectSessionId);
                        // presentationCount advances on each insert, so the clones land at
                        // positions 0, 1, 2 in source order, ahead of the destination's existing
                        // entries. For example, sources A and B with destination X give A, B, X.
                        destinationPresentationManager.Presentations.Insert(presentationCount++, (ControlPresentation)viewPresentation.Clone());
                    }

                    destinationPresentationManager.Save();

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Cancelling the dialog does nothing. A missing file shows an error; otherwise the file's
        /// presentations are stored in the database and a confirmation is shown.
        /// </summary>
        public void ImportPresentationsFromFile()
        {
            string fileName;
            if (Dialogs.Dialogs.OpenFileDialogBox("Seleccione la presentacion a importar", PresentationsConstants.FileFilters.Default,
                                          presentationPath, out fileName))
            {
                new JalreRex.Gui.WaitCursor();

                if (!ImportPresentationsFromFile(fileName))
                {
                    Dialogs.Dialogs.ShowErrorMessage("El archivo solicitado no existe.", "JalreRex .NET Common Library", MessageBoxButtons.OK);
                    return;
                }

                Dialogs.Dialogs.ShowInformationMessage("Nuevas presentaciones guardadas en el servidor.", "JalreRex .NET Common Library", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Importa las presentaciones desde el archivo pasado por parámetro y las graba en la base de datos.
        /// </summary>
        /// <param name="fileName">Archivo.</param>
        private bool ImportPresentationsFromFile(string fileName)
        {
            // Null means the file does not exist, which the public overload reports as an error.
            IList<ControlPresentation> presentaciones = LoadPresentatiosFromFile(fileName);

            if (presentaciones == null) return false;

            FixEncabezadosEnPresentaciones(presentaciones);

            // The save goes through a fresh DefaultPresentationService for the same project
            // session, so that class's ReAttachAnotherObjectsToSession override is the one run.
            PresentationService presentationService = new DefaultPresentationService(ProjectSessionId);

            presentationService.PersistirPresentaciones(presentaciones);

            return true;
        }

        /// <summary>
        /// Important recordar que el encabezado no se puede serializar, con GUID tira error de serializacion, con GUI tiran error de size columns.
        /// Por eso es que hay que trabajar con estos metodos, ya que los encababdos .Equals(encabezado) tira false, entonces hay que mapiarlos.
        /// </summary>
        /// <param name="presentaciones">Lista de presentaciones</param>
        private void FixEncabezadosEnPresentaciones(IList<ControlPresentation> presentaciones)
        {
            foreach (ControlPresentation presentacion in presentaciones)
            {
                IList<ColumnPresentation> columnsPresentation = presentacion.GetColumnsPresentation(true);

                foreach (ColumnPresentation columnPresentacion in columnsPresentation)
                {
                    // Each column's header is replaced by the instance the factory returns for its
                    // identifier, so loaded columns point at the registered headers.
                    columnPresentacion.Header = GridHeaderFactoryManager.GetSenderHeader(columnPresentacion.Header.Identifier);
                }
            }
        }

        private static IList<ControlPresentation> LoadPresentatiosFromFile(string fileName)
        {
            // A missing file yields null rather than an empty list, which lets the caller tell the
            // two cases apart.
            if (File.Exists(fileName))
            {
                PersistentPresentationManager presentatiosManager = new PersistentPresentationManager(fileName);
                return presentatiosManager.Presentations;
            }
            else
                return null;
        }

        /// <summary>
        /// Guarda las Presentaciones en un archivo.
        /// </summary>
        public void SavePresentationsToFile(bool isFromSystem)
        {
            // A null or empty name, as when the save dialog is cancelled, ends the method without
            // writing anything.
            string fileName = PresentationGUIUtils.GetSaveFileName(presentationPath, isFromSystem);
            if (String.IsNullOrEmpty(fileName))
                return;

            PersistentPresentationManager presentatiosManager = new PersistentPresentationManager(fileName);
            using (ISession session = sessionProvider.OpenSession())
            {
                IList adtPresentationExistentes = new ArrayList();

                // Columns are fetched eagerly so the presentations can be serialized after the
                // session closes, without lazy loading. The view reports, which the presentation
                // keeps no list of, are not fetched: NHibernate fetches no two bags at once.
                IQuery query = session.CreateQuery("from ControlPresentation presentation " +
                    "left join fetch presentation.Columns" +
                    " where presentation.DescriptorKey = :descriptorKey order by presentation.PresentationKey");
                // Only this control's descriptor is exported.
                query.SetString("descriptorKey", descriptorName);
                // The fetch join returns a presentation once per column, so each is kept once.
                query.SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
                query.List(adtPresentationExistentes);

                foreach (ControlPresentation presentation in adtPresentationExistentes)
                {
                    presentatiosManager.Add(presentation);
                }

                // Every presentation is added first, and a single Save then writes the file while
                // the session is still open.
                presentatiosManager.Save();
            }
        }

        public void GenerarPresentacionesDefault()
        {
            // Exports the presentations from the files in presentationPath into the Assets folder
            // beside the executable, then opens the management dialog.
            PresentationGUIUtils.ExportPresentationsFromFile(presentationPath, FileUtils.GetExecutingAssemblyPath() + @"\Assets\",sessionProvider);
            ManagePresentations();

        }
        #endregion Métodos Generales

        #region Métodos Privados

        private void PurgeEmptyPresentations()
        {
            using (ISession session = sessionProvider.OpenSession())
            {
                IQuery query = session.CreateQuery("from ControlPresentation presentation " +
                    "left join fetch presentation.Columns" +
                    " left join fetch presentation.ViewReports" +
                    " where presentation.Columns is empty");

                IList<ControlPresentation> adtPresentationExistentes = query.List<ControlPresentation>();

                foreach (ControlPresentation presentation in adtPresentationExistentes)
                {
                    session.Delete(presentation);
                }
            }
        }


        #endregion Métodos Privados

        #region Propiedades

        protected Control Control
        {
            get { return control; }
            private set { control = value; }
        }

        /// <summary>
        /// The key the control's presentations are stored under: the view descriptor's name.
        /// </summary>
        protected string ControlViewKey
        {
            get { return DescriptorName; }
        }

        protected string ProjectSessionId
        {
            get { return projectSessionId; }
            set { projectSessionId = value; }
        }


        private void SetDefaultPresentationFromControl()
        {
            ControlPresentation ctrlPresentator = CreateControlPresentation("Predeterminado");

            defaultPresentationFromControl = ctrlPresentator;
        }

        private ControlPresentation GetCopyFromDefaultPresentationFromControl()
        {
            // Gives callers a separate ControlPresentation object from Clone instead of the
            // snapshot itself; how deep the copy goes depends on ControlPresentation.Clone.
            return (ControlPresentation)defaultPresentationFromControl.Clone();
        }

        private void PurgeDefaultPresentation(ControlPresentation presentation)
        {
            if (defaultPresentationFromControl != presentation) return;


        }

        /// <summary>
        /// Builds a new dictionary on each read, so callers can change the result without touching
        /// the private AlignmentsDictionary.
        /// </summary>
        public static Dictionary<HorzAlignment, TextAlignment> AlignmentMappings
        {
            get
            {
                return new Dictionary<HorzAlignment, TextAlignment>()
                {
                    {HorzAlignment.Near, TextAlignment.Left},
                    {HorzAlignment.Center, TextAlignment.Center},
                    {HorzAlignment.Far, TextAlignment.Right}
                };
            }
        }

        /// <summary>
        /// Near, Center and Far map through AlignmentsDictionary, Default is inferred from the
        /// editor and column type, and any other value throws ArgumentOutOfRangeException.
        /// </summary>
        protected TextAlignment GetTextAlignmentFromHorzAlignment(HorzAlignment halign, RepositoryItem editor, Type columnType)
        {
            switch (halign)
            {
                case HorzAlignment.Near:
                case HorzAlignment.Far:
                case HorzAlignment.Center:
                    return AlignmentsDictionary[halign];
                case HorzAlignment.Default:
                    {
                        // For a plain text editor, or none (the column's default one), the
                        // column's data type decides alignment; for any other editor the type is
                        // taken as RepositoryItemTextEdit, which falls through to Left.
                        Type type = editor == null || typeof(RepositoryItemTextEdit) == editor.GetType() ? columnType : typeof(RepositoryItemTextEdit);
                        // Any list type is collapsed to IList so it reaches the Center case.
                        // Arrays implement IList, so a List<string> column and a string[] column
                        // both center.
                        if (typeof(IList).IsAssignableFrom(type)) type = typeof(IList);

                        // Matching is on the simple type name. An int column gives "Int32" and
                        // aligns Right, DateTime centers, and string gives "String" and falls to
                        // Left. Editors are compared by exact type, so a subclass of
                        // RepositoryItemTextEdit counts as "another editor" and aligns Left.
                        switch (type.Name)
                        {
                            case "Int32":
                            case "Int64":
                            case "Int":
                            case "Decimal":
                            case "Double":
                                return TextAlignment.Right;

                            case "IList":
                            case "Boolean":
                            case "DateTime":
                                return TextAlignment.Center;

                            default:
                                return TextAlignment.Left;
                        }
                    }
                default:
                    throw new ArgumentOutOfRangeException("halign");
            }
        }


        /// <summary>
        /// These three properties read JalreRexConfigurationManager.Instance on every access rather
        /// than caching the value.
        /// </summary>
        protected Font DefaultFont
        {
            get { return JalreRexConfigurationManager.Instance.DefaultFont; }
        }

        protected Color DefaultFontColor
        {
            get { return JalreRexConfigurationManager.Instance.DefaultFontColor; }
        }

        protected Color DefaultBackColor
        {
            get { return JalreRexConfigurationManager.Instance.DefaultBackColor; }
        }

        /// <summary>
        /// Holds the last non-null presentation passed to ApplyPresentation. It is set even when
        /// applying that presentation then fails, and stays null until one is applied.
        /// </summary>
        protected ControlPresentation CurrentPresentation { get; set; }

        #endregion Propiedades

        #region Apply Presentation

        /// <summary>
        /// Applies a clone of the control snapshot taken at construction; the database is not
        /// consulted.
        /// </summary>
        public void ApplyDefaultPresentation()
        {
            ControlPresentation presentation = GetCopyFromDefaultPresentationFromControl();

            ApplyPresentation(presentation);
        }

        /// <summary>
        /// Obtiene la presentación de sistema desde el servidor o, si no existe, desde el archivo
        /// </summary>
        /// <param name="descriptorName"></param>
        /// <param name="presentationKey"></param>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        public static ControlPresentation GetSystemPresentation(string sessionId, string descriptorName, string presentationKey, string pathFile)
        {
            // The stored copy wins; the file is read only when no stored presentation matches both
            // keys.
            ControlPresentation presentation = GetPresentationDB(sessionId, descriptorName, presentationKey);

            if (presentation == null)
                presentation = GetPresentationFromFile(pathFile, descriptorName, presentationKey);

            return presentation;
        }

        /// <summary>
        /// Obtiene la presentación solicitada desde el servidor
        /// </summary>
        /// <param name="descriptorName"></param>
        /// <param name="presentationKey"></param>
        /// <returns></returns>
        public static ControlPresentation GetPresentationDB(string sessionId, string descriptorName, string presentationKey)
        {
            // Being static, it resolves a provider from the given session id. Columns are fetched
            // in the same query, so they are loaded before the session closes on return.
            IDataSessionProvider sessionProvider = DataSessionContainer.Instance.GetDataSessionProvider(sessionId);

            using (ISession session = sessionProvider.OpenSession())
            {

                string hql = @"from ControlPresentation presentation left join fetch presentation.Columns
                                    where presentation.DescriptorKey = :descriptorKey and presentation.PresentationKey = :presentationKey";

                IQuery query = session.CreateQuery(hql);
                query.SetString("descriptorKey", descriptorName);
                query.SetString("presentationKey", presentationKey);
                // UniqueResult gives null when nothing matches, which GetSystemPresentation and
                // ManagePresentations treat as "not stored".
                return query.UniqueResult<ControlPresentation>();

            }
        }

        /// <summary>
        /// Same lookup, but by database id instead of descriptor and key.
        /// </summary>
        public static ControlPresentation GetPresentationDB(string sessionId, int oid)
        {
            IDataSessionProvider sessionProvider = DataSessionContainer.Instance.GetDataSessionProvider(sessionId);

            using (ISession session = sessionProvider.OpenSession())
            {

                string hql = @"from ControlPresentation presentation left join fetch presentation.Columns
                                    where presentation.Oid = :oid";

                IQuery query = session.CreateQuery(hql);
                query.SetInt32("oid", oid);
                return query.UniqueResult<ControlPresentation>();

            }
        }
        /// <summary>
        /// /// Obtiene la lista de presentaciones que existen en el servidor para el descriptor configurado
        /// </summary>
        /// <returns></returns>
        public static IList<ControlPresentation> GetPresentationsListDB(string sessionId, string descriptorName)
        {
            IDataSessionProvider sessionProvider = DataSessionContainer.Instance.GetDataSessionProvider(sessionId);

            using (ISession session = sessionProvider.OpenSession())
            {
                // Columns are not fetched here; results are ordered by presentation key ascending.
                string hql = @"from ControlPresentation
                                    where DescriptorKey = :descriptorKey order by PresentationKey asc";

                IQuery query = session.CreateQuery(hql);
                query.SetString("descriptorKey", descriptorName);
                return query.List<ControlPresentation>();
            }
        }

        /// <summary>
        /// Obtiene la presentación solicitada desde el archivo
        /// </summary>
        /// <param name="descriptorName"></param>
        /// <param name="presentationKey"></param>
        /// <returns></returns>
        private static ControlPresentation GetPresentationFromFile(string presentationsFilePath, string descriptorName, string presentationKey)
        {
            PersistentPresentationManager presentationManager = new PersistentPresentationManager(presentationsFilePath);
            // Find returns the first presentation matching both keys, or null.
            return presentationManager.Presentations.Find(p => p.DescriptorKey == descriptorName && p.PresentationKey == presentationKey);
        }

        /// <summary>
        /// Aplica la presentacion.
        /// </summary>
        /// <param name="presentationKey"></param>
        public void ApplyPresentation(string presentationKey)
        {
            // A key with nothing stored gives null. ApplyPresentation turns that into a
            // PresentationApplied event carrying null, with no change to the control.
            ControlPresentation presentation = GetPresentation(presentationKey);
            ApplyPresentation(presentation);
        }

        private void ApplyPresentation(ControlPresentation presentation)
        {
            // For null, the event is raised and CurrentPresentation keeps its previous value.
            if (presentation == null)
            {
                OnPresentationApplied(presentation);
                return;
            }
            else
                CurrentPresentation = presentation;

            try
            {
                ApplyPresentationToControl(presentation);
            }
            catch(Exception exc)
            {
                string message = "Ocurrió un error al aplicar la presentación.";
                message += "\nOtra opción es reinstalar el software \no desactivar la presentación, guardar los cambios y esto sanea el error.";
                if (presentation != null)
                {
                    message += "\nDescriptorKey: " + presentation.DescriptorKey;
                    message += "\nPresentationKey: " + presentation.PresentationKey;
                }

                // Exceptions from the derived ApplyPresentationToControl are shown in this dialog,
                // with both keys, and are not rethrown to the caller.
                Dialogs.Dialogs.ShowErrorMessage(message + "\nExc:" + exc.Message, "Error en presentación.");
            }
        }

        /// <summary>
        /// Aplica una presentación al control usando la proyección del control
        /// </summary>
        /// <param name="presentation">Lista de propiedades a costumizar del control</param>
        protected abstract void ApplyPresentationToControl(ControlPresentation presentation);

        /// <summary>
        /// Crea la presentación a partir del estado actual del control.
        /// </summary>
        /// <param name="presentationKey">Nombre de la presentación.</param>
        /// <returns></returns>
        protected abstract ControlPresentation CreateControlPresentation(string presentationKey);

        protected abstract bool IsValidColumnPresentation(ColumnPresentation presentation);

        /// <summary>
        /// Configura del TreeList.
        /// </summary>
        /// <returns></returns>
        public bool ConfigureColumnsPresentation(string presentationKey, string focusedColumn, bool commandRenglones, bool mostrarFormatoRenglones)
        {
            // Returns true in every case, because ApplyPresentation reports its own errors.
            ApplyPresentation(presentationKey);
            return true;
        }

        #endregion Apply Presentation

        #region Eventos

        /// <summary>
        /// The null check skips raising the event when nobody has subscribed; being virtual lets a
        /// derived service change how it is raised.
        /// </summary>
        protected virtual void OnPresentationApplied(ControlPresentation presentation)
        {
            PresentationEventArgs args = new PresentationEventArgs(presentation);

            if (presentationApplied != null)
                presentationApplied(this, args);
        }

        #endregion Eventos

        #region Save Presentation

        /// <summary>
        /// Administra las presentaciones del control actual.
        /// </summary>
        public void ManagePresentations()
        {
            // The presentation shown when the dialog opens is kept so it can be compared with the
            // selection afterwards.
            ControlPresentation presentation = GetCurrentPresentation();

            PresentationsForm presentationsEditForm = new PresentationsForm(sessionProvider);
            presentationsEditForm.Presentations = GetPresentationsListDB(ProjectSessionId,DescriptorName);
            presentationsEditForm.Presentation = presentation;

            if (DialogResult.OK == presentationsEditForm.ShowDialog())
            {
                // Dialog edits are folded into the presentation objects and written to the
                // repository before the list is reloaded, so the count below reflects the saved
                // state.
                presentationsEditForm.RefreshAllChangesIntoPresentation();
                presentationsEditForm.SaveUpdatesToRepository();

                ControlPresentation selectedPresentation = presentationsEditForm.Presentation;
                string selectedPresentationKey = selectedPresentation != null ? selectedPresentation.PresentationKey : defaultPresentationFromControl.PresentationKey;

                // The presentation is reapplied when any presentation is stored for the
                // descriptor, or when the selection differs from the one shown at the start. For
                // example, with an empty store and an unchanged selection nothing is applied.
                IList<ControlPresentation> presentationList = GetPresentationsListDB(ProjectSessionId, DescriptorName);

                // Aplicar la presentación solo si tuve que modificarla
                if (presentationList.Count > 0 || (selectedPresentation != presentation || (selectedPresentation == null && presentation != null)))
                {
                    // A key with no stored presentation, as the default one's when none is chosen,
                    // applies the control's own layout.
                    ApplyPresentation(GetPresentation(selectedPresentationKey) ?? GetCopyFromDefaultPresentationFromControl());
                }
            }
            else
            {
                // Runs when the dialog is cancelled, so the current presentation is reapplied on
                // close.
                presentation = GetCurrentPresentation();
                ApplyPresentation(presentation);
            }
        }


        public ControlPresentation GetCurrentPresentation()
        {
            // Falls back in order: the last applied presentation, then a stored one keyed
            // "Default", then the control snapshot. SingleOrDefault throws if more than one stored
            // presentation has the key "Default".
            ControlPresentation currentPresentation = CurrentPresentation != null ? CurrentPresentation :
                GetPresentationsListDB(ProjectSessionId, DescriptorName).Where(p => p.PresentationKey == "Default").SingleOrDefault();

            if (currentPresentation == null)
                currentPresentation = defaultPresentationFromControl;

            return currentPresentation;
        }

        private ControlPresentation LoadPresentation(string presentationKey)
        {
            // Database lookup only; null means nothing is stored under this key for the
            // descriptor.
            return PresentationService.GetPresentationDB(ProjectSessionId, DescriptorName, presentationKey);
        }

        private ControlPresentation GetPresentation(string presentationKey)
        {
            ControlPresentation presentation = LoadPresentation(presentationKey);

            return presentation;
        }

        /// <summary>
        /// Obtiene la lista de presentaciones que existen en el servidor aparte de la que busca
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPresentationsList()
        {
            // Returns only the keys, in the database list's order, and leaves out "Default", the
            // key GetCurrentPresentation looks for.
            return PresentationService.GetPresentationsListDB(ProjectSessionId, DescriptorName).Where(p => p.PresentationKey != "Default").Select(p => p.PresentationKey).ToList();
        }

        private void PurgePresentation(ControlPresentation presentation)
        {
            PurgeDefaultPresentation(presentation);
        }

        /// <summary>
        /// Actualiza en el objeto que contiene la presentacion, el ancho de la columna en la que se efectuo el Resize en la grilla.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="width"></param>
        public void UpdateColumnPresentationWidth(string presentationKey, string columnName, int width)
        {
            // The presentation is loaded fresh and its session is already closed, so the width
            // change is saved through a session of its own.
            ControlPresentation presentation = GetPresentation(presentationKey);
            // A key or column with no stored match returns without saving anything.
            if (presentation == null)
                return;

            ColumnPresentation columnPresentation = presentation.GetColumnPresentation(columnName, false);
            if (columnPresentation == null)
                return;
            else
                columnPresentation.Width = width;
            PersistirPresentaciones(new List<ControlPresentation> { presentation });
        }

        public void UpdatePresentationRowHeight(string presentationKey, int height)
        {
            ControlPresentation presentation = GetPresentation(presentationKey);
            // Si no existe es que se esta en la presentacion default, el ancho se guarda en el archivo Layout
            if (presentation == null)
                return;
            else
                presentation.RowHeight = height;
            PersistirPresentaciones(new List<ControlPresentation> { presentation });
        }

        /// <summary>
        /// Actualiza en el objeto de presentacion los valores de los elementos del objeto control
        /// </summary>
        /// <param name="presentationKey"></param>
        public void UpdatePresentationFromControl(string presentationKey)
        {
            // Only stored presentations are updated; a key with nothing stored returns without
            // raising the event or saving.
            ControlPresentation presentation = GetPresentation(presentationKey);
            if (presentation == null)
                return;

            // Handlers see the stored values before the control's properties overwrite them.
            OnBeforeSavePresentation(presentation);
            CopyControlPropertiesToPresentation(presentation);
            PersistirPresentaciones(new List<ControlPresentation> { presentation });
        }

        protected abstract void CopyControlPropertiesToPresentation(ControlPresentation presentation);

        private void OnBeforeSavePresentation(ControlPresentation presentation)
        {
            PresentationEventArgs args = new PresentationEventArgs(presentation);

            if (beforeSavePresentation != null)
                beforeSavePresentation(this, args);
        }

        public void DeletePresentationList()
        {
            // Any answer other than Yes leaves the store untouched.
            if ((Dialogs.Dialogs.ShowWarningWithOptions("¿Realmente desea eliminar todas las presentaciones?",
               "Eliminar presentaciones", MessageBoxButtons.YesNo) == DialogResult.Yes) == false)
                return;


            using (ISession session = sessionProvider.OpenSession())
            using (ITransaction transaction = session.BeginTransaction())
            {
                string hql = @"from ControlPresentation where DescriptorKey = :descriptorKey";
                IQuery query = session.CreateQuery(hql);
                query.SetString("descriptorKey", DescriptorName);

                IList<ControlPresentation> conrtolPresentations = query.List<ControlPresentation>();

                // Deletes front to back until the list is empty; the commit writes the deletes.
                while (conrtolPresentations.Count > 0)
                {
                    session.Delete(conrtolPresentations[0]);
                    conrtolPresentations.RemoveAt(0);
                }

                transaction.Commit();
            }

            // After every stored presentation for this descriptor is deleted, the control returns
            // to the snapshot taken at construction.
            ApplyDefaultPresentation();
        }

        /// <summary>
        /// Saves each presentation and reattaches its related objects in one session and one
        /// transaction, committed after the loop. An exception before Commit leaves nothing
        /// committed.
        /// </summary>
        private void PersistirPresentaciones(IList<ControlPresentation> presentaciones)
        {
            PersistentPresentationManager presentatiosManager = new PersistentPresentationManager(String.Empty);

            using (ISession session = sessionProvider.OpenSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    foreach (ControlPresentation presentation in presentaciones)
                    {
                        ControlPresentation.SaveOrUpdate(session, presentation);
                        // Runs right after each save, so the derived class can bring objects
                        // linked to the presentation into the same session before commit.
                        ReAttachAnotherObjectsToSession(session, presentation);
                    }

                    transaction.Commit();
                }
            }

        }

        protected abstract void ReAttachAnotherObjectsToSession(ISession session, ControlPresentation controlPresentation);

        #endregion Save Presentation

        #region Métodos protegidos
        /// <summary>
        /// Empty, black and the configured default font colour all count as "no colour set". For
        /// example, with a default of Navy, the colours Navy, Black and Color.Empty return true,
        /// while Red returns false.
        /// </summary>
        protected bool IsColorAbsent(Color color)
        {
            return color.IsEmpty || Color.Black == color || DefaultFontColor == color;
        }
        #endregion Métodos protegidos

        #region Agregar columna
        /// <summary>
        /// Agrega una columna a la presentación correspondiente y la graba en el servidor
        /// </summary>
        public void AddColumnToPresentation(string viewDescriptorName, string viewPresentationKey, string captionColumn, string fieldNameColumn, string formatStringColumn)
        {
            // Does nothing when no presentation matches the descriptor and key, or when the
            // presentation already has a column with this caption.
            using (ISession session = sessionProvider.OpenSession())
            {
                string hql = @"from ControlPresentation presentation left join fetch presentation.Columns
                                    where presentation.DescriptorKey = :descriptorKey and presentation.PresentationKey = :presentationKey";

                IQuery query = session.CreateQuery(hql);
                query.SetString("descriptorKey", viewDescriptorName);
                query.SetString("presentationKey", viewPresentationKey);
                ControlPresentation presentationView = (ControlPresentation)query.UniqueResult();

                if (presentationView != null)
                {
                    // Busca si la columna agregada no existe entonces la agrega y persiste
                    if (presentationView.GetColumnPresentation(captionColumn) == null)
                    {
                        // The caption is passed where FixEncabezadosEnPresentaciones passes a
                        // header identifier.
                        IGridHeader header = GridHeaderFactoryManager.GetSenderHeader(captionColumn);

                        ColumnPresentation columnaPresentacion = new ControlColumnPresentation(presentationView, header, false, captionColumn, fieldNameColumn, formatStringColumn);
                        // New columns start hidden, so the stored presentation shows nothing new
                        // until Visible is turned on.
                        columnaPresentacion.Visible = false;
                        presentationView.AddColumn(columnaPresentacion);

                        // The transaction opens only when there is something to save, inside the
                        // session that loaded the presentation, so the entity is still attached.
                        using (ITransaction transaction = session.BeginTransaction())
                        {
                            ControlPresentation.SaveOrUpdate(session, presentationView);
                            transaction.Commit();
                        }
                    }
                }
            }
        }

        #endregion Agregar columna
    }

    /// <summary>
    /// Clase que convierte un objeto en un elemento JSON sin colocar sus nombre
    /// </summary>
    public class SuppressItemTypeNameContractResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
    {
        /// <summary>
        /// Single shared instance, and with a protected constructor, Instance is the way to get one
        /// outside derived classes. Reusing one instance also shares the contract cache that
        /// DefaultContractResolver keeps.
        /// </summary>
        private static SuppressItemTypeNameContractResolver instance = new SuppressItemTypeNameContractResolver();

        public static SuppressItemTypeNameContractResolver Instance
        {
            get { return instance; }
        }

        protected SuppressItemTypeNameContractResolver()
        {
        }

        protected override Newtonsoft.Json.Serialization.JsonContract CreateContract(Type objectType)
        {
            // Defers entirely to DefaultContractResolver, so contracts come out unchanged.
            return base.CreateContract(objectType);
        }
    }
}
