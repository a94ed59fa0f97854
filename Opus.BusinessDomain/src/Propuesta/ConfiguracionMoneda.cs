namespace Opus.BusinessDomain.Propuesta
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Jalrerex.Commons.Data.Atributos;

  /// <summary>
  /// Define una instancia con la informacion para trabajar con la configuracion de las monedas.
  /// </summary>
  public class ConfiguracionMoneda : IDomainObject
  {
    private IList<Moneda> monedasUtilizadas;
    /// <summary>
    /// There are exactly three slots. Index 0 is the base currency, and indices 1 and 2 are the
    /// alternate currencies.
    /// </summary>
    private Moneda[] monedasPropuesta = new Moneda[3];

    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="ConfiguracionMoneda"/>.
    /// </summary>
    public ConfiguracionMoneda()
    {
    }

    /// <summary>
    /// Obtiene o asigna el ID de la configuración de las monedas usadas por la propuesta.
    /// </summary>
    public virtual int Oid { get; set; }

    /// <summary>
    /// Obtiene o asigna la moneda base.
    /// </summary>
    public virtual Moneda MonedaBase
    {
      get
      {
        if (this.monedasPropuesta[0] == null)
        {
          // Getters fill an empty slot lazily, so reading a currency never returns null. A null
          // assigned through the setter fails in SetMonedaIndice instead.
          this.SetMonedaIndice(Moneda.CrearMonedaPredeterminada(), 0);
        }

        return this.monedasPropuesta[0];
      }

      set
      {
        this.SetMonedaIndice(value, 0);
      }
    }

    /// <summary>
    /// Obtiene o asigna la moneda 1.
    /// </summary>
    public virtual Moneda Moneda1
    {
      get
      {
        if (this.monedasPropuesta[1] == null)
        {
          this.SetMonedaIndice(Moneda.CrearMonedaPredeterminada(), 1);
        }

        return this.monedasPropuesta[1];
      }

      set
      {
        this.SetMonedaIndice(value, 1);
      }
    }

    /// <summary>
    /// Obtiene o asigna la moneda 2.
    /// </summary>
    public virtual Moneda Moneda2
    {
      get
      {
        if (this.monedasPropuesta[2] == null)
        {
          // The third slot defaults to the currency created from "USD", while the first two use
          // the predetermined currency.
          this.SetMonedaIndice(Moneda.CrearMoneda("USD"), 2);
        }

        return this.monedasPropuesta[2];
      }

      set
      {
        this.SetMonedaIndice(value, 2);
      }
    }

    /// <summary>
    /// Matching is exact and case-sensitive, and Moneda1 is checked before Moneda2. Any name that
    /// matches neither falls back to the base currency instead of returning null.
    /// </summary>
    public virtual Moneda ObtenerMonedaPorNombre(string nombreMoneda)
    {
      if (this.Moneda1.Nombre.Equals(nombreMoneda))
      {
        return this.Moneda1;
      }
      else if (this.Moneda2.Nombre.Equals(nombreMoneda))
      {
        return this.Moneda2;
      }

      return this.MonedaBase;
    }

    /// <summary>
    /// Sets the current instance.
    /// </summary>
    /// <param name="moneda">The Moneda.</param>
    /// <param name="indice">The Indice.</param>
    protected virtual void SetMonedaIndice(Moneda moneda, short indice)
    {
      this.monedasPropuesta[indice] = moneda;
      // The currency is tagged with its slot index and its owner. The Monedas setter uses that
      // index to put each currency back into the same slot.
      this.monedasPropuesta[indice].Indice = indice;
      this.monedasPropuesta[indice].ParentConfiguracion = this;
    }

    /// <summary>
    /// Obtiene la lista monedas de la propuesta.
    /// </summary>
    protected virtual IList<Moneda> Monedas
    {
      get
      {
        // Every read rebuilds this list from the three slots, in base, 1, 2 order, and triggers
        // lazy defaults. The list instance is reused, so earlier references see it change.
        if (monedasUtilizadas == null)
        {
          monedasUtilizadas = new List<Moneda>();
        }

        monedasUtilizadas.Clear();

        monedasUtilizadas.Add(MonedaBase);
        monedasUtilizadas.Add(Moneda1);
        monedasUtilizadas.Add(Moneda2);

        return monedasUtilizadas;
      }

      set
      {
        monedasUtilizadas = value;

        foreach (Moneda m in monedasUtilizadas)
        {
          // Null entries are skipped. An Indice outside 0 to 2 throws IndexOutOfRangeException.
          if (m != null)
            monedasPropuesta[m.Indice] = m;
        }
      }
    }

    /// <summary>
    /// Determina si dos configuraciones de monedas son iguales, deja fuera los acentos en la comparacion
    /// </summary>
    /// <param name="configuracionMoneda">The Moneda.</param>
    /// <returns>The Boolean.</returns>
    public virtual bool Equals(ConfiguracionMoneda configuracionMoneda)
    {
      // Only Moneda1 and Moneda2 are compared, and the base currency is ignored. Names are
      // uppercased with the current culture and stripped of accents, so "Dólar" equals "DOLAR". A
      // null argument throws.
      var moneda1 = RemoveDiacritics(this.Moneda1.Nombre.ToUpper());
      var moneda11 = RemoveDiacritics(configuracionMoneda.Moneda1.Nombre.ToUpper());

      var moneda2 = RemoveDiacritics(this.Moneda2.Nombre.ToUpper());
      var moneda22 = RemoveDiacritics(configuracionMoneda.Moneda2.Nombre.ToUpper());

      return moneda1.Equals(moneda11) && moneda2.Equals(moneda22);
    }

    // normaliza la cadena de caracteres 
    // sin acentos
    private static string RemoveDiacritics(string text)
    {
        // FormD splits accented letters into a base letter plus combining marks. The marks are
        // dropped, and FormC then recomposes what remains.
        return
            new string(
                text.Normalize(NormalizationForm.FormD)
                    .Where(ch => CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark)
                    .ToArray()).Normalize(NormalizationForm.FormC);
    }
  }
}
