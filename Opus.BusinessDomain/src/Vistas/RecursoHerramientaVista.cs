/*
 * View of a tool resource that adds TipoFactor; CopiarEstado checks the resource type, runs the
 * base copy, then copies the factor type.
 */
using System;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Vistas
{
    public class RecursoHerramientaVista : RecursoVista
    {
        public RecursoHerramientaVista()
        { }

        public RecursoHerramientaVista(RecursoHerramienta recurso) : base(recurso)
        {
            CopiarEstado(recurso);
        }

        public virtual TipoFactorHerramienta TipoFactor { get; set; }

        public override void CopiarEstado(Recurso recurso)
        {
            var otroRecurso = recurso as RecursoHerramienta;
            // The type check comes before base.CopiarEstado, so a wrong resource throws
            // ArgumentException before the view changes.
            if (otroRecurso == null)
            {
                var mensaje = string.Format("El insumo {0} no es de tipo Herramienta.", recurso.Clave);
                throw new ArgumentException(mensaje);
            }
            base.CopiarEstado(recurso);
            TipoFactor = otroRecurso.TipoFactor;
        }
    }
}
