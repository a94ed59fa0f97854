/*
 * Holds a deduction line attached to a parent IDesglosable, with a type, a description and an
 * amount read back at the currency precision of the culture format resolved at construction.
 */
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Domain;
using Jalrerex.Container;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Contratos
{
    public class ComponenteDeduccion : Entity, IComponente
    {
        private readonly ICultureFormat opusCultureFormat;
        private IDesglosable entidadPadre;
        private TipoDeduccion tipoDeduccion;
        private decimal importe;
        private string descripcion;

        public ComponenteDeduccion()
        {
            // Resolved from the container on every construction, so the container must be
            // configured before any instance is created.
            this.opusCultureFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
        }

        public virtual IDesglosable EntidadPadre
        {
            get { return this.entidadPadre; }
            set { this.entidadPadre = value; }
        }

        public virtual int PadreId
        {
            // Dereferences EntidadPadre, which must be assigned first.
            get { return this.EntidadPadre.Id; }
        }

        public virtual TipoDeduccion TipoDeduccion
        {
            get { return this.tipoDeduccion; }
            set { this.tipoDeduccion = value; }
        }

        public virtual decimal Importe
        {
            // The raw value is kept and precision is applied on each read, so reads do not
            // compound rounding.
            get { return this.importe.Precision(this.opusCultureFormat.CurrencyDecimalDigits); }
            set { this.importe = value; }
        }

        public virtual string Descripcion
        {
            get { return this.descripcion; }
            set { this.descripcion = value; }
        }

        public virtual string Nombre
        {
            get
            {
                // Without a type there is no name, so an empty string is returned.
                if (this.TipoDeduccion == null)
                    return string.Empty;

                return this.TipoDeduccion.Nombre;
            }
        }
    }
}
