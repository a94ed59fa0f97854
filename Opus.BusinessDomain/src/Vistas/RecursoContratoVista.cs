/*
 * View of a contract resource that adds TipoDeContrato; CopiarEstado checks the resource type,
 * runs the base copy, then copies the contract type.
 */
using System;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Vistas
{
    public class RecursoContratoVista : RecursoVista
    {
        public RecursoContratoVista()
        { }

        public RecursoContratoVista(RecursoContrato recurso) : base(recurso)
        {
            CopiarEstado(recurso);
        }

        public virtual TipoDeContrato TipoDeContrato { get; set; }

        public override void CopiarEstado(Recurso recurso)
        {
            var otroRecurso = recurso as RecursoContrato;
            // The type check comes before base.CopiarEstado, so a wrong resource throws
            // ArgumentException before the view changes.
            if (otroRecurso == null)
            {
                var mensaje = string.Format("El insumo {0} no es de tipo Contrato.", recurso.Clave);
                throw new ArgumentException(mensaje);
            }
            base.CopiarEstado(recurso);
            TipoDeContrato = otroRecurso.TipoDeContrato;
        }
    }
}
