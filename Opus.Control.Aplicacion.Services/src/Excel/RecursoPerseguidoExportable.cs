/*
 * Turns a tracked resource into a flat export row. The constructor loads the resource's cost under
 * the given contract from the warehouse repository. The properties expose its key, description,
 * unit, type and unit cost alongside the supplied quantity and the tracked flag.
 */
using Opus.Control.Aplicacion.Services.ExplosionDeRecursos;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Implementation;
using System;

namespace Opus.Control.Aplicacion.Services.Excel
{
    public class RecursoPerseguidoExportable
    {
        private Recurso recurso;
        private decimal total;

        public RecursoPerseguidoExportable(RecursoPerseguido recursoPerseguido, Contrato contrato)
        {
            this.recurso = new RepositorioBodega(ContextoDeDominio.Instance).ObtenerCosto(recursoPerseguido.RecursoId, Convert.ToInt32(contrato.ContratoId), Recurso.EstadoCompuestoParaMaterialesFrentes.True);

            // Total is fixed here as unit cost times supplied quantity, for example 12.50 × 4 =
            // 50.00. Later changes to CantidadSuministrada or Recurso do not alter it, while
            // CostoUnitario is re-read on each access.
            this.total = this.recurso.ObtenerCostoUnitario() * recursoPerseguido.CantidadSuministrada;
            this.CantidadSuministrada = recursoPerseguido.CantidadSuministrada;
            this.Perseguido = recursoPerseguido.Perseguido;
        }
        public Recurso Recurso { get { return this.recurso; } set { this.recurso = value; } }
        public decimal CantidadSuministrada { get; set; }
        public bool Perseguido { get; set; }
        public int RecursoId { get { return this.recurso.Id; } }
        public string Clave { get { return this.recurso.Clave; } }
        public string Descripcion { get { return this.recurso.Descripcion; } }
        public string Unidad { get { return this.recurso.Unidad; } }
        public decimal CostoUnitario { get { return this.recurso.ObtenerCostoUnitario(); } }
        public decimal Total { get { return this.total; } }
        /// <summary>
        /// Follows the current CantidadSuministrada, multiplied by whatever VerificarValor returns
        /// for the Perseguido flag.
        /// </summary>
        public decimal TotalPerseguido { get { return this.CantidadSuministrada * this.Perseguido.VerificarValor(); } }
        public JalreRex.Domain.TipoRecurso Tipo { get { return this.recurso.Tipo; } }
        public decimal CantidadTope { get; set; }
        public int PadreId { get; set; }
    }
}
