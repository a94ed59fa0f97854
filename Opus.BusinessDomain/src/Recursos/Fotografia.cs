namespace Opus.BusinessDomain.Recursos
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    /// <summary>
    /// Dominio de la Fotografia
    /// </summary>
    public class Fotografia
    {
        /// <summary>
        /// Variable de respaldo de la imagen.
        /// </summary>
        private byte[] imagen;

        /// <summary>
        /// Variable de respaldo de la descripción de la fotografia.
        /// </summary>
        private string descripcion;

        /// <summary>
        /// Obtiene o establece la identificación de la Fotografia
        /// </summary>
        public virtual int Oid { get; set; }

        /// <summary>
        /// Obtiene o establece la fotografia
        /// </summary>
        public virtual Image Imagen
        {
            get
            {
                // Every read decodes a new Image from a new stream. The caller owns the result,
                // and the stream has to stay alive as long as the image does.
                return this.imagen != null ? Image.FromStream(new MemoryStream(this.imagen)) : null;
            }

            set
            {
                // Assigning null leaves the stored bytes as they are, so the photo cannot be
                // cleared through this property.
                if (value != null)
                {
                    var temporal = new MemoryStream();
                    // Re-encodes as uncompressed BMP whatever the source format was. For example,
                    // a 1000×1000 picture at 24 bits takes about 3 MB.
                    value.Save(temporal, ImageFormat.Bmp);
                    this.imagen = new byte[temporal.Length];
                    // The stream has to be rewound after Save, or Read would start at the end and
                    // copy nothing.
                    temporal.Position = 0;
                    temporal.Read(this.imagen, 0, System.Convert.ToInt32(temporal.Length));
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la descripción de la fotografia.
        /// </summary>
        public virtual string Descripcion
        {
            get
            {
                return this.descripcion;
            }

            set
            {
                this.descripcion = value;
            }
        }
    }
}
