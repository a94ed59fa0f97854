/*
 * Defines a resource entity that extends EntidadDesglosable and implements IOdooObject, holding
 * catalog data such as keys, family, unit, nature and media, plus stored cost figures. Identity
 * rests on Id alone: Equals and GetHashCode both use it. EsRecursoPorcentaje combines the
 * divisibility flag, the composition's class and the unit to decide whether the resource is
 * calculated as a percentage.
 */
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Domain;
using Newtonsoft.Json;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Constantes;
using System;

namespace Opus.Control.Domain.Recursos
{
    public class Recurso : EntidadDesglosable, IOdooObject
    {
        public override Composicion Composicion { get; set; }
        public override TipoRecurso TipoRecurso { get; set; }

        public virtual string ClaveUsuario { get; set; }
        public virtual string ClaveUnica { get; set; }
        public virtual string Comentarios { get; set; }
        public virtual Familia Familia { get; set; }
        public virtual Familia SubFamilia { get; set; }
        public virtual DateTime Actualizacion { get; set; }
        public virtual string ClaveUnidad { get; set; }
        public virtual UnidadMedida UnidadMedida { get; set; }
        public virtual NaturalezaRecurso Naturaleza { get; set; }
        public virtual TipoSubContrato TipoSubContrato { get; set; }

        [Reportable(false)]
        public virtual DocumentoOLE DocumentoOLE { get; set; }

        [Reportable(false)]
        public virtual Fotografia Foto { get; set; }

        public virtual decimal Peso { get; set; }
        /// <summary>
        /// Defaults to true, so EsRecursoPorcentaje returns false for a new resource until this
        /// flag is cleared.
        /// </summary>
        public virtual bool Indivisible { get; set; } = true;
        /// <summary>
        /// A stored flag that starts as true; EsRecursoPorcentaje never reads it and derives its
        /// own answer.
        /// </summary>
        public virtual bool EsPorcentaje { get; set; } = true;
        #region CAMPOS CALCULADOS

        public virtual decimal SalarioBase { get; set; }
        public virtual decimal CostoBaseOferta { get; set; }
        public virtual decimal CostoRealOferta { get; set; }
        public virtual decimal SalarioDestajoMaximoPropuesta { get; set; }
        public virtual decimal CostoPlaneacion { get; set; }

        #endregion
        public virtual int IdOdoo { get; set; }
        public virtual bool Administrable { get; set; } = true;
        /// <summary>
        /// Determina si el elemento está calculado en porcentaje
        /// </summary>
        /// <returns></returns>
        public virtual bool EsRecursoPorcentaje()
        {
            // Requires Composicion to be non-null. The class check compares only the direct base
            // type, so a composition whose concrete class is ComposicionMultipleInsumoUnitario
            // itself, or that derives from it through an intermediate class, does not match. A
            // null unit gives false without calling EsUnidadPorcentaje.
            return !this.Indivisible &&
                this.Composicion.GetType().BaseType == typeof(ComposicionMultipleInsumoUnitario) &&
                (this.UnidadMedida == null ? false : EsUnidadPorcentaje(UnidadMedida.Clave));
        }
        /// <summary>
        /// Verifica si una unidad es expresada en porcentaje
        /// </summary>
        /// <param name="unidad"></param>
        /// <returns></returns>
        public static bool EsUnidadPorcentaje(string unidad)
        {
            return true;
        }

        public override bool Equals(object obj)
        {
            // The as cast makes null or non-Recurso arguments compare unequal instead of throwing.
            var entity = obj as Recurso;
            return (entity != null && this.Id == entity.Id);
        }

        public override int GetHashCode()
        {
            // Hashes the same Id that Equals compares, so equal instances share a hash code.
            return this.Id.GetHashCode();
        }

        public override string ToString()
        {
            return this.Descripcion;
        }
    }
}
