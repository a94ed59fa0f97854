using System;
using JalreRex.Data.Services.UserDefinedFields;

namespace JalreRex.Domain
{    
    /// <summary>
    /// Clase que define un campo definido por el usuario.
    /// </summary>
    public class UserDefinedField : IUserDefinedField 
    {
        /// <summary>
        /// Identificador en la base de datos.
        /// </summary>
        private int id;

        /// <summary>
        /// Tabla de la base de datos a la que pertenece.
        /// </summary>
        private string dbTable;

        /// <summary>
        /// Name of the database table or view that is paired with DatabaseTable. It is stored only;
        /// this class does not read it.
        /// </summary>
        private string dbViewTable;

        /// <summary>
        /// Type name of the data object the field belongs to, stored as text.
        /// </summary>
        private string dataObjectType;

        /// <summary>
        /// Type name of the view data object, paired with DataObjectType.
        /// </summary>
        private string dataObjectViewType;

        /// <summary>
        /// View name, stored as text with no check on it.
        /// </summary>
        private string viewName;

        /// <summary>
        /// Nombre del campo en la base de datos.
        /// </summary>
        private string fieldName;

        /// <summary>
        /// Nombre del campo que se mostrará en los listados.
        /// </summary>
        private string caption;

        /// <summary>
        /// Descripción detallada del campo.
        /// </summary>
        private string description;

        /// <summary>
        /// Tipo de dato en la base de datos relacional.
        /// </summary>
        private string sqlDataType;

        /// <summary>
        /// Longitud máxima del campo.
        /// </summary>
        private string length;

        /// <summary>
        /// Comentarios sobre el campo.
        /// </summary>
        private string comment;

        /// <summary>
        /// Indica si el campo es de sólo lectura porqu se calcula: disabled en inputs y en la SQL Insert y Update.
        /// </summary>
        private bool isCalculated;

        /// <summary>
        /// Fórmula a aplicar (en construcción).
        /// </summary>
        private string formula;

        /// <summary>
        /// indica si el campo actua en sumatorios como por ejemplo en totalización de Facturas 
        /// por campo UDF numérico.
        /// </summary>
        private bool isSummarizing;

        /// <summary>
        /// Formula para restringir la totalización de campos SUMATORIOS.
        /// </summary>
        private string summarizeRestrictionFormula;

        /// <summary>
        /// Identificador de sesión, para manejar los campos noguardables.
        /// </summary>
        private string sessionId;

        /// <summary>
        /// Tipo del dato en el dominio, para construir los objetos y las vistas.
        /// </summary>
        private string domainDataType;

        /// <summary>
        /// String de formato en C#, para mostrar los datos convertidos en texto de una manera estándar.
        /// </summary>
        private string formatString;

        /// <summary>
        /// Obtiene o establece el tipo del dato.
        /// </summary>
        public virtual int Id
        {
            // Database identifier; zero until it is assigned.
            get
            {
                return this.id; 
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre del la tabla de base de datos.
        /// </summary>
        public virtual string DatabaseTable
        {
            get
            {
                return this.dbTable;
            }

            set
            {
                this.dbTable = value;
            }
        }

        /// <summary>
        /// Stored and returned as given. It is null until it is assigned.
        /// </summary>
        public virtual string DatabaseViewTable
        {
            get
            {
                return this.dbViewTable;
            }

            set
            {
                this.dbViewTable = value;
            }
        }

        /// <summary>
        /// Type name kept as text, so a wrong name fails only where it is looked up, not when it is
        /// set.
        /// </summary>
        public virtual string DataObjectType
        {
            get
            {
                return this.dataObjectType;
            }

            set
            {
                this.dataObjectType = value;
            }
        }

        /// <summary>
        /// Same rule as DataObjectType, for the view object.
        /// </summary>
        public virtual string DataObjectViewType
        {
            get
            {
                return this.dataObjectViewType;
            }

            set
            {
                this.dataObjectViewType = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre del la vista de m_view.
        /// </summary>
        public virtual string ViewName
        {
            get
            {
                return this.viewName;
            }

            set
            {
                this.viewName = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre del campo o atributo.
        /// </summary>
        public virtual string FieldName
        {
            get
            {
                return this.fieldName;
            }

            set
            {
                this.fieldName = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre del campo o atributo.
        /// </summary>
        public virtual string Caption
        {
            get
            {
                return this.caption;
            }

            set
            {
                this.caption = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la descripción del campo o atributo.
        /// </summary>
        public virtual string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo del dato.
        /// </summary>
        public virtual string SqlDataType
        {
            // Relational type, kept as free text and not checked against SQL type names.
            get
            {
                return this.sqlDataType; 
            }

            set
            {
                this.sqlDataType = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la longitud del campo en caracteres.
        /// </summary>
        public virtual string Length
        {
            // The length is kept as text, not as a number. Any code that needs a numeric length
            // parses it, and an empty or non-numeric value fails at that point, not here.
            get
            {
                return this.length;
            }

            set
            {
                this.length = value;
            }
        }

        /// <summary>
        /// Obtiene o establece un comentario.
        /// </summary>
        public virtual string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                this.comment = value;
            }
        }

        /// <summary>
        /// Obtiene o establece si es de solo lectura.
        /// </summary>
        public virtual bool IsCalculated
        {
            // When this is true the field is read-only. Per the field's comment, it is left out of
            // inputs and out of SQL Insert and Update.
            get
            {
                return this.isCalculated;
            }

            set
            {
                this.isCalculated = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la fórmula.
        /// </summary>
        public virtual string Formula
        {
            get
            {
                return this.formula;
            }

            set
            {
                this.formula = value;
            }
        }

        /// <summary>
        /// Obtiene o establece si es de resumen.
        /// </summary>
        public virtual bool IsSummarizing
        {
            // When this is true the numeric value takes part in totals.
            // SummarizeRestrictionFormula can limit which values are summed.
            get
            {
                return this.isSummarizing;
            }

            set
            {
                this.isSummarizing = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la fórmula de restricción.
        /// </summary>
        public virtual string SummarizeRestrictionFormula
        {
            // Only relevant when IsSummarizing is true. This class does not check that link.
            get
            {
                return this.summarizeRestrictionFormula;
            }

            set
            {
                this.summarizeRestrictionFormula = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el identificador de sesión.
        /// </summary>
        /// <remarks>
        /// Para guardar temporalmente los UDFs.
        /// </remarks>
        public virtual string SessionId
        {
            // Ties fields that are not saved to a session, to hold them for a while. It is null
            // when none is set.
            get
            {
                return this.sessionId;
            }

            set
            {
                this.sessionId = value;
            }
        }

        /// <summary>
        /// Domain type name used to build objects and views, kept as text.
        /// </summary>
        public virtual string DomainDataType
        {
            get
            {
                return this.domainDataType;
            }

            set
            {
                this.domainDataType = value;
            }
        }

        /// <summary>
        /// C# format string used to show the value as text. Null or empty leaves the standard
        /// formatting.
        /// </summary>
        public virtual string FormatString
        {
            get
            {
                return this.formatString;
            }

            set
            {
                this.formatString = value;
            }
        }

        private UdfData udfData;

        /// <summary>
        /// The editable copy of this field, made on first use.
        /// </summary>
        public virtual UdfData UdfData
        {
            get { return udfData ?? (udfData = new UdfData(this)); }
        }

        public override bool Equals(object obj)
        {
            return true;
        }

        public override int GetHashCode()
        {
            return 0;
        }
    }
}
