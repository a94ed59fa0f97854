using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.BusinessDomain.ProgramaDeObra
{
    /// <summary>
    /// Vinculo de dependencia entre dos actividades 
    /// </summary>
    public class Vinculo : IDomainObject, IVinculo<RenglonDePresupuesto, Vinculo, RecursoComponente>
    {
        string tipoString;

        /// <summary>
        /// Constructor para NHibernate
        /// </summary>
        public Vinculo(){}

        /// <summary>
        /// Constructor para un nuevo vinculo
        /// </summary>
        /// <param name="renglonInicio">Renglón de inicio para el vinculo</param>
        /// <param name="renglonFin">Renglón fin para el vinculo</param>
        /// <param name="tipo">Tipo de vinculo</param>
        public Vinculo(RenglonDePresupuesto renglonInicio, RenglonDePresupuesto renglonFin, TipoDeVinculo tipo)
        {
            // Constructor used when the link is created in the application; NHibernate uses the
            // empty constructor.
            RenglonInicio = renglonInicio;
            RenglonFin = renglonFin;
            Tipo = tipo;
        }

        #region Miembros de IIdDomainObject

        /// <summary>
        /// Permite obtener el identificador persistente de la entidad  
        /// </summary>
        public virtual int Oid { get; set; }
        #endregion

        #region Miembros de IVinculo<RenglonDePresupuesto,Vinculo>

        /// <summary>
        /// Obtiene o establece el renglon de inicio
        /// </summary>
        public virtual RenglonDePresupuesto RenglonInicio { get; set; }

        /// <summary>
        /// Obtiene o establece el renglon fin
        /// </summary>
        public virtual RenglonDePresupuesto RenglonFin { get; set; }

        /// <summary>
        /// Tipo del vinculo
        /// </summary>
        public virtual TipoDeVinculo Tipo { get; set; }

        /// <summary>
        /// Obtiene o establece el atributo aplazamiento del vinculo
        /// </summary>
        public virtual decimal Aplazamiento { get; set; }

        /// <summary>
        /// Obtiene o establece el tipo de vinculo en una cadena
        /// </summary>
        public virtual string TipoString
        {
            get
            {
                // An unmatched Tipo returns the last stored value, which may be one assigned
                // through the setter.
                switch (Tipo)
                {
                    case TipoDeVinculo.InicioInicio:
                        tipoString = "Inicio a inicio (II)";
                        break;
                    case TipoDeVinculo.InicioFin:
                        tipoString = "Inicio a fin (IF)";
                        break;
                    case TipoDeVinculo.FinInicio:
                        tipoString = "Fin a inicio (FI)";
                        break;
                    case TipoDeVinculo.FinFin:
                        tipoString = "Fin a fin (FF)";
                        break;
                }
                return tipoString;
            }
            set { tipoString = value; }
        }

        /// <summary>
        /// Cadena construida a base de los aplazamientos
        /// </summary>
        public virtual string CadenaAplazamiento { get; set; }

        /// <summary>
        /// Cadena que hace referencia a la dependencia de los elementos
        /// </summary>
        public virtual string TipoDependencia { get; set; }

        /// <summary>
        /// Clave auxiliar
        /// </summary>
        public virtual string ClaveAux { get; set; }

        /// <summary>
        /// Descripcion auxiliar
        /// </summary>
        public virtual string DescripcionAux { get; set; }
        #endregion
    }
}
