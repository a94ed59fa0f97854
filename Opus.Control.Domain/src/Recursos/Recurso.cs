/*
 * Domain entity for a resource, holding its keys, family and subfamily, unit of measure, nature,
 * costs, weight and an Odoo id. The constructor fills in defaults, including a default surface
 * unit from ServicioUnidadMedida. Most members simply store and return a value, but the Naturaleza
 * setter checks it against the resource type, so TipoRecurso must be set before Naturaleza. The
 * unit key drives percentage detection, and equality and hashing depend only on the runtime type
 * and Id.
 */
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Localization;
using Opus.Control.Domain.Recursos.Servicios;
using System;
using System.Collections.Generic;

namespace Opus.Control.Domain.Recursos
{
    public class Recurso : EntidadDesglosable, IOdooObject
    {
        /// <summary>
        /// Each new resource starts stamped with the current time, Simple composition, no
        /// subcontract and an empty component list. It also gets the default surface unit, which
        /// lets the ClaveUnidad setter work at once.
        /// </summary>
        public Recurso()
        {
            actualizacion = DateTime.Now;
            composicion = Composicion.Simple;
            tipoSubContrato = TipoSubContrato.Ninguno;
            componentes = new List<IComponente>();
            unidadMedida = ServicioUnidadMedida.GetUnidadMedidaSuperficieDefault();
        }

        #region implementacion IComponente

        public override Composicion Composicion
        {
            get { return composicion; }
            set { composicion = value; }
        }

        public override TipoRecurso TipoRecurso
        {
            get { return tipo; }
            // Changing the type leaves an already assigned Naturaleza in place. Only the
            // Naturaleza setter compares the two, so assign the type first.
            set
            {
                if (tipo != value)
                {
                    tipo = value;
                }
            }
        }

        #endregion

        public virtual string ClaveUsuario
        {
            get { return clave_usuario; }
            set { clave_usuario = value; }
        }

        public virtual string ClaveUnica
        {
            get { return clave_unica; }
            set { clave_unica = value; }
        }

        public virtual string Comentarios
        {
            get { return comentarios; }
            set { comentarios = value; }
        }

        public virtual Familia Familia
        {
            get { return familia; }
            set { familia = value; }
        }

        public virtual Familia SubFamilia
        {
            get { return subfamilia; }
            set { subfamilia = value; }
        }

        public virtual DateTime Actualizacion
        {
            get { return actualizacion; }
            set { actualizacion = value; }
        }

        /// <summary>
        /// Propiedad para enlazar el valor de las clave de las unidades en el edit
        /// </summary>
        public virtual string ClaveUnidad
        {
            get
            {
                // With no unit assigned this returns an empty string rather than null, so
                // EsUnidadPorcentaje can trim it safely.
                if (unidadMedida != null)
                {
                    return unidadMedida.Clave;
                }

                return string.Empty;
            }

            set
            {
                // The key is looked up through ServicioUnidadMedida only when a unit already
                // exists. With a null unit the value is silently ignored, so clearing the unit
                // stops the key from being bound back.
                if (unidadMedida != null)
                    this.UnidadMedida = ServicioUnidadMedida.GetUnidadMedida(value);
            }
        }

        public virtual UnidadMedida UnidadMedida
        {
            get { return unidadMedida; }
            set { unidadMedida = value; }
        }

        public virtual NaturalezaRecurso Naturaleza
        {
            get { return naturaleza; }
            set
            {
                // Null clears the nature without any check. Otherwise the nature's Tipo must equal
                // this resource's tipo. A nature built for a different TipoRecurso than the one
                // currently set throws ArgumentException and the old value is kept.
                if (value != null && value.Tipo != tipo)
                    throw new ArgumentException("La naturaleza asignada al recurso no corresponde con el tipo del recurso");

                naturaleza = value;
            }
        }

        public virtual TipoSubContrato TipoSubContrato
        {
            get { return tipoSubContrato; }
            set { tipoSubContrato = value; }
        }

        /// <summary>
        /// Todos los objetos que referencien directa o indirectamente el Elemento VisioSharp
        /// que es muy grande deben ser marcados como no reportables, de lo contrario saldrian
        /// algunos XML de hasta 300MB mas de una demora de 15 minutos
        /// 
        /// Así que si agregan un nuevo objeto asegurense de preguntar si afecta el XML del reporte y todas
        /// las exportaciones del sistema dada la cantidad de memoria y tiempo involucrados
        /// </summary>
        [Reportable(false)]
        public virtual DocumentoOLE DocumentoOLE
        {
            get { return documentoOLE; }
            set { documentoOLE = value; }
        }

