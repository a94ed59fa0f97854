/*
 * Holds a picture as BMP-encoded bytes and exposes it as a System.Drawing Image, decoding a new
 * Image from those bytes on each read.
 */
#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using JalreRex.Domain;

#endregion

namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// Fotografia Class. Imágenes de los personalles, equipos y materiales
    /// </summary>
    public class Fotografia : Entity
    {
        private byte[] imagen;

        /// <summary>
        /// Gets or sets a Imagen.
        /// </summary>
        public virtual Image Imagen
        {
            get
            {
                if (imagen != null)
                    return Image.FromStream(new MemoryStream(imagen));
                else return null;
            }
            set
            {
                // Assigning null keeps the previously stored bytes rather than clearing them.
                if (value != null)
                {
                    MemoryStream m = new MemoryStream();
                    value.Save(m, ImageFormat.Bmp);
                    imagen = new byte[(int)m.Length];
                    // Save leaves the stream at its end, so it is rewound before the bytes are
                    // copied out.
                    m.Position = 0;
                    m.Read(imagen, 0, Convert.ToInt32(m.Length));
                }
            }
        }
    }
}
