using JalreRex.Domain;
using System.ComponentModel;
using JalreRex.Commons;
using JalreRex.Commons.Data.Programacion;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.EstructuraDeOrganizacion
{
    /// <summary>
    /// Representa a una clave presupuestal en una <c>EDO</c> (Género, categoría, partida, mano de obra, servicio).
    /// </summary>
    /// <see cref="EstructuraDeOrganizacion"/>
    public class CuentaEDO : Entity, ITreeEntity, IWBSReportableEntity<CuentaEDO, int, TipoRenglon>
    {
        #region Attributes
        private string fullKey;

        private string responsable;

        private string departamento;

        private string puesto;

        private int nivel;

        private int leftIndex;

        private int rightIndex;

        private TipoRenglon tipo;

        private ITreeEntity padre;

        private string workBreakdownStructure;

        private string usuario;

        private string wbs;
        #endregion
        #region OTHER PROPERTIES

        /// <summary>
        /// Obtiene o establece el valor usado para los identificadores unicos. Este se establece dependiendo la estructura
        /// </summary>
        public virtual string FullKey 
        {
            get
            {
                return fullKey;
            }
            set
            {
                fullKey = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el código identificador único de la entidad para busquedas.
        /// Aplica para entidades con identificador semántico. Debe ser único cuando menos 
        /// para los miembros de una clase.
        /// </summary>
        public override string Clave
        {
            get 
            { 
                return base.Clave; 
            }
            set
            {
                base.Clave = value;
                // Changing Clave clears the cached FullKey, so a key built from the old Clave is
                // not kept. Nothing in this class rebuilds it, so FullKey stays null until it is
                // assigned again.
                fullKey = null;
            }
        }

        /// <summary>
        /// Obtiene o establece el departamento solo en caso de que el flujo de datos no lo incluya como levl.
        /// </summary>
        public virtual string Departamento
        {
            get
            {
                return departamento;
            }
            set
            {
                departamento = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el puesto solo en caso de que el flujo de datos no lo incluya como levl.
        /// </summary>
        public virtual string Puesto
        {
            get
            {
                return puesto;
            }
            set
            {
                puesto = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la persona responsable de este renlón de la estructura organizacional.
        /// </summary>
        public virtual string Responsable
        {
            get
            {
                // Reads never return null: an unset responsible person comes back as an empty
                // string, while the stored field can still be null.
                return responsable ?? string.Empty;
            }
            set
            {
                responsable = value;
            }
        }

        /// <summary>
        /// Crea el nodo raíz de la estructura.
        /// </summary>
        /// <returns></returns>
        public static CuentaEDO CreateRootNode()
        {
            // In nested-set numbering, a lone node spans LeftIndex 1 to RightIndex 2. Each
            // descendant added later widens the root's range by 2. For example, a root with one
            // child becomes 1 to 4, with the child at 2 to 3. Nivel -1 puts the root one level
            // above the first real level, so its children sit at level 0.
            return new CuentaEDO() { Tipo = TipoRenglon.Agrupador, LeftIndex = 1, RightIndex = 2, Nivel = -1 };
        }
        #endregion

        #region ITreeEntity Members

        /// <summary>
        /// Obtiene o establece el valor de la propiedad <c>Nivel</c>.
        /// </summary>
        public virtual int Nivel
        {
            get
            {
                return nivel;
            }
            set
            {
                nivel = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el valor de la propiedad <c>LeftIndex</c>.
        /// </summary>
        public virtual int LeftIndex
        {
            get
            {
                return leftIndex;
            }
            set
            {
                leftIndex = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el valor de la propiedad <c>RightIndex</c>.
        /// </summary>
        public virtual int RightIndex
        {
            get
            {
                return rightIndex;
            }
            set
            {
                rightIndex = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el valor de la propiedad <c>Tipo</c>.
        /// </summary>
        public virtual TipoRenglon Tipo
        {
            get
            {
                return tipo;
            }
            set
            {
                tipo = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la propiedad <c>Padre</c>.
        /// </summary>
        public virtual ITreeEntity Padre
        {
            get
            {
                return padre;
            }
            set
            {
                padre = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el campo ID del padre de la propiedad <c>PADRE</c>.
        /// </summary>
        public virtual int PadreId
        {
            get
            {
                // When there is no parent this returns -1, so -1 marks the root.
                if (this.Padre != null)
                {
                    return this.Padre.Id;
                }
                return -1;
            }
            // The setter discards the value. The parent id always comes from Padre.
            set
            {
            }
        }
        #endregion

        #region IReportableEntity Members

        /// <summary>
        /// Obtiene o establece el parámetro que le configura en el WBS,
        /// aunque este no se reporta, aún este parámetro si será utilizado para la reporatibilidad
        /// en cubos y pivotes.
        /// </summary>
        public virtual string WorkBreakdownStructure
        {
            get
            {
                return workBreakdownStructure;
            }
            set
            {
                workBreakdownStructure = value;
            }
        }
        #endregion

        #region IWBSReportableEntity Members

        /// <summary>
        /// Obtiene o establece el valor de la propiedad <c>Usuario</c>.
        /// </summary>
        public virtual string Usuario
        {
            get
            {
                return usuario;
            }
            set
            {
                usuario = value;
            }
        }
        #endregion

        #region Versión HACK para la estructura jerárquica
        /// <summary>
        /// WBS (parte no reportable) para la entidad siendo valuada.
        /// </summary>
        public virtual string WBS
        {
            get
            {
                return this.wbs;
            }
            set
            {
                this.wbs = value;
            }
        }

        /// <summary>
        /// Obtiene el WBS de la entidad agrupadora de la entidad (READ ONLY).
        /// </summary>
        public virtual string WBSAgrupador
        {
            get
            {
                // When there is no parent this yields null rather than an empty WBS, so callers
                // must handle null.
                if (this.RenglonPadre == null)
                {
                    return null;
                }
                return this.RenglonPadre.WBS;
            }
        }

        /// <summary>
        /// Obtiene la entidad agrupadora de la entidad.
        /// </summary>
        [DisplayName("Agrupador")]
        public virtual CuentaEDO RenglonPadre
        {
            get
            {
                // This is a direct cast, not an "as" conversion. It throws InvalidCastException if
                // Padre is an ITreeEntity of some other type, so the parent of a CuentaEDO must
                // itself be a CuentaEDO. A null Padre passes through as null.
                return (CuentaEDO)this.Padre;
            }
        }

        /// <summary>
        /// Obtiene el Objeto ID.
        /// </summary>
        public virtual int Oid
        {
            get
            {
                return this.Id;
            }
        }

        /// <summary>
        /// Obtiene la barra de periodo.
        /// </summary>
        public virtual string BarraPeriodo
        {
            get
            {
                // This property always returns an empty string.
                return "";
            }
        }

        /// <summary>
        /// Obtiene o establece el número de hijos directos que tiene el renglón.
        /// </summary>
        public virtual int NumHijos
        {
            get
            {
                return this.numHijos;
            }
            // The value is stored as given. Nothing here keeps it in step with the children that
            // actually exist, so whoever changes the tree must update it.
            set
            {
                this.numHijos = value;
            }
        }

        private int numHijos;
        #endregion

        #region Constructores y Parsers
        /// <summary>
        /// Crea una instancia de tipo <c>CuentaEDO</c>
        /// </summary>
        public CuentaEDO()
        {
        }
        #endregion
    }
}
