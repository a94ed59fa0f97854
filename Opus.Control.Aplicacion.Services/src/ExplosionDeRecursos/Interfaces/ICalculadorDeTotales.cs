/*
 * Declares total calculation over a list of analysed resources for a given adjustment type, with
 * an overload that also takes the admitted resource types.
 */
using JalreRex.Domain;
using Opus.Control.Domain.ExplosionDeRecursos;
using System.Collections.Generic;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos.Interfaces {
    public interface ICalculadorDeTotales<TRecurso> where TRecurso : RecursoAnalizado {
        /// <summary>
        /// The list is passed by ref, so an implementation may replace the caller's list itself,
        /// not only change its items.
        /// </summary>
        void CalcularTotales(ref List<TRecurso> recursosAnalizados, TipoDeAjusteDeExplosion tipoAjusteDeExplosion);
        void CalcularTotales(ref List<TRecurso> recursosAnalizados, List<TipoRecurso> recursosAdmitidos, TipoDeAjusteDeExplosion tipoAjusteDeExplosion);
    }
}
