using System.Collections.Generic;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    /// <summary>
    /// La idea de esta clase es centralizar las propiedades publicas de data
    /// respecto del hecho que hay distintas versiones del análisis y casi
    /// todas son usadas por los reportes que existen a la fecha.
    /// 
    /// En lugar de poner por cada reporte tantas propiedades, una
    /// clase base como esta las ya tiene.
    /// </summary>
    public class DatosReporteAnalisisPrecioUnitarioBase : DatosReporteModulo1
    {
        /// <summary>
        /// Null until set; the constructor creates only the overhead list.
        /// </summary>
        private IList<RenglonDePresupuesto> _concepto;
        private List<Sobrecosto> sobrecosto;
        
        public IList<RenglonDePresupuesto> Concepto
        {
            get
            {
                return this._concepto;
            }
            set
            {
                this._concepto = value;
            }
        }

        public List<Sobrecosto> Sobrecosto
        {
            get
            {
                return this.sobrecosto;
            }
            set
            {
                this.sobrecosto = value;
            }
        }


        /// <summary>
        /// The overhead list starts empty and not null, so a report with no overheads can bind
        /// without a null check.
        /// </summary>
        public DatosReporteAnalisisPrecioUnitarioBase()
        {
            this.sobrecosto = new List<Sobrecosto>(); 
        }
    }


    #region Tipo Explosion Precios Unitarios

    /// <summary>
    /// Explosion data keeps the base concept and overhead lists and adds the component detail
    /// lines.
    /// </summary>
    public class DatosReporteExplosionPrecioUnitario : DatosReporteAnalisisPrecioUnitarioBase
    {

        private List<DetalleExplosionConcepto> componente;

        public List<DetalleExplosionConcepto> Componente
        {
            get
            {
                return componente;
            }
            set
            {
                componente = value;
            }
        }

        /// <summary>
        /// Calling the base constructor first sets up the overhead list, then the component list is
        /// created empty.
        /// </summary>
        public DatosReporteExplosionPrecioUnitario() : base ()
        {
            this.componente = new List<DetalleExplosionConcepto>();
        }
    }

    #endregion

}
