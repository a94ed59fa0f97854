using System.Collections.Generic;
using System.Linq;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    /// <summary>
    /// Explosion by contract: only the components of the contracts chosen in the parameters are
    /// exploded (all of them when none is chosen).
    /// </summary>
    public class ExplosionRecursosContrato<TRecurso> : ExplosionHastaRecursosBasicos<TRecurso> where TRecurso : RecursoAnalizado
    {
        private readonly ParametrosDeExplosionArgs parametros;

        public ExplosionRecursosContrato(IList<Recurso> recursos, ParametrosDeExplosionArgs parametros)
            : base(new AcumuladorDeRecursos<TRecurso>(), new List<VistaComponenteRecurso>(), recursos)
        {
            this.parametros = parametros;
        }

        public int ProyectoId { get; set; }

        public override void Explosionar(VistaComponenteRecurso componente)
        {
            var indices = parametros.GetIndicesContratoSeleccionados();
            if (indices.Any() && !indices.Contains(componente.IndiceContrato))
                return;
            base.Explosionar(componente);
        }
    }
}
