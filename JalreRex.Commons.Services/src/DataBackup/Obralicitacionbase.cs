namespace JalreRex.Commons.Services.DataBackup
{
    using System.Collections.Generic;

    /// <summary>
    /// Obra de licitación de una base de obras de ajuste, con sus obras.
    /// </summary>
    public class Obralicitacionbase
    {
        public int Id { get; set; }

        public IList<Obrainversionbase> Obras { get; } = new List<Obrainversionbase>();
    }
}
