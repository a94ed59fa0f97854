/*
 * Subfamilia is a domain object that ties a name to a Familia and carries an Oid; its name is
 * trimmed on every read. SubfamiliaStruct only pairs a family name and a subfamily name as plain
 * strings, with no trimming.
 */
namespace Opus.BusinessDomain.Recursos
{
    public class Subfamilia : IDomainObject
    {
        private string nombre;
        
        public Subfamilia()
        {
            Nombre = string.Empty;
            Familia = null;
        }
        
        public Subfamilia(Familia familia, string nombre)
        {
            this.Nombre = nombre;
            this.Familia = familia;
        }
        
        /// <summary>
        /// Shows the trimmed name, so a null name gives a null string.
        /// </summary>
        public override string ToString()
        {
            return Nombre;
        }
        
        #region IDomainObject Members

        public virtual int Oid { get; set; }

        #endregion

        #region ISubfamilia Members

        public virtual string Nombre
        {
            // Each read trims the stored value while the field keeps what was set: setting " Acero
            // " reads back "Acero", and null stays null.
            get { return nombre == null ? null : nombre.Trim(); }
            set { nombre = value; }
        }

        public virtual Familia Familia { get; set; }

        #endregion
    }

    public class SubfamiliaStruct
    {
        public SubfamiliaStruct(string nombreDeFamilia, string nombreDeSubfamilia)
        {
            nombreFamilia = nombreDeFamilia;
            nombreSubfamilia = nombreDeSubfamilia;
        }
        public string nombreFamilia 
        {
            get;
            set; 
        }
        public string nombreSubfamilia 
        {
            get;
            set; 
        }
    }
}