        [Reportable(false)]
        public virtual Fotografia Foto
        {
            get { return foto; }
            set { foto = value; }
        }

        public virtual decimal Peso
        {
            get { return peso; }
            set { peso = value; }
        }

        public virtual bool Indivisible
        {
            get { return indivisible; }
            set { indivisible = value; }
        }

        /// <summary>
        /// Indica si el recurso es un porciento de otros recursos o unidades de obra.
        /// </summary>
        public virtual bool EsPorcentaje
        {
            // This returns the stored flag. EsRecursoPorcentaje instead derives its answer from
            // the unit key, and nothing in this class keeps the two in step.
            get { return porcentaje; }
            set { porcentaje = value; }
        }

        public virtual decimal SalarioBase
        {
            get { return salarioBase; }
            set { salarioBase = value; }
        }

        public virtual decimal CostoBaseOferta
        {
            get
            {
                return costoBaseOferta;
            }
            set
            {
                if (costoBaseOferta != value)
                {
                    costoBaseOferta = value;
                }
            }
        }

        public virtual decimal CostoRealOferta
        {
            get
            {
                return costoRealOferta;
            }
            set
            {
                if (costoRealOferta != value)
                {
                    costoRealOferta = value;
                }
            }
        }

        public virtual decimal SalarioDestajoMaximoPropuesta
        {
            get
            {
                return SDMPP;
            }
            set
            {
                if (SDMPP != value)
                {
                    SDMPP = value;
                }
            }
        }

        public virtual decimal CostoPlaneacion
        {
            get { return costoPlaneacion; }
            set { costoPlaneacion = value; }
        }

        #region IOdooObject

        public virtual int IdOdoo
        {
            get { return idOdoo; }

            set { idOdoo = value; }
        }

        #endregion IOdooObject

        #region otherMembers

        #region Métodos de Extensión
        public virtual bool EsRecursoPorcentaje()
        {
            // Works through ClaveUnidad, so a resource without a unit gives an empty key and
            // returns false.
            return EsUnidadPorcentaje(ClaveUnidad);
        }

        public static bool EsUnidadPorcentaje(string unidad)
        {
            // The key is trimmed and upper-cased before it is compared with four percentage keys.
            // For example " (%)mo " becomes "(%)MO" and returns true, while "M" returns false. A
            // null argument throws on Trim.
            return unidad.Trim().ToUpper() == "(%)M" ||
                   unidad.Trim().ToUpper() == "(%)MO" ||
                   unidad.Trim().ToUpper() == "(%)EQ" ||
                   unidad.Trim().ToUpper() == "(%)HE";
        }

        #endregion Métodos de Extensión

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Returns early on reference identity, before the type check and Id comparison.
            if (this == obj)
            {
                return true;
            }
            // The runtime types must match exactly, so an instance of a derived class with the
            // same Id is not equal.
            if (GetType() != obj.GetType())
            {
                return false;
            }
            return ((Recurso)obj).Id == this.Id;
        }

        public override int GetHashCode()
        {
            // The hash uses the same Id that Equals compares, which keeps equal resources in the
            // same hash bucket.
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the inherited Clave, which may be null when no key has been set.
            return this.Clave;
        }

        #endregion otherMembers

        #region Propiedades Ampliadas

        public virtual bool Administrable { get; set; }

        /// <summary>
        /// The resource is a product (bought finished) rather than a material.
        /// </summary>
        public virtual bool Producto { get; set; }

        #endregion Propiedades Ampliadas

        #region Campos

        /// <summary>
        /// These fields are protected so derived classes can read and assign them directly,
        /// bypassing the Naturaleza type check.
        /// </summary>
        protected NaturalezaRecurso naturaleza;
        protected UnidadMedida unidadMedida;
        private TipoRecurso tipo;
        protected Fotografia foto;
        private DateTime actualizacion;
        private decimal costoBaseOferta;
        /// <summary>
        /// Backing store for SalarioDestajoMaximoPropuesta.
        /// </summary>
        private decimal SDMPP;
        private decimal costoRealOferta;
        private TipoSubContrato tipoSubContrato;
        private string clave_usuario;
        private string clave_unica;
        private string comentarios;
        private Familia familia;
        private Familia subfamilia;
        private DocumentoOLE documentoOLE;
        private decimal peso;
        private bool indivisible;
        private bool porcentaje;
        private decimal salarioBase;
        private decimal costoPlaneacion;
        /// <summary>
        /// Backing store for IdOdoo, which the IOdooObject implementation exposes.
        /// </summary>
        private int idOdoo;

        #endregion Campos
    }
}
