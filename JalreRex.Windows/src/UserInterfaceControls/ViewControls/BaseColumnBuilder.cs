using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using JalreRex.Commons.Data;
using JalreRex.Windows.Views;
using System;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls {
    /// <summary>
    ///     Es la clase base para los constructores de columnas visuales.
    /// </summary>
    public abstract class BaseColumnBuilder : IViewColumnBuilder {
        private string customFieldNamePrefix;

        private CustomTypeInfo typeInfo;
        protected ICustomColumnView view;

        /// <summary>
        ///     Permite inicializar una nueva instancia de un objeto de tipo BaseColumnBuilder
        /// </summary>
        /// <param name="aTypeInfo">CustomTypeInfo a interpretar.</param>
        /// <param name="aView">Referencia a la vista visual a personalizar.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseColumnBuilder(CustomTypeInfo aTypeInfo, object aView) {
            // Both arguments are checked before any field is set, so GetCustomizableView is never
            // called with null.
            if (aTypeInfo == null || aView == null) {
                throw new ArgumentNullException("typeInfo y columnView no tienen una referencia valida.");
            }
            typeInfo = aTypeInfo;
            // This calls the abstract method from the base constructor, so it runs before the
            // derived constructor body has set any of its own fields.
            view = GetCustomizableView(aView);
            CustomFieldNamePrefix = string.Empty;
        }

        /// <summary>
        ///     Permite remover la columnas creadas dinamicamente
        ///     a partir de un CustomTypeInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearCustomColumns() {
            // Removal is wrapped in the same update pair so the grid redraws once after all
            // dynamic columns are gone.
            view.BeginUpdate();
            view.RemoveCustomColumns();
            view.EndUpdate();
        }

        /// <summary>
        ///     Prefijo utilizado en el fieldName de las columnas.
        /// </summary>
        public string CustomFieldNamePrefix {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return customFieldNamePrefix; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { customFieldNamePrefix = value; }
        }

        /// <summary>
        ///     Permite generar las columnas a partir de un CustomTypeInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateCustomColumns() {
            CustomPropertyInfo[] customProperties = typeInfo.GetCustomProperties();
            // A null or empty list returns before BeginUpdate, so the view is never left inside an
            // unbalanced update.
            if ((customProperties == null) || (customProperties.Length == 0))
                return;
            // One BeginUpdate around all added columns lets the view redraw once at the end
            // instead of once per column.
            view.BeginUpdate();
            // If CreateCustomColumn throws partway through, EndUpdate is skipped and the columns
            // already added stay in the view.
            foreach (var customProperty in customProperties) {
                CreateCustomColumn(customProperty);
            }
            view.EndUpdate();
        }

        /// <summary>
        ///     Permite inicializar el componente visual que representara internamente a la vista visual
        ///     que se utilizara para inyectar los componentes a la vista visual final.
        /// </summary>
        /// <param name="aView">Cualquier objeto visual que se utilizara para la insercion de componentes en la vista final</param>
        /// <returns>Una vez inicializado con los parametros necesarios, se retorna un objeto que cumple con ICustomColumnView.</returns>
        protected abstract ICustomColumnView GetCustomizableView(object aView);

        /// <summary>
        ///     Permite crear una columna visual de acuerdo a la informacion suministrada por un CustomPropertyInfo y la vista visual customizable.
        /// </summary>
        /// <param name="customProperty">CustomPropertyInfo con la informacion de la columna.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CreateCustomColumn(CustomPropertyInfo customProperty) {
            IViewCustomColumn newColumn = view.AddColumn();
            // Name and FieldName take different prefixes. Name uses the view's prefix, which
            // RemoveCustomColumns can match later, while FieldName uses this builder's prefix to
            // bind to the data source.
            newColumn.Name = view.CustomColumnNamePrefix + customProperty.PropertyName;
            // With the default empty prefix, FieldName is just the property name; a prefix of "X_"
            // turns "Amount" into "X_Amount".
            newColumn.FieldName = CustomFieldNamePrefix + customProperty.PropertyName;
            newColumn.Caption = customProperty.Caption;
            newColumn.ColumnEdit = GetEditorByProperty(customProperty);
            newColumn.FormatType = GetFormatTypeByProperty(customProperty);
            newColumn.ReadOnly = IsReadOnlyProperty(customProperty);
        }

        /// <summary>
        ///     Permite obtener un editor visual de acuerdo al tipo de dato que se tiene en CustomPropertyInfo.
        ///     El presente metodo en caso de no poder determinar el tipo de dato retorna un TextEditor.
        /// </summary>
        /// <param name="customProperty">CustomPropertyInfo a analizar</param>
        /// <returns>Un editor visual de acuerdo al tipo de dato de la propiedad.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual RepositoryItem GetEditorByProperty(CustomPropertyInfo customProperty) {
            // The boolean check runs before the date check, and anything matching neither falls
            // back to a text editor, so every property gets some editor.
            if (IsBooleanProperty(customProperty)) {
                return new RepositoryItemCheckEdit();
            }
            else if (IsDateTimeProperty(customProperty)) {
                return new RepositoryItemDateEdit();
            }
            return new RepositoryItemTextEdit();
        }

        /// <summary>
        ///     Permite obtener FormatType de acuerdo al tipo de propiedad.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual FormatType GetFormatTypeByProperty(CustomPropertyInfo customProperty) {
            // The numeric test runs before the date test, and no type can pass both, so the order
            // only matters if an override widens either test.
            if (IsNumericProperty(customProperty)) {
                return FormatType.Numeric;
            } else if (IsDateTimeProperty(customProperty)) {
                return FormatType.DateTime;
            } else {
                return FormatType.None;
            }
        }

        /// <summary>
        ///     Indica si la propiedad es de tipo booleano.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsBooleanProperty(CustomPropertyInfo customProperty) {
            // Only a PropertyType of exactly bool matches; bool? does not, so a nullable flag gets
            // a text editor rather than a checkbox.
            return typeof(bool).IsAssignableFrom(customProperty.PropertyType);
        }

        /// <summary>
        ///     Indica si la propiedad es de tipo DateTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsDateTimeProperty(CustomPropertyInfo customProperty) {
            // Only a PropertyType of exactly DateTime matches; DateTime? gets a text editor and no
            // date formatting.
            return typeof(DateTime).IsAssignableFrom(customProperty.PropertyType);
        }

        /// <summary>
        ///     Indica si la propiedad es de tipo númerico, sea byte, int, decimal o double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsNumericProperty(CustomPropertyInfo customProperty) {
            // IsAssignableFrom on a value type matches only that exact type, so long, short, float
            // and the nullable forms such as int? fall through to FormatType.None here.
            return
                typeof(byte).IsAssignableFrom(customProperty.PropertyType) ||
                typeof(int).IsAssignableFrom(customProperty.PropertyType) ||
                typeof(decimal).IsAssignableFrom(customProperty.PropertyType) ||
                typeof(double).IsAssignableFrom(customProperty.PropertyType);
        }

        /// <summary>
        ///     Indica si la propiedad es de tipo ReadOnly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsReadOnlyProperty(CustomPropertyInfo customProperty) {
            // A column is locked whenever the property is marked read-only, whether or not it has
            // a formula.
            return customProperty.IsReadOnly;
        }
    }
}
