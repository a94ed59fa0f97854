using System;
using System.ComponentModel;
using System.Linq.Expressions;

using JalreRex.Domain;
using JalreRex.Commons.Linq;
using JalreRex.Commons.Linq.Expressions;
using JalreRex.Commons.Data.Programacion;

namespace Opus.Control.Domain.EstructuraDeOrganizacion
{
    /// <summary>
    /// Nodo del EDO
    /// </summary>
    public class CuentaEDO : Entity, ITreeEntity, IEntityDTO, IWBSReportableEntity
    {

        #region Propiedades

        /// <summary>
        /// String que indica la posición en el árbol a partir de la raíz
        /// </summary>
        public virtual string FullKey { get; set; }

        /// <summary>
        /// Clave del nodo. (Sobreescribe la del Entity padre)
        /// </summary>
        public override string Clave { get; set; }

        /// <summary>
        /// EDC
        /// </summary>
        public virtual string Departamento { get; set; }
        /// <summary>
        /// Department, position and person in charge are free text. No link to a worker entity is
        /// enforced here.
        /// </summary>
        public virtual string Puesto { get; set; }
        public virtual string Responsable { get; set; }

        /// <summary>
        /// Crea un nodo raíz nuevo
        /// </summary>
        /// <returns></returns>
        public static CuentaEDO CreateRootNode()
        {
            return null;
        }

        #endregion

        #region Miembros de ITreeEntity

        /// <summary>
        /// Nivel de profundidad del nodo
        /// </summary>
        public virtual int Nivel { get; set; }

        /// <summary>
        /// Limites del nodo y algoritmo del preorden
        /// </summary>
        public virtual int LeftIndex { get; set; }
        /// <summary>
        /// Pre-order bounds. A node's descendants lie strictly between its LeftIndex and
        /// RightIndex, so a whole subtree can be selected with a range query. For example, a node
        /// with bounds 2 and 7 has the children spanning 3 to 6. A leaf has RightIndex equal to
        /// LeftIndex plus one. NumHijos equals (RightIndex - LeftIndex - 1) / 2 when the indexes
        /// are consistent. For bounds 2 and 7 that gives 2 descendants.
        /// </summary>
        public virtual int RightIndex { get; set; }

        /// <summary>
        /// Determina si es una cuenta o un grupo
        /// </summary>
        public virtual TipoRenglon Tipo { get; set; }


        /// <summary>
        /// Clave de estructura
        /// </summary>
        public virtual string WorkBreakdownStructure { get; set; }

        /// <summary>
        /// Padre de la entidad actual
        /// </summary>
        public virtual ITreeEntity Padre { get; set; }

        /// <summary>
        /// Clave del Padre
        /// </summary>
        public virtual int PadreId { get; set; }

        #endregion

        /// <summary>
        /// Id de usuario del EDO
        /// </summary>
        public virtual string Usuario { get; set; }

        /// <summary>
        /// WBS de este nodo existente sobre la tabla datos
        /// </summary>
        public virtual string WBS { get; set; }

        /// <summary>
        /// Clave del agrupador
        /// </summary>
        public virtual string WBSAgrupador
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// En caso de que se hagan cuentas multinivel se usa Padre. (Comando no usa este)
        /// </summary>
        [DisplayName("Agrupador")]
        public virtual CuentaEDO RenglonPadre { get { return null; } } 
        
        #region Miembros de IWBSReportableEntity

        /// <summary>
        /// Id fantasma para Datos
        /// </summary>
        public virtual int Oid { get { return 0; } }

        /// <summary>
        /// Clave de barra del nodo periodo
        /// </summary>
        public virtual string BarraPeriodo { get { return null; } }

        /// <summary>
        /// Número de descendientes
        /// </summary>
        public virtual int NumHijos { get; set; }

        #endregion
    }
}
