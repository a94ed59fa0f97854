/*
 * A purchase request that can copy another request's header fields and then its components. Clonar
 * fills them from either the source's own items or the contract's authorized resource changes.
 * Documento builds a label from the Partida when one is set, otherwise from the EDC account.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Opus.Control.Domain.Comunes;
using JalreRex.Commons.Exceptions;
using Newtonsoft.Json;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.OrdenesDeTrabajo;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.SolicitudesDeCompra
{
    public class SolicitudDeCompra : EntidadDesglosable, IOdooObject
    {
        public SolicitudDeCompra()
        {
        }

        public virtual System.DateTime Fecha { get; set; }

        public virtual TipoDeSolicitudDeCompra Tipo { get; set; }

        public virtual EntidadPagable EntidadPagable { get; set; }

        public virtual OrdenDeTrabajo OrdenDeTrabajo { get; set; }

        public virtual OrdenDeCambio OrdenDeCambio { get; set; }

        public virtual EstadoDeSolicitudDeCompra Estado { get; set; }

        public virtual string Observaciones { get; set; }

        /// <summary>
        /// Indica si se deberán considerar todos los recursos de la familia al momento 
        /// de calcular cantidades de compra totales (Compras Programadas menos Compras Realizadas).
        /// </summary>
        public virtual bool ConsolidarFamilias { get; set; } = true;

        /// <summary>
        /// Clave de la familia para las solicitudes de compras globales.
        /// </summary>
        public virtual string Familia { get; set; }


        public virtual Tarea Partida { get; set; }

        public virtual CuentaEDC CuentaEdc { get; set; }

        #region Implementation of IOdooObject
        [JsonIgnore]
        public virtual int IdOdoo { get; set; }
        #endregion

        /// <summary>
        /// Header fields are copied first, including Contrato. The second argument picks where
        /// components come from: contract changes filtered by family, or the source's own items.
        /// Components already on this request are left in place and the new ones are added after
        /// them.
        /// </summary>
        public virtual void Clonar(SolicitudDeCompra origen, bool incliurFamilia)
        {
            Fecha = origen.Fecha;
            Tipo = origen.Tipo;
            EntidadPagable = origen.EntidadPagable;
            Contrato = origen.Contrato;
            OrdenDeTrabajo = origen.OrdenDeTrabajo;
            OrdenDeCambio = origen.OrdenDeCambio;
            Estado = origen.Estado;
            Observaciones = origen.Observaciones;
            Partida = origen.Partida;
            CuentaEdc = origen.CuentaEdc;

            if (incliurFamilia)
            {
                //Si claves.Count = 0 significa que incluimos todas las familias por el contrario recorremos todos los componentes de la solicitud y agregamos sus familias
                var claves = origen.Componentes.Cast<ComponenteSolicitudDeCompra>().Select(c=>c.Recurso.Familia).ToList();
                // Reads the contract from the source, so a source without a Contrato throws here.
                var componentes = origen.Contrato.ObtenerCambiosAutorizadosRecursosDictamen(Contrato.TipoDeCambio.WithoutRemove, claves);
                foreach (var item in componentes)
                {
                    var materialClone = new ComponenteSolicitudDeCompra();
                    // Clone receives IdOdoo in its name list, and the copy is then attached to
                    // this request through Add.
                    materialClone.Clone(item, new string[] { "IdOdoo" });

                    Add(materialClone);
                }
            }
            else
            {
                // The foreach cast throws InvalidCastException if any source component is not a
                // ComponenteSolicitudDeCompra.
                foreach (ComponenteSolicitudDeCompra item in origen.Componentes)
                {
                    var materialClone = new ComponenteSolicitudDeCompra();
                    materialClone.Clone(item, new string[] { "IdOdoo" });

                    Add(materialClone);
                }
            }
        }

        /// <summary>
        /// With Partida set, missing order parts become empty text. For example, obra key A1 and
        /// description Muros with no OrdenDeTrabajo give "A1 Muros" followed by two trailing
        /// spaces. Without a Partida, CuentaEdc must be set or this throws.
        /// </summary>
        public virtual string Documento => Partida != null ? $"{Partida.Obra.Clave} {Partida.Descripcion} {OrdenDeTrabajo?.TipoDeOrden.Descripcion} {OrdenDeTrabajo?.Id}"  : $"{CuentaEdc.Descripcion}";

        /// <summary>
        /// Null-safe accessors: each returns null when its source is not set, unlike Documento.
        /// </summary>
        public virtual string PartidaClave => Partida?.Clave;

        public virtual string CuentaEdcDescripcion => CuentaEdc?.Descripcion;
    }
}
