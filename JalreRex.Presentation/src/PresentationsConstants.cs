/*
 * Holds shared string constants. FileFilters.Default is a file-dialog filter that offers .xml
 * files first, then all files.
 */
namespace JalreRex.Presentation
{
    public static class PresentationsConstants
    {
        public static class FileFilters
        {
            public const string Default = "Presentaciones (*.xml)|*.xml|Todos los archivos (*.*)|*.*";
        }
    }
}
