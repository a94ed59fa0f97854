namespace JalreRex.Commons.Services.DataBackup
{
    /// <summary>
    /// Tipo de una obra (su nombre).
    /// </summary>
    public class Obratipoobra
    {
        public string Nombre { get; set; }
    }
}
