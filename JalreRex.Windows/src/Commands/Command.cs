namespace JalreRex.Windows.Commands
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Class that defines the command.
    /// </summary>
    /// <remarks>
    /// In derived classes, need to implement the following member:
    /// 
    /// protected void Initialize()
    /// 
    /// The identifier of the command is passed to the constructor of the parent class.
    /// The rest of the members have a proper default implementation in the parent class.
    /// 
    /// Example of how commands are instantiated:
    /// Command com = new FileNewCommand();
    /// (FileNewCommand) inherits (Command)
    /// </remarks>
    public abstract class Command : IDisposable
    {
        #region Events

        /// <summary>
        /// The event backing fields are excluded from serialization, so subscribers never travel
        /// with a serialized command.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<CommandEventArgs> Update;
        [field: NonSerialized]
        public event CancelEventHandler BeforeExecute;
        [field: NonSerialized]
        public event EventHandler<CommandEventArgs> Execute;
        [field: NonSerialized]
        public event EventHandler AfterExecute;

        #endregion

        #region Fields required by the class methods

        /// <summary>
        /// Targets are the bound UI items; executors map each target to the object that applies
        /// state to it.
        /// </summary>
        CommandTargetCollection commandTargets;

        private System.Collections.Generic.Dictionary<object, CommandExecutor> executors;

        bool disposed;

        CommandManager commandManager;

        bool isUpdating;

        #endregion

        #region Class constructor

        /// <summary>
        /// Constructor de comando.
        /// </summary>
        /// <param name="id">Identificador único asociado al comando.
        /// Se recomienda ser lo más explicativo posible de la funcionalidad que representa el comando.</param>
        public Command(string id)
        {
            // Defaults are set before Initialize runs, so a derived Initialize can override them;
            // -1 means no image index.
            enabled = true;
            visible = true;
            text = string.Empty;
            toolTip = string.Empty;
            imageIndex = -1;
            largeImageIndex = -1;
            // Maps updatable property names to the enum passed to executors; every property name
            // sent to UpdateAllTargets must be a key here, or the lookup throws.
            propertiesMapping = new System.Collections.Generic.Dictionary<string, CommandUpdatableProperty>()
				{
                {"Checked", CommandUpdatableProperty.Checked},
                {"Enabled", CommandUpdatableProperty.Enabled},
                {"Image", CommandUpdatableProperty.Image},
                {"ImageIndex", CommandUpdatableProperty.ImageIndex},
                {"LargeImage", CommandUpdatableProperty.LargeImage},
                {"LargeImageIndex", CommandUpdatableProperty.LargeImageIndex},
                {"Text", CommandUpdatableProperty.Text},
                {"ToolTip", CommandUpdatableProperty.ToolTip},
                {"Visible", CommandUpdatableProperty.Visible}
            };

            // The defaults above are assigned before this check, so an invalid id still throws
            // after partial initialization.
            if (string.IsNullOrEmpty(id))
            {
                throw new Exception("Invalid Id for a command.");
            }
            commandTargets = new CommandTargetCollection(this);
            this.executors = new System.Collections.Generic.Dictionary<object, CommandExecutor>();
            this.id = id;

            // A virtual call from the constructor: the derived Initialize runs before the derived
            // constructor body, so it cannot rely on fields that body sets.
            Initialize();
        }
        #endregion

        #region Dispose() Methods for the class

        /// <summary>
        /// Método que destruye explícitamente (fuerza la destrucción) del objeto actual.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Método que realiza la limpieza del objeto.
        /// Si disposing=true se invoca de forma explicita, eliminandos objetos mangaged y unmanaged
        /// Si disposing=false se invoca de forma implicita por el finalizador, y se eliminan solo los objetos unmanaged 
        /// </summary>
        /// <param name="disposing">
        /// disposing=true fuerza la destrucción de los objetos mediante Dispose() 
        /// disposing=false forzar la destrucción de los objetos mediante el finalizador
        /// </param>
        public virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing; only an explicit Dispose clears targets and executors,
            // and no finalizer is declared.
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.commandTargets.Clear();
                    this.executors.Clear();
                }
                this.disposed = true;
            }
        }
        #endregion

        #region Properties for the class

        /// <summary>
        /// Lista de las receptoras del comando, o sea, donde se ejecutaría el comando.
        /// </summary>
        public CommandTargetCollection CommandTargets
        {
            get
            {
                return this.commandTargets;
            }
        }

        #endregion

        #region Defining initialization methods by commands (Initialize)

        /// <summary>
        /// Método que carga información de inicialización del comando.
        /// </summary>
        /// <remarks>
        /// Reimplementar en los comandos concretos.
        /// </remarks>
        protected abstract void Initialize();

        #endregion

        #region Command Id

        string id;

        /// <summary>
        /// Identificador asociado al comando.
        /// </summary>
        public string Id
        {
            get
            {
                return this.id;
            }
        }

        #endregion

        #region Command (Enabled) - Enabled or disabled

        bool enabled;

        /// <summary>
        /// Método que define el estado habilidado/deshabilitado del comando.
        /// </summary>
        [UpdatableProperty]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                // Assigning the same value raises no target update.
                if (this.enabled != value)
                {
                    this.enabled = value;
                    this.UpdateAllTargets("Enabled", value);
                }
            }
        }
        #endregion

        #region Command (Checked) - Marked or non-selected

        bool isChecked;

        /// <summary>
        /// Método que define si se activa o no el comando.
        /// </summary>
        [UpdatableProperty]
        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                if (this.isChecked == value)
                {
                    return;
                }
                this.isChecked = value;
                this.UpdateAllTargets("Checked", value);
            }
        }

        #endregion

        #region Command (Visible)- Visible or invisible

        bool visible;

        /// <summary>
        /// Método que define el estado visible/invisible del comando.
        /// </summary>
        [UpdatableProperty]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                if (this.visible != value)
                {
                    this.visible = value;
                    this.UpdateAllTargets("Visible", value);
                }
            }
        }
        #endregion

        #region Commands (Text) - Texto del comando

        string text;

        /// <summary>
        /// Texto que identifica al comando.
        /// </summary>
        [UpdatableProperty]
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                if (this.text != value)
                {
                    this.text = value;
                    this.UpdateAllTargets("Text", value);
                }
            }
        }
        #endregion

        #region Commands (ToolTip) - Tip of the command

        string toolTip;

        /// <summary>
        /// Descripción del comando.
        /// </summary>
        [UpdatableProperty]
        public string ToolTip
        {
            get
            {
                return this.toolTip;
            }
            set
            {
                if (this.toolTip != value)
                {
                    this.toolTip = value;
                    this.UpdateAllTargets("ToolTip", value);
                }
            }
        }
        #endregion

        #region Comando imagen 16x16 (Image) | Commands (Image)

        Image image;

        /// <summary>
        /// Imagen asociada al comando, en tamaño de 16x16
        /// </summary>
        [UpdatableProperty]
        public Image Image
        {
            get
            {
                return this.image;
            }
            set
            {
                // Images are compared by reference, so an equal but distinct Image instance still
                // pushes an update.
                if (this.image != value)
                {
                    this.image = value;
                    this.UpdateAllTargets("Image", value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Imagen vectorial del comando: el documento SVG tal como lo guardan los recursos
        /// </summary>
        public byte[] SvgImage { get; set; }

        #region Comando imagen grande 22x22 (Large Image) | Commands (Large image)
        
        Image largeImage;

        /// <summary>
        /// Imagen asociada al comando, en tamaño de 22x22
        /// </summary>
        [UpdatableProperty]
        public Image LargeImage
        {
            get
            {
                return this.largeImage;
            }
            set
            {
                if (this.largeImage != value)
                {
                    this.largeImage = value;
                    this.UpdateAllTargets("LargeImage", value);
                }
            }
        }
        #endregion

        #region Command (Image Index) | Commands (Image Index)

        private int imageIndex;

        /// <summary>
        /// Índice en la lista imágenes correspondiente a la imagen asociada al comando.
        /// </summary>
        [UpdatableProperty]
        public int ImageIndex
        {
            get
            {
                return this.imageIndex;
            }
            set
            {
                if (this.imageIndex != value)
                {
                    this.imageIndex = value;
                    this.UpdateAllTargets("ImageIndex", value);
                }
            }
        }
        #endregion

        #region Imagen de tamaño grande de un comando (Large Image Index)| Commands (large_Image Index)

        private int largeImageIndex;

        /// <summary>
        /// Índice en la lista imágenes correspondiente a la imagen asociada al comando.
        /// </summary>
        [UpdatableProperty]
        public int LargeImageIndex
        {
            get
            {
                return this.largeImageIndex;
            }
            set
            {
                this.largeImageIndex = value;
                this.UpdateAllTargets("LargeImageIndex", value);
            }
        }

        #endregion

        #region Métodos que gestionan actualizaciones o ejecuciones del comando

        #region Methods that update the state of the elements that have common comand implementations

        /// <summary>
        /// Método que invoca la actualización de los elementos que implementan la interfaz IUpdatableCommandTarget.
        /// </summary>
        public void DoUpdate()
        {
            this.OnUpdate(new CommandEventArgs(this));
        }
        #endregion

        #region Methods that developer elements that implement commands

        /// <summary>
        /// Método que ejecuta el comando asociado al menú o barra de herramientas.
        /// </summary>
        public void DoExecute()
        {
            // A disabled command silently does nothing, and BeforeExecute is not raised.
            if (!this.Enabled)
            {
                return;
            }
            CancelEventArgs e = new CancelEventArgs();
            // Any BeforeExecute subscriber can cancel; then neither Execute nor AfterExecute is
            // raised.
            this.OnBeforeExecute(e);
            if (e.Cancel)
            {
                return;
            }
            this.OnExecute(new CommandEventArgs(this));
            this.OnAfterExecute(EventArgs.Empty);
        }
        #endregion

        #region Methods that define how to invoke the state of the command (visual and event attributes).
        /// <summary>
        /// Inicia la actualización del estado del comando
        /// </summary>
        public void BeginUpdate()
        {
            // While updating, property setters store values but do not touch targets; EndUpdate
            // pushes them all at once.
            this.isUpdating = true;
        }

        /// <summary>
        /// Concluye la actualización del estado del comando, se aplican los cambios efectuados en el estado del comando
        /// en los indicadores de destino:
        ///     Enabled -> available
        ///     Checked -> Checked
        ///     Visible -> Visible
        /// </summary>
        public void EndUpdate()
        {
            // The refresh runs while isUpdating is still true, which is fine because
            // RefreshTargetState calls UpdateProperty directly and skips the isUpdating check; a
            // BeginUpdate without a matching EndUpdate leaves targets permanently stale.
            this.RefreshTargetsState();
            this.isUpdating = false;
        }

        /// <summary>
        /// Aplica las actualizaciones de atributos del comando en las indicadores del destino(CommandTargets): 
        /// Enabled -> available
        /// Checked -> Checked
        /// Visible -> Visible
        /// </summary>
        internal void RefreshTargetsState()
        {
            foreach (object o in this.commandTargets)
            {
                this.RefreshTargetState(o);
            }
        }

        /// <summary>
        /// Representación del estado de los comandos.
        /// </summary>
        /// <param name="target">Objeto que contiene los atributos del estado del comando.</param>
        internal void RefreshTargetState(object target)
        {
            // Pushes every property marked UpdatableProperty, read through reflection; the name of
            // each must exist in propertiesMapping.
            foreach (PropertyDescriptor descriporcomun in TypeDescriptor.GetProperties(this, new Attribute[] { new UpdatablePropertyAttribute() }))
            {
                this.UpdateProperty(target, descriporcomun.Name, descriporcomun.GetValue(this));
            }
        }

        /// <summary>
        /// Método que permite agregar un nuevo ejecutador a un objetivo de un comando.
        /// </summary>
        /// <param name="target">Controlador receptor del comando.</param>
        /// <param name="executor">Representa al conjunto componentes que asocian un comando con 
        /// un control receptor y controla su ejecución.</param>
        internal void BindExecutor(object target, CommandExecutor executor)
        {
            // The first executor bound for a target wins; later bindings for the same target are
            // ignored until ReleaseExecutor.
            if (this.executors.ContainsKey(target))
            {
                return;
            }
            this.executors.Add(target, executor);
        }

        /// <summary>
        /// Método que libera al controlador de la relación de ejecución que tiene asignada con un comando.
        /// </summary>
        /// <param name="target">Controlador receptor de un comando.</param>
        internal void ReleaseExecutor(object target)
        {
            if (this.executors.ContainsKey(target))
            {
                this.executors.Remove(target);
            }
        }

        /// <summary>
        /// Método que dispara el evento que notifica antes de la ejecución del comando.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBeforeExecute(CancelEventArgs e)
        {
            if (this.BeforeExecute != null)
            {
                this.BeforeExecute(this, e);
            }
        }

        /// <summary>
        /// Método que dispara el evento que notifica después de la ejecución del comando.
        /// </summary>
        /// <param name="e">Atributos del evento</param>
        protected virtual void OnAfterExecute(EventArgs e)
        {
            if (this.AfterExecute != null)
            {
                this.AfterExecute(this, e);
            }
        }

        /// <summary>
        /// Método que permite ubicar la referencia al orquestador de los comandos.
        /// </summary>
        protected internal CommandManager CommandManager
        {
            get
            {
                return this.commandManager;
            }
            set
            {
                if (this.commandManager != value)
                {
                    this.commandManager = value;
                }
            }
        }
        #endregion

        #region Methods whose code implement the visual and event actions of the command

        /// <summary>
        /// Método que dispara el evento de  actualización del comando.
        /// </summary>
        /// <param name="e">Atributos del evento de actualización de comando.</param>
        protected virtual void OnUpdate(CommandEventArgs e)
        {
            if (Update != null)
            {
                Update(this, e);
            }
        }

        /// <summary>
        /// Método que dispara el evento de ejecución del comando.
        /// </summary>
        /// <param name="e">Atributos del evento de ejecución del comando</param>
        protected virtual void OnExecute(CommandEventArgs e)
        {
            if (Execute != null)
            {
                Execute(this, e);
            }
        }

        /// <summary>
        /// Método que actualiza el estado de todo los comandotargets (Finalmente aplica los cambios de estado para que sean visibles en el comandTarget).
        /// </summary>
        /// <param name="propertyName">Identificador de la propiedad a actualizar.</param>
        /// <param name="value">Valor de la propiedad</param>
        protected void UpdateAllTargets(string propertyName, object value)
        {
            // Changes made during BeginUpdate/EndUpdate are not lost; EndUpdate applies the
            // current values later.
            if (!this.isUpdating)
            {
                foreach (object target in this.commandTargets)
                {
                    // Siempre que se invoque al UpdateProperty se le pasa el control (target)
                    this.UpdateProperty(target, propertyName, value);
                }
            }
        }

        /// <summary>
        /// Método que identifica a un control, el control de forma independiente a la implementación y gestiona la
        ///     actualización del estado del comando en el control indicado, proceso que deberá invocar a las funciones
        ///     propias para los patrones que utiliza de comandos y controles.
        ///     
        /// 
        ///     Nota: El control de de forma independiente a la implementación, ese de la citada forma, porque al no 
        ///     existir a nivel de framework una forma que facilite la actualización de los comandos en el nivel que sea, se
        ///     almacenarán o trabajaran con controles de entorno windows.Forms, controles de DevExpress propietaria de un
        ///     entorno de trabajo extendido a los del framework, controles personalizados (User Controls), los utilizados 
        ///     como propietarios de una matriz de datos, etc.
        ///     Indistintamente de esto, la actualización de las propiedades de los comandos en los controles donde existan, 
        ///     debe llevarse a cabo de forma independiente al tipo de los controles de destino.
        /// </summary>
        /// <param name="target">Control destino donde se realizarán los cambios de estado del comando.</param>
        /// <param name="propertyName">Identificador de la propiedad a actualizarse.</param>
        /// <param name="value">Valor de la propiedad.</param>
        /// <remarks>
        ///     Delega la actualización en el CommandExecutor asociado al control destino (UpdateCommandTarget).
        /// </remarks>
        private void UpdateProperty(object target, string propertyName, object value)
        {
            // Targets without a bound executor are skipped silently.
            CommandExecutor target_executor = this.executors.ContainsKey(target) ? this.executors[target] : null;

            if (target_executor != null)
            {
                CommandUpdatableProperty propertyEnum = propertiesMapping[propertyName];

                target_executor.UpdateCommandTarget(target, propertyEnum, value);
            }
        }

        private System.Collections.Generic.Dictionary<string, CommandUpdatableProperty> propertiesMapping;

        #endregion

        #endregion

        #region Ovrride methods

        /// <summary>
        /// Redefines the default method, which returns by value the identifiable name of the command.
        /// </summary>
        /// <returns>Return the identificable name of the command.</returns>
        public override string ToString()
        {
            return this.Id;
        }
        #endregion
    }

}
