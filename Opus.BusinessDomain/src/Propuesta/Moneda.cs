using System;

namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Determina un tipo de moneda empleada para la realización 
    /// de cálculos en un proyecto de propuesta.
    /// 
    /// La clase provee facilidades básicas para conversiones 
    /// de monedas aplicadas en la propuesta. Factores sobrecostos, 
    /// importes en hojas de presupuesto, precios unitarios en cualquier
    /// de sus formas, etc. Todos hacen uso de estas facilidades.
    /// </summary>
    public class Moneda 
    {
        private string abreviacion;
        private decimal tipoDeCambio;

        public Moneda()
        {

        }

        public Moneda(string codigo) : this()
        {
            abreviacion = codigo;
        }

        /// <summary>
        /// Copies the fields one by one but not Oid or Indice, so the copy does not compare equal
        /// to the original.
        /// </summary>
        public Moneda(Moneda moneda) : this()
        {
            this.Abreviacion = moneda.Abreviacion;
            this.Fraccion = moneda.Fraccion;
            this.Nombre = moneda.Nombre;
            this.Simbolo = moneda.Simbolo;
            this.TipoDeCambio = moneda.TipoDeCambio;
            this.ParentConfiguracion = moneda.ParentConfiguracion;
        }

        public virtual int Oid { get; set; }

        public virtual short Indice { get; set; }

        /// <summary>The currency's slot: 0 base (work), 1 national, 2 foreign.</summary>
        public virtual int Id => Indice;

        public virtual string Abreviacion
        {
            get
            {
                return abreviacion;
            }
            set
            {
                abreviacion = value;
            }
        }

        public virtual string Fraccion { get; set; }
        public virtual string Nombre { get; set; }
        public virtual string Simbolo { get; set; }

        public virtual decimal TipoDeCambio
        {
            get
            {
                return tipoDeCambio;
            }
            set
            {
                // Negative exchange rates are stored as zero. An amount converted to this currency
                // then becomes 0 instead of changing sign.
                tipoDeCambio = value <= decimal.Zero 
					? decimal.Zero : value;
            }
        }

        public virtual ConfiguracionMoneda ParentConfiguracion { get; set; }

        /// <summary>
        /// Crea la moneda predeterminada MXN (Moneda Nacional), 
        /// usada como moneda base, con tipo de cambio 1.
        /// </summary>
        public static Moneda CrearMonedaPredeterminada()
        {
            return Moneda.CrearMoneda("MXN");
        }

        /// <summary>
        /// Returns null when given null. Unlike Clonar, this copies through ClonadorDeObjetos.
        /// </summary>
        public static Moneda ClonarMoneda(Moneda moneda)
        {
            Moneda monedaDestino = null;

            if (moneda != null)
            {
                monedaDestino = new Moneda();
                ClonadorDeObjetos.Copy(moneda, monedaDestino);
            }

            return monedaDestino;
        }

        public static Moneda CrearMoneda(string codigo)
        {
            // Every currency starts with an exchange rate of 1. Codes other than MXN and USD get
            // only an abbreviation, with no name, symbol or fraction.
            Moneda moneda = new Moneda { TipoDeCambio = 1.00m };
            switch (codigo)
            {
                case "MXN":
                    moneda.Nombre = "PESOS";
                    moneda.Simbolo = "$";
                    moneda.Abreviacion = codigo;
                    moneda.Fraccion = "/100";
                    break;
                case "USD":
                    moneda.Nombre = "DÓLARES";
                    moneda.Simbolo = "USD$";
                    moneda.Abreviacion = codigo;
                    moneda.Fraccion = "/100";
                    break;
                default:
                    moneda.Abreviacion = codigo;
                    break;
            }
            return moneda;
        }

        public virtual Moneda Clonar()
        {
            return new Moneda(this);
        }

        /// <summary>
        /// Muestra el nombre de la moneda.
        /// </summary>
        public override string ToString()
        {
            return this.Nombre;
        }

        /// <summary>
        /// Two currencies are equal when their Oid values match. Unsaved currencies that share the
        /// default Oid of 0 therefore all count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (Object.ReferenceEquals(this, obj)) return true;
            if (this.GetType() != obj.GetType()) return false;

            Moneda otraMoneda = obj as Moneda;
            return otraMoneda != null && this.Oid == otraMoneda.Oid;
        }

        public override int GetHashCode()
        {
            return this.Oid.GetHashCode();
        }

        public bool TieneElMismoNombre(Moneda otra)
        {
            if (otra == null) return false;
            if (object.ReferenceEquals(this, otra)) return true;

            // The name comparison ignores accents under the current culture, so "DOLARES" matches
            // "DÓLARES".
            return string.Compare(this.Nombre, otra.Nombre,
                System.Globalization.CultureInfo.CurrentCulture,
                System.Globalization.CompareOptions.IgnoreNonSpace) == 0;
        }

		/// <summary>
		/// Convierte el 'importe' proveniente desde la moneda base a esta moneda.
		/// </summary>
		public decimal ConvertToSelf(decimal importe)
		{
			// A zero rate returns 0 instead of throwing on division. With a rate of 20, an amount
			// of 100 becomes 5.
			return tipoDeCambio == 0m ? 0m : importe / TipoDeCambio; 
		}

		/// <summary>
		/// Convierte el 'importe' perteneciente a esta moneda hacia la moneda base.
		/// </summary>
		public decimal ConvertToBase(decimal importe)
		{
			// With a rate of 20, an amount of 5 becomes 100 in the base currency.
			return importe * TipoDeCambio;
		}
    }
}
