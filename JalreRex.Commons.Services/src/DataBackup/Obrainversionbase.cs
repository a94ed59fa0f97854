namespace JalreRex.Commons.Services.DataBackup
{
    /// <summary>
    /// Obra de una obra de licitación; la de tipo "Escalatoria..." nombra la base que se respalda.
    /// </summary>
    public class Obrainversionbase
    {
        public string Nombre { get; set; }

        public Obratipoobra Obratipoobra { get; set; }
    }
}
