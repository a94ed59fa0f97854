/*
 * Base participant in the column formatting exchange, carrying a name and a mediator reference.
 * Each Enviar method stamps the participant's own name as origen and hands the message to the
 * mediator. The mediator forwards it to the matching Recibir method of the named destination. The
 * Recibir methods are virtual and empty here, so a plain Participante accepts messages and
 * discards them, and subclasses override the ones they need. Mediador must be set before any
 * Enviar call, normally by the mediator's Registrar.
 */
using System.Drawing;
using DevExpress.Utils;

namespace JalreRex.Gui.PresentationSchemaGui.MediadorDeFormato
{
    public class Participante
    {
        /// <summary>
        /// Key under which the mediator registers and addresses this participant; only the
        /// constructor assigns it, because the setter is private.
        /// </summary>
        private string nombre;
        /// <summary>
        /// Null until a mediator registers this participant; the public setter also lets a caller
        /// attach or swap a mediator directly.
        /// </summary>
        private MediadorBase mediador;

        public string Nombre
        {
            get { return this.nombre; }
            private set { this.nombre = value; }
        }

        public MediadorBase Mediador
        {
            get { return this.mediador; }
            set { this.mediador = value; }
        }

        public Participante(string nombre)
        {
            this.nombre = nombre;
            // Starts detached: any Enviar call before registration throws NullReferenceException.
            this.mediador = null;
        }

        public void EnviarCaptionDeColumna(string destino, string columna, string texto)
        {
            // Passing this.nombre as origen lets the mediator drop messages that a participant
            // addresses to itself.
            this.mediador.EnviarCaptionDeColumna(this.nombre, destino, columna, texto);
        }

        public void EnviarAnchoDeColumna(string destino, string columna, int ancho)
        {
            this.mediador.EnviarAnchoDeColumna(this.nombre, destino, columna, ancho);
        }

        public void EnviarVisibilidadDeColumna(string destino, string columna, bool esVisible)
        {
            this.mediador.EnviarVisibilidadDeColumna(this.nombre, destino, columna, esVisible);
        }

        public void EnviarEstadoDeImpresionDeColumna(string destino, string columna, bool esImprimible)
        {
            // Forwards to the mediator's EnviarEstadoImpresionDeColumna, whose name lacks the De
            // in this method's name.
            this.mediador.EnviarEstadoImpresionDeColumna(this.nombre, destino, columna, esImprimible);
        }

        public void EnviarFuenteEncabezadoDeColumna(string destino, string columna, string fuenteEncabezado)
        {
            this.mediador.EnviarFuenteEncabezadoDeColumna(this.nombre, destino, columna, fuenteEncabezado);
        }

        public void EnviarEstiloEncabezadoDeColumna(string destino, string columna, FontStyle estilo)
        {
            // Maps to the mediator's EnviarEstiloFuenteEncabezadoDeColumna: the style is that of
            // the header font.
            this.mediador.EnviarEstiloFuenteEncabezadoDeColumna(this.nombre, destino, columna, estilo);
        }

        public void EnviarTamanoEncabezadoDeColumna(string destino, string columna, int tamano)
        {
            // Likewise, this header size is the header font size, sent as
            // EnviarTamanoFuenteEncabezadoDeColumna.
            this.mediador.EnviarTamanoFuenteEncabezadoDeColumna(this.nombre, destino, columna, tamano);
        }

        public void EnviarAlineacionEncabezadoDeColumna(string destino, string columna, HorzAlignment alineacion)
        {
            this.mediador.EnviarAlineacionEncabezadoDeColumna(this.nombre, destino, columna, alineacion);
        }

        public void EnviarColorEncabezadoDeColumna(string destino, string columna, int color)
        {
            // The header colour sent is the header font colour, not a header background.
            this.mediador.EnviarColorFuenteEncabezadoDeColumna(this.nombre, destino, columna, color);
        }

        public void EnviarFuenteDeColumna(string destino, string columna, string fuenteDeColumna)
        {
            this.mediador.EnviarFuenteDeColumna(this.nombre, destino, columna, fuenteDeColumna);
        }

        public void EnviarEstiloDeColumna(string destino, string columna, FontStyle estilo)
        {
            this.mediador.EnviarEstiloDeColumna(this.nombre, destino, columna, estilo);
        }

        public void EnviarAlineacionDeColumna(string destino, string columna, HorzAlignment alineacion)
        {
            this.mediador.EnviarAlineacionDeColumna(this.nombre, destino, columna, alineacion);
        }

        public void EnviarTamanoFuenteDeColumna(string destino, string columna, int tamano)
        {
            this.mediador.EnviarTamanoFuenteDeColumna(this.nombre, destino, columna, tamano);
        }

        public void EnviarColorFondoDeColumna(string destino, string columna, int color)
        {
            // Cell background colour; cell text colour goes through EnviarColorFuenteDeColumna
            // instead.
            this.mediador.EnviarColorFondoDeColumna(this.nombre, destino, columna, color);
        }

        public void EnviarColorFuenteDeColumna(string destino, string columna, int color)
        {
            this.mediador.EnviarColorFuenteDeColumna(this.nombre, destino, columna, color);
        }

        /// <summary>
        /// Receiving side: origen names the sender and columna the column key. The base does
        /// nothing, so a message sent to a participant that does not override this is lost without
        /// error.
        /// </summary>
        public virtual void RecibirCaptionDeColumna(string origen, string columna, string texto)
        {

        }

        public virtual void RecibirAnchoDeColumna(string origen, string columna, int ancho)
        {

        }

        public virtual void RecibirVisibilidadDeColumna(string origen, string columna, bool esVisible)
        {

        }

        /// <summary>
        /// Target of the mediator's EnviarEstadoImpresionDeColumna.
        /// </summary>
        public virtual void RecibirEstadoDeImpresionDeColumna(string origen, string columna, bool esImprimible)
        {

        }

        public virtual void RecibirFuenteEncabezadoDeColumna(string origen, string columna, string fuenteEncabezado)
        {

        }

        /// <summary>
        /// Receives what the mediator's EnviarEstiloFuenteEncabezadoDeColumna sends, despite the
        /// shorter name.
        /// </summary>
        public virtual void RecibirEstiloEncabezadoDeColumna(string origen, string columna, FontStyle estilo)
        {

        }

        public virtual void RecibirTamanoFuenteEncabezadoDeColumna(string origen, string columna, int tamano)
        {

        }

        public virtual void RecibirAlineacionEncabezadoDeColumna(string origen, string columna, HorzAlignment alineacion)
        {

        }

        /// <summary>
        /// Target of the header colour sent by EnviarColorEncabezadoDeColumna.
        /// </summary>
        public virtual void RecibirColorFuenteEncabezadoDeColumna(string origen, string columna, int color)
        {

        }

        public virtual void RecibirFuenteDeColumna(string origen, string columna, string fuenteDeColumna)
        {

        }

        public virtual void RecibirEstiloDeColumna(string origen, string columna, FontStyle estilo)
        {

        }

        public virtual void RecibirAlineacionDeColumna(string origen, string columna, HorzAlignment alineacion)
        {

        }

        public virtual void RecibirTamanoFuenteDeColumna(string origen, string columna, int tamano)
        {

        }

        public virtual void RecibirColorFondoDeColumna(string origen, string columna, int color)
        {

        }

        public virtual void RecibirColorFuenteDeColumna(string origen, string columna, int color)
        {

        }
    }
}
