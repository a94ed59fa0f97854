using System.Drawing;
using JalreRex.Domain;

namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// Clase que representa una Fotografia
    /// </summary>
    public class Fotografia : Entity
    {
        /// <summary>
        /// The photograph is held as a System.Drawing.Image, which is IDisposable.
        /// </summary>
        public virtual Image Imagen { get; set; }
    }
}
