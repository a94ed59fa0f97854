namespace JalreRex.Windows.Properties
{
    using System.Drawing;

    /// <summary>
    /// Las imágenes de la parte que usan sus diálogos y controles. Sus archivos no existen: son
    /// imágenes en blanco de 16x16 que ocupan su lugar.
    /// </summary>
    public static class Resources
    {
        private static Bitmap blank;

        private static Bitmap Blank
        {
            get { return blank ?? (blank = new Bitmap(16, 16)); }
        }

        public static Bitmap ayuda16
        {
            get { return Blank; }
        }

        public static Bitmap flechaderecha161
        {
            get { return Blank; }
        }
    }
}
