using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.BusinessDomain.Services
{
    /// <summary>
    /// Busca las matrices o costos horarios donde un recurso en partioular se utiliza.
    /// </summary>
    public class BuscarMatricesService
    {
        /// <summary>
        /// Nueva instancia de la clase <see cref="BuscarMatricesService"/>
        /// </summary>
        /// <param name="recursoRepository"></param>
        public BuscarMatricesService(IRecursoRepository recursoRepository)
        {
            repository = recursoRepository;
        }

        /// <summary>
        /// Obtiene las matrices donde se usa el recurso pasado como parametro.
        /// </summary>
        /// <param name="recurso">Recurso para el cual se desea averiguar donde se usa en matrices.</param>
        /// <returns>Lista de objetos <see cref="MatrizRow"/> con información compacta de las matrices donde se usa el recurso pasado como parametro.</returns>
        public IList<MatrizRow> ObtenerDondeSeUsa(Recurso recurso)
        {
            // A null resource returns null, not an empty list, so callers must check before
            // iterating.
            if(recurso == null)
            {
                return null;
            }
            var matrices = this.repository.ObtenerMatricesDondeSeUsa(recurso);
            // This list must be mutable because hourly-cost rows are appended to it below.
            var rows = ConvertirAListaDeMatrizRow(matrices);
            var costosHorarios = this.repository.BuscarEnConsumosDeCostoHorario(recurso);
            // Hourly-cost results are optional; when the repository returns null only the price
            // analysis rows are returned.
            if(costosHorarios != null)
            {
                foreach (var item in ConvertirAListaDeMatrizRow(costosHorarios, recurso))
                {
                    rows.Add(item);
                }
            }
            return rows;
        }

        /// <summary>
        /// Obtiene el listado de matrices donde se usa el recurso con el OID recibido.
        /// </summary>
        /// <param name="oid">OID del recurso para el cual se desea conocer donde se usa.</param>
        /// <returns>Lista de OIDs de matrices donde se usa el recurso.</returns>
        public IList<int> ObtenerDondeSeUsa(int oid)
        {
            return this.repository.ObtenerMatricesDondeSeUsa(oid);
        }

        /// <summary>
        /// Convierte una lista de componentes que hacen referencia a matrices en objetos <see cref="MatrizRow"/>
        /// </summary>
        /// <param name="componentes">Componentes que hacen referencia a matrices</param>
        /// <returns></returns>
        private IList<MatrizRow> ConvertirAListaDeMatrizRow(IList<RecursoComponente> componentes)
        {
            return componentes.Select(componente => new MatrizRow(componente)).ToList();
        }

        /// <summary>
        /// Convierte la lista de costos horarios proveniente de la base de datos en una lista de <see cref="MatrizRow"/>.
        /// </summary>
        /// <param name="costosHorarios">Lista de arreglos de objetos en donde el recurso se encontró usado. objetos<see cref="CostoHorario"/>.</param>
        /// <returns></returns>
        private IList<MatrizRow> ConvertirAListaDeMatrizRow(IList<object[]> costosHorarios,Recurso recurso)
        {
            IList<MatrizRow> rows = new List<MatrizRow>();
            foreach (var item in costosHorarios)
            {
                // Each record is expected to hold the hourly cost at index 0 and its yield at
                // index 1.
                var equipo = item[0] as CostoHorario;
                decimal rendimiento;
                // The yield is parsed from its text form; anything unparseable becomes zero
                // instead of failing. A null item[1] still throws on ToString.
                if (!decimal.TryParse(item[1].ToString(), out rendimiento))
                {
                    rendimiento = decimal.Zero;
                }
                // This check runs after the yield is parsed, and one record of the wrong type
                // aborts the whole conversion.
                if (equipo == null)
                {
                    throw new InvalidCastException("El recurso obtenido no es un equipo costo horario.");
                }
                var row = MatrizRow.Crear(equipo,recurso, rendimiento);
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// Repositorio de recursos para la búsqueda
        /// </summary>
        private readonly IRecursoRepository repository;
    }
}
