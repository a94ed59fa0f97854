namespace JalreRex.Presentation
{
    /// <summary>
    /// Marcas que un texto de renglón lleva en lugar de un salto de línea, al principio (BOL) o
    /// al final (EOL) de una línea.
    /// </summary>
    public static class MarcasRegionales
    {
        public const string BOL = "[BOL]";

        public const string EOL = "[EOL]";
    }
}
