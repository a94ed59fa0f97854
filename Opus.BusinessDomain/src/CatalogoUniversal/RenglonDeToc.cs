using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.CatalogoUniversal
{
    /// <summary>
    /// Representa un renglón del Catalogo Universal
    /// </summary>
    public class RenglonDeToc : IDomainObject
    {
        private UnidadMedida unidad;
        private string descripcion;
        private string clave;
        private string claveUsuario;
        private string claveToc;

        public RenglonDeToc()
        {
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="RenglonDeToc"/> dependiendo de los parametros recibidos.
        /// </summary>
        /// <param name="oid">Identificador unico para este renglón.</param>
        /// <param name="parent">Renglon del cual parte este renglon.</param>
        /// <param name="claveToc">Clave para representar TOC.</param>
        /// <param name="tipoRenglon">Tipo de renglon a crear.</param>
        /// <param name="nivel">Nivel en el que se encuentra el renglon.</param>
        /// <param name="claveStr">Clave para representar este renglon de manera unica.</param>
        public RenglonDeToc(int oid, RenglonDeToc parent, string claveToc, TipoDeRenglonToc tipoRenglon, int nivel, string claveStr)
        {
            this.Oid = oid;
            this.Parent = parent;
            // TipoRenglon is assigned before ClaveToc, so the root exemption in the setter sees
            // the row's own type.
            this.TipoRenglon = tipoRenglon;
            this.ClaveToc = claveToc;
            this.Nivel = nivel;
            this.Clave = claveStr;
        }

        /// <summary>
        /// Identificador único del renglon
        /// </summary>
        public virtual int Oid { get; set; }

        /// <summary>
        /// Índice izquierdo en el recorrido del arbol. Ver https://en.wikipedia.org/wiki/Nested_set_model
        /// </summary>
        public virtual int LeftIndex { get; set; }

        /// <summary>
        /// Índice derecho en el recorrido del arbol. Ver https://en.wikipedia.org/wiki/Nested_set_model
        /// </summary>
        public virtual int RightIndex { get; set; }

        /// <summary>
        /// Nivel en el que se encuentra este renglón dentro del árbol.
        /// </summary>
        public virtual int Nivel { get; set; }

        /// <summary>
        /// Tabla de concepto a la cual este renglón pertenece
        /// </summary>
        public virtual TablaDeConceptos TablaDeConceptos { get; set; }

        /// <summary>
        /// El renglon del cual parte este renglon.
        /// </summary>
        public virtual RenglonDeToc Parent { get; set; }

        /// <summary>
        /// Clave utilizada para representar TOC.
        /// </summary>
        public virtual string ClaveToc
        {
            get
            {
                return this.claveToc;
            }
            set
            {
                // A null assignment is ignored, so the previous key is kept rather than cleared.
                if (value == null) return;
                // Root rows keep the full key; every other row is cut to its first five
                // characters, e.g. "ABCDEFG" becomes "ABCDE".
                if (this.TipoRenglon == TipoDeRenglonToc.Raiz)
                {
                    this.claveToc = value;
                    return;
                }
                if (value.Length <= 5)
                {
                    this.claveToc = value;
                    return;
                }
                this.claveToc = value.Substring(0, 5);
            }
        }

        /// <summary>
        /// Clave de recurso utilizada cuando este renglon es un recurso de tipo concepto del catalogo universal.
        /// La clave es compartida con <see cref="RecursoConcepto"/>
        /// </summary>
        public virtual string Clave
        {
            // When a concept is attached it is the source of truth; the local field is only
            // returned for rows without a concept.
            get
            {
                if (Concepto != null)
                    return Concepto.Clave;
                else
                    return this.clave;
            }
            // Both the concept and the local field are written, so the value survives if the
            // concept is later detached.
            set
            {
                if (Concepto != null)
                    Concepto.Clave = value;
                this.clave = value;
            }
        }

        /// <summary>
        /// Unidad de medida utilizada cuando este renglon es un recurso de tipo concepto del catalogo universal.
        /// la unidad de medida es compartida con <see cref="RecursoConcepto"/>
        /// </summary>
        public virtual UnidadMedida Unidad {
            get
            {
                if (Concepto != null)
                    return Concepto.Unidad;
                else
                    return this.unidad;
            }
            set
            {
                if (Concepto != null)
                    Concepto.Unidad = value;
                this.unidad = value;
            }
        }

        /// <summary>
        /// Descripción del concepto del catalogo universal.
        /// </summary>
        public virtual string Descripcion
        {
            get
            {
                if(Concepto!=null)
                    return Concepto.Descripcion;
                else
                    return this.descripcion;
            }
            set
            {
                if (Concepto != null)
                    Concepto.Descripcion = value;
                this.descripcion = value;
            }
        }

        /// <summary>
        /// Tipo de renglon de este registro del catalogo universal.
        /// </summary>
        public virtual TipoDeRenglonToc TipoRenglon { get; set; }

        /// <summary>
        /// Recurso del catalogo universal, sólo para el caso de renglones de tipo concepto.
        /// </summary>
        public virtual RecursoConcepto Concepto { get; set; }

        /// <summary>
        /// Costo directo de la unidad del concepto, o 0 en caso de ser una partida o un subnivel, o en caso de no cargar bien el concepto.
        /// </summary>
        public virtual decimal CostoDirecto
        {
            get
            {
                if (Concepto != null)
                    return Concepto.CostoUnitario;
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Comentarios que se le hayan incorporado al concepto del catalogo universal.
        /// </summary>
        public virtual string Comentarios
        {
            get
            {
                if (this.Concepto != null)
                {
                    return this.Concepto.Comentarios;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Clave propia del usuario con la que se identifica al concepto.
        /// </summary>
        public virtual string ClaveUsuario {
            get
            {
                if (Concepto != null)
                    return Concepto.ClaveUsuario;
                return this.claveUsuario;
            }
            set
            {
                if (Concepto != null)
                    Concepto.ClaveUsuario = value;
                this.claveUsuario = value;
            }
        }

        /// <summary>
        /// Nombre de la familia a la que pertenece el concepto.
        /// </summary>
        public virtual string Familia
        {
            get
            {
                if (this.Concepto != null)
                {
                    return Concepto.Familia;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Regenera el valor de Clave para los renglones de tipo concepto generando una clave de TOC.
        /// </summary>
        public virtual void RegenerarClave()
        {
            // Only concept rows get a generated key; other row types keep whatever Clave they had.
            if (TipoRenglon == TipoDeRenglonToc.Concepto)
            {
                Clave = ObtenerClaveToc();
            }
        }

        /// <summary>
        /// Calcula la clave de TOC en base a las claves de los padres requeridas.
        /// </summary>
        /// <returns></returns>
        private string ObtenerClaveToc()
        {
            string result = string.Empty;
            // Only levels 3 and 4 produce a key; any other level yields an empty string, which
            // then overwrites Clave.
            switch (Nivel)
            {
                case 3:
                    // Level 3 needs a parent and a grandparent; a missing ancestor throws
                    // NullReferenceException. Example: grandparent "AB", parent "CD", own "EF"
                    // gives "ABCDEF".
                    result = string.Format("{0}{1}{2}", ObtenerNemonico(Parent.Parent.ClaveToc), ObtenerNemonico(Parent.ClaveToc), ClaveToc);
                    break;
                case 4:
                    // Level 4 joins three ancestor mnemonics and the row's own key, so three
                    // levels of Parent must be present.
                    result = string.Format("{0}{1}{2}{3}", ObtenerNemonico(Parent.Parent.Parent.ClaveToc), ObtenerNemonico(Parent.Parent.ClaveToc), ObtenerNemonico(Parent.ClaveToc), ClaveToc);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Obtiene el Nemonico para un nivel otorgado.
        /// </summary>
        /// <param name="clave"></param>
        /// <returns></returns>
        private static string ObtenerNemonico(string clave)
        {
            // A null or empty ancestor key contributes nothing to the concatenated key.
            if (string.IsNullOrEmpty(clave))
                return string.Empty;
            if (clave.Length > 5)
                return clave.Substring(0, 5);
            return clave;
        }
    }
}
