namespace JalreRex.Presentation
{
    using System.Collections.Generic;

    /// <summary>
    /// Traducciones de los nombres de columna a los títulos que se muestran; un nombre sin
    /// traducción se muestra con el título de su columna.
    /// </summary>
    public class LocalizationDictionary
    {
        public static LocalizationDictionary Instance { get; } = new LocalizationDictionary();

        public IDictionary<string, string> Translations { get; } = new Dictionary<string, string>();
    }
}
