/*
 * View of a material resource adding supplier, brand, country, material type, origin and whether
 * the quantity came from a formula; the constructor copies these through CopiarEstado after the
 * base constructor runs.
 */
using System;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Vistas
{
    public class RecursoMaterialVista : RecursoVista
    {
        public RecursoMaterialVista()
        { }

        public RecursoMaterialVista(RecursoMaterial recurso) : base(recurso)
        {
            CopiarEstado(recurso);
        }

        public virtual string Proveedor { get; set; }
        public virtual string Marca { get; set; }
        public virtual string Pais { get; set; }
        public virtual TipoDeMaterial TipoMaterial { get; set; }
        public virtual OrigenDeRecurso Origen { get; set; }

        public virtual bool CantidadGeneradaPorFormula { get; set; }

        public override void CopiarEstado(Recurso recurso)
        {
            var otroRecurso = recurso as RecursoMaterial;
            // Anything other than a RecursoMaterial throws ArgumentException, naming the
            // resource's Clave, before any field is copied; a null recurso throws
            // NullReferenceException when Clave is read.
            if (otroRecurso == null)
            {
                var mensaje = string.Format("El insumo {0} no es de tipo Material.", recurso.Clave);
                throw new ArgumentException(mensaje);
            }
            base.CopiarEstado(otroRecurso);
            Proveedor = otroRecurso.Proveedor;
            Marca = otroRecurso.Marca;
            Pais = otroRecurso.Pais;
            TipoMaterial = otroRecurso.TipoMaterial;
            Origen = otroRecurso.Origen;
            CantidadGeneradaPorFormula = otroRecurso.CantidadGeneradaPorFormula;
        }
    }
}
