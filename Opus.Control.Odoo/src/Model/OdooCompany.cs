namespace Opus.Control.Odoo.Model
{
    /// <summary>
    /// Objeto compañía de Odoo.
    /// </summary>
    public class OdooCompany
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id"> Identificador de la empresa. </param>
        /// <param name="name"> Nombre de la empresa. </param>
        /// <param name="currencyId"> Identificador de la moneda. </param>
        /// <param name="currency"> Nombre de la moneda. </param>
        public OdooCompany(int id, string name, int currencyId, string currency)
        {
            Id = id;
            Name = name;
            CurrencyId = currencyId;
            Currency = currency;
        }
        #endregion Constructor

        #region Propiedades

        /// <summary>
        /// Identificador.
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// Nombre.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Identificador de la moneda.
        /// </summary>
        public int CurrencyId { get; }

        /// <summary>
        /// Moneda.
        /// </summary>
        public string Currency { get; }
        #endregion Propiedades

        #region Métodos

        /// <summary>
        /// ToString.
        /// </summary>
        /// <returns> String que representa al objeto. </returns>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// GetHashCode.
        /// </summary>
        /// <returns> Código de hash. </returns>
        public override int GetHashCode()
        {
            // The hash mixes the same four fields that Equals compares, so equal companies hash
            // alike; a null Name or Currency throws here.
            return Name.GetHashCode() ^ Id.GetHashCode() ^ Currency.GetHashCode() ^ CurrencyId.GetHashCode();
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj"> Objeto a comparar. </param>
        /// <returns> Un booleano con el resultado de la comparación. </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj == this)
            {
                return true;
            }

            // An exact type match is required, so a subclass instance is never equal to a base
            // OdooCompany.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            if (!(obj is OdooCompany odooCompany))
            {
                return false;
            }

            // Name and currency are compared case-sensitively, using ordinal string equality.
            return this.Name.Equals(odooCompany.Name) && this.Currency.Equals(odooCompany.Currency) && this.Id == odooCompany.Id && this.CurrencyId == odooCompany.CurrencyId;
        }
        #endregion Métodos
    }
}
