/*
 * Routes column formatting messages between participants by name, so participants never hold
 * references to one another. Registrar stores a participant under its Nombre and points its
 * Mediador back here. After that, each Enviar method checks that the destination name is
 * registered and differs from the sender. It then calls the matching Recibir method on the
 * destination, passing the sender's name, the column key and the value. A message that fails
 * either check is dropped with no error and no return value.
 */
using System.Collections.Generic;

namespace JalreRex.Gui.PresentationSchemaGui.MediadorDeFormato
{
    public class MediadorPresentacionColumnas : MediadorBase
    {
        /// <summary>
        /// One participant per name; the default comparer makes names case-sensitive, so "Grid" and
        /// "grid" are different destinations.
        /// </summary>
        private readonly Dictionary<string, Participante> participantes;

        public MediadorPresentacionColumnas()
            : base()
        {
            this.participantes = new Dictionary<string, Participante>();
        }

        public override void Registrar(Participante nuevoParticipante)
        {
            // Add runs first: a duplicate or null Nombre throws here, which leaves the
            // participant's Mediador untouched and the dictionary unchanged.
            this.participantes.Add(nuevoParticipante.Nombre, nuevoParticipante);
            // Without this back-link, the participant's own Enviar methods would dereference a
            // null mediator.
            nuevoParticipante.Mediador = this;
        }

        public override void EnviarCaptionDeColumna(string origen, string destino, string columna, string texto)
        {
            // Example: with A and B registered, origen A to destino B is delivered, while A to A,
            // or A to an unregistered C, does nothing. A null destino makes ContainsKey throw
            // ArgumentNullException. Every Enviar method below repeats this guard.
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                this.participantes[destino].RecibirCaptionDeColumna(origen, columna, texto);
            }
        }

        public override void EnviarAnchoDeColumna(string origen, string destino, string columna, int ancho)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                // No range check here; a zero or negative width reaches the destination as it was
                // sent.
                this.participantes[destino].RecibirAnchoDeColumna(origen, columna, ancho);
            }
        }

        public override void EnviarVisibilidadDeColumna(string origen, string destino, string columna, bool esVisible)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                // Only the destination name is checked; the column key is passed on unvalidated
                // for the receiver to resolve.
                this.participantes[destino].RecibirVisibilidadDeColumna(origen, columna, esVisible);
            }
        }

        public override void EnviarEstadoImpresionDeColumna(string origen, string destino, string columna, bool esImprimible)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                // The Enviar and Recibir names differ here (EstadoImpresion versus
                // EstadoDeImpresion), but they are still the pair for the print flag.
                this.participantes[destino].RecibirEstadoDeImpresionDeColumna(origen, columna, esImprimible);
            }
        }

        public override void EnviarFuenteEncabezadoDeColumna(string origen, string destino, string columna, string fuenteEncabezado)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                this.participantes[destino].RecibirFuenteEncabezadoDeColumna(origen, columna, fuenteEncabezado);
            }
        }

        public override void EnviarEstiloFuenteEncabezadoDeColumna(string origen, string destino, string columna, System.Drawing.FontStyle estilo)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                // Forwards the header font style to RecibirEstiloEncabezadoDeColumna, whose name
                // drops Fuente.
                this.participantes[destino].RecibirEstiloEncabezadoDeColumna(origen, columna, estilo);
            }
        }

        public override void EnviarTamanoFuenteEncabezadoDeColumna(string origen, string destino, string columna, int tamano)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                this.participantes[destino].RecibirTamanoFuenteEncabezadoDeColumna(origen, columna, tamano);
            }
        }

        public override void EnviarAlineacionEncabezadoDeColumna(string origen, string destino, string columna, DevExpress.Utils.HorzAlignment alineacion)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                this.participantes[destino].RecibirAlineacionEncabezadoDeColumna(origen, columna, alineacion);
            }
        }

        public override void EnviarColorFuenteEncabezadoDeColumna(string origen, string destino, string columna, int color)
        {
            // Colours travel as a packed ARGB int, and the receiving side turns the int into a
            // colour.
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                this.participantes[destino].RecibirColorFuenteEncabezadoDeColumna(origen, columna, color);
            }
        }

        public override void EnviarFuenteDeColumna(string origen, string destino, string columna, string fuenteColumna)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                // Font name for cells rather than the header; the header counterpart is
                // EnviarFuenteEncabezadoDeColumna.
                this.participantes[destino].RecibirFuenteDeColumna(origen, columna, fuenteColumna);
            }
        }

        public override void EnviarEstiloDeColumna(string origen, string destino, string columna, System.Drawing.FontStyle estilo)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                this.participantes[destino].RecibirEstiloDeColumna(origen, columna, estilo);
            }
        }

        public override void EnviarAlineacionDeColumna(string origen, string destino, string columna, DevExpress.Utils.HorzAlignment alineacion)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                this.participantes[destino].RecibirAlineacionDeColumna(origen, columna, alineacion);
            }
        }

        public override void EnviarTamanoFuenteDeColumna(string origen, string destino, string columna, int tamano)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                this.participantes[destino].RecibirTamanoFuenteDeColumna(origen, columna, tamano);
            }
        }

        public override void EnviarColorFondoDeColumna(string origen, string destino, string columna, int color)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                // Cell background colour, kept separate from the text colour that
                // EnviarColorFuenteDeColumna sends.
                this.participantes[destino].RecibirColorFondoDeColumna(origen, columna, color);
            }
        }

        public override void EnviarColorFuenteDeColumna(string origen, string destino, string columna, int color)
        {
            if ((this.participantes.ContainsKey(destino) == true) && (origen != destino))
            {
                this.participantes[destino].RecibirColorFuenteDeColumna(origen, columna, color);
            }
        }
    }
}
