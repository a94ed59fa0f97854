namespace Opus.Modulo1
{
    /// <summary>
    /// Ajustes del usuario: los grupos de opciones bajo los que la ventana principal guarda cada
    /// elección (IMainForm.SetOptionAjuste).
    /// </summary>
    public static class AjustesUsuario
    {
        public enum GrupoOpciones
        {
            Tramite
        }
    }
}
