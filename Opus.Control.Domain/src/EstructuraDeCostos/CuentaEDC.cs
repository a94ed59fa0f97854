/*
 * Models a cost-structure account as a tree node that is linked to an organization-structure
 * account, copying that account's responsible person and department. Assigning CuentaEdo is the
 * only way to change those two copied values. Changing Clave clears the cached FullKey, so
 * whatever builds full keys has to set it again afterwards. CreateRootNode produces the grouping
 * node that sits at the top of the tree.
 */
using JalreRex.Domain;
using Opus.Control.Domain.EstructuraDeOrganizacion;

namespace Opus.Control.Domain.EstructuraDeCostos
{
    public class CuentaEDC : Entity, ITreeEntity
    {
        /// <summary>
        /// Holds the linked organization account; the two fields below are copies taken from it at
        /// the moment it is assigned.
        /// </summary>
        private CuentaEDO claveEDO;
        private string responsableEDO;
        private string departamentoEDO;
        private string fullKey;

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
                return base.Clave;
            }
            set
            {
                base.Clave = value;
                // Clearing the cached key here keeps a FullKey built from the old Clave from
                // surviving a rename.
                fullKey = null;
            }
        }
        public virtual CuentaEDO CuentaEdo
        {
            get
            {
                return claveEDO;
            }
            set
            {
                claveEDO = value;
                if (claveEDO != null)
                {
                    // These values are copied once, so later edits to the linked account's
                    // Responsable or Departamento show here only after CuentaEdo is assigned
                    // again.
                    responsableEDO = claveEDO.Responsable;
                    departamentoEDO = this.claveEDO.Departamento;
                }
                else
                {
                    // With no linked account, both copies become empty strings rather than null.
                    responsableEDO = string.Empty;
                    departamentoEDO = string.Empty;
                }
            }
        }
        public virtual int CuentaEDOId
        {
            get
            {
                // Returns -1 when no account is linked, so a missing link never surfaces as a real
                // Id.
                if (CuentaEdo != null)
                {
                    return CuentaEdo.Id;
                }
                return -1;
            }
            protected set { }
        }
        public virtual string ResponsableEDO
        {
            get
            {
                return responsableEDO;
            }
            // Any value assigned here is discarded; the getter returns only what CuentaEdo last
            // copied.
            set { }
        }
        public virtual string DepartamentoEDO
        {
            get
            {
                return departamentoEDO;
            }
            set { }
        }
        public static CuentaEDC CreateRootNode()
        {
            // Left 1 and Right 2 give a node with no descendants (Right equals Left + 1), and
            // Nivel -1 places it above level zero.
            return new CuentaEDC()
            {
                Tipo = TipoRenglon.Agrupador,
                LeftIndex = 1,
                RightIndex = 2,
                Nivel = -1
            };
        }

        #region ITreeEntity Members

        public virtual int Nivel { get; set; }

        public virtual int LeftIndex { get; set; }

        public virtual int RightIndex { get; set; }

        public virtual TipoRenglon Tipo { get; set; }

        public virtual ITreeEntity Padre { get; set; }
        public virtual int PadreId
        {
            // Returns -1 when there is no parent, which is the case for the root node.
            get { return Padre != null ? Padre.Id : -1; }
            set { }
        }
        public virtual string WorkBreakdownStructure { get; set; }

        #endregion

        public virtual int IdOdoo { get; set; }

    }
}
