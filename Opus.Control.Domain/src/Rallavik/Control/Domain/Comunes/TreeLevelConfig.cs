/*
 * Holds settings for one level number under an Id: a width and a separator string, kept as plain
 * virtual properties with no range or null checks.
 */
namespace Rallavik.Control.Domain.Comunes
{
    public class TreeLevelConfig
    {
        private int id;
        private int nivel;
        private int ancho;
        private string separator;

        /// <summary>
        /// Obtiene el identificador de la configuración de nivel.
        /// </summary>
        public virtual int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public virtual int Nivel
        {
            get { return this.nivel; }
            set { this.nivel = value; }
        }
        public virtual int Ancho
        {
            get { return this.ancho; }
            set { this.ancho = value; }
        }
        public virtual string Separator
        {
            get { return this.separator; }
            set { this.separator = value; }
        }

        /// <summary>
        /// Returns a new one-hyphen string on each call; it reads no instance's Separator or Ancho.
        /// </summary>
        public static string GetDefaultEDCMaskConfig()
        {
            return new string('-', 1);
        }
    }
}
