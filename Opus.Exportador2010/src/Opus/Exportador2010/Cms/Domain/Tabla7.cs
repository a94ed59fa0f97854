/*
 * Tabla7 is a plain holder for a number, two strings and a decimal price, settable without checks;
 * each constructor call runs the static Initialize, which calls StartupGuard.DoNothing.
 */
using Bootstrap;

namespace Opus.Exportador2010.Cms.Domain
{
    public partial class Tabla7
    {
        private int number;
        private string directory;
        private string company;
        private decimal price;

        public int Numero { get => number; set => number = value; }
        public string Directorio { get => directory; set => directory = value; }
        public string Empresa { get => company; set => company = value; }
        public decimal Precio { get => price; set => price = value; }

        public Tabla7()
        {
            Initialize();
        }

        /// <summary>
        /// Being static and internal, this can also run without creating an instance.
        /// </summary>
        internal static void Initialize()
        {
            StartupGuard.DoNothing();
        }
    }
}
