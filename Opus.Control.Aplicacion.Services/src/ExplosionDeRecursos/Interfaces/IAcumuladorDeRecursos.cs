/*
 * Declares how one resource's quantities, unit price, total amount and fsi are folded into a
 * dictionary of analysed resources that the caller supplies.
 */
using Opus.Control.Domain.ExplosionDeRecursos;
using System.Collections.Generic;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos.Interfaces
{
    public interface IAcumuladorDeRecursos<TRecurso> where TRecurso : RecursoAnalizado
    {
        /// <summary>
        /// The method returns nothing, so its result can only appear in the passed-in dictionary,
        /// which is keyed by int.
        /// </summary>
        void Acumular(Recurso recurso, decimal cantidadEnPrecioUnitario, decimal cantidad, decimal cantidadAcumuladaEnMatrices, decimal cantidadEnAgrupadores, decimal precioUnitario, decimal montoTotal, Dictionary<int, TRecurso> recursosAnalizados, decimal fsi);
    }
}
