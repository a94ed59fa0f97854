/*
 * Holds one row of cost-account totals arranged as a tree node, which makes it reportable as a
 * work-breakdown row. Unlike CuentaEDC, every value here is held in a plain settable field,
 * including the organization-account Id, responsible person and department, so nothing is derived
 * from linked objects. The parent link is stored as an ITreeEntity, and the report-facing members
 * RenglonPadre and WBSAgrupador read it as another row of this same type. The budgeted,
 * contracted, advanced and direct-cost totals are set from outside and never computed inside this
 * class.
 */
using JalreRex.Commons.Data.Programacion;
using JalreRex.Domain;
using System.ComponentModel;

namespace Opus.Control.Domain.EstructuraDeCostos
{
    public class VistaTotalesCuentaEdc : Entity, ITreeEntity, IWBSReportableEntity<VistaTotalesCuentaEdc, int, TipoRenglon>
    {
        private string fullKey;
        /// <summary>
        /// Clave is stored here instead of in the base class, so base.Clave does not see values set
        /// through this property.
        /// </summary>
        private string clave;
        private string responsableEDO;
        private string departamentoEDO;
        /// <summary>
        /// Stored as given, unlike CuentaEDC, which derives it and uses -1 when no account is
        /// linked.
        /// </summary>
        private int cuentaEDOId;
        private string edoGuid;
        private TipoRenglon tipo;
        private ITreeEntity padre;
        /// <summary>
        /// Backs WBS and is independent of workBreakdownStructure, so setting one of the two
        /// properties leaves the other unchanged.
        /// </summary>
        private string wbs;
        private decimal totalPresupuestado;
        private decimal totalContratado;
        private decimal totalAvanzado;
        private decimal totalCostoDirecto;
        private string workBreakdownStructure;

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
        public override string Clave
        {
            get
            {
                return clave;
            }
            set
            {
                clave = value;
            }
        }
        public virtual string ResponsableEDO
        {
            get
            {
                return responsableEDO;
            }
            set
            {
                responsableEDO = value;
            }
        }
        public virtual string DepartamentoEDO
        {
            get
            {
                return departamentoEDO;
            }
            set
            {
                departamentoEDO = value;
            }
        }
        public virtual int CuentaEDOId
        {
            get
            {
                return cuentaEDOId;
            }
            set
            {
                cuentaEDOId = value;
            }
        }
        public virtual string EdoGuid
        {
            get
            {
                return edoGuid;
            }
            set
            {
                edoGuid = value;
            }
        }

        #region ITreeEntity Members

        public virtual int Nivel { get; set; }

        public virtual int LeftIndex { get; set; }

        public virtual int RightIndex { get; set; }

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
        /// Returns -1 when there is no parent; any value assigned is discarded.
        /// </summary>
        public virtual int PadreId
        {
            get { return Padre != null ? Padre.Id : -1; }
            set { }
        }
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

        public virtual decimal TotalPresupuestado
        {
            get
            {
                return totalPresupuestado;
            }
            set
            {
                totalPresupuestado = value;
            }
        }

        public virtual decimal TotalContratado
        {
            get
            {
                return totalContratado;
            }
            set
            {
                totalContratado = value;
            }
        }

        public virtual decimal TotalAvanzado
        {
            get
            {
                return totalAvanzado;
            }
            set
            {
                totalAvanzado = value;
            }
        }

        public virtual decimal TotalCostoDirecto
        {
            get
            {
                return totalCostoDirecto;
            }
            set
            {
                totalCostoDirecto = value;
            }
        }

        /// <summary>
        /// Kept separate from WorkBreakdownStructure; WBSAgrupador reads this property on the
        /// parent row.
        /// </summary>
        public virtual string WBS
        {
            get
            {
                return wbs;
            }
            set
            {
                wbs = value;
            }
        }

        public virtual string WBSAgrupador
        {
            get
            {
                // A root row has no grouping row, so its grouping code is null rather than an
                // empty string.
                if (RenglonPadre == null)
                {
                    return null;
                }

                return this.RenglonPadre.WBS;
            }
        }

        [DisplayName("Agrupador")]
        public virtual VistaTotalesCuentaEdc RenglonPadre
        {
            // This cast throws InvalidCastException if Padre holds an ITreeEntity of another type,
            // so parents assigned to these rows must be rows of this same type.
            get { return (VistaTotalesCuentaEdc)this.Padre; }
        }

        public virtual int Oid
        {
            // Mirrors Id under the name the report interface exposes.
            get { return Id; }
        }

        public virtual string BarraPeriodo
        {
            // Always empty, so this row type never supplies a period bar.
            get { return ""; }
        }

        /// <summary>
        /// A plain stored count; nothing in this class keeps it in step with the actual children.
        /// </summary>
        public virtual int NumHijos
        {
            get;
            set;
        }

        #endregion
    }
}
