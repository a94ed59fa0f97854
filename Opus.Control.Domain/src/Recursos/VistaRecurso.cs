using System;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// Read-only view of a resource; every member is virtual so the persistence layer can build
    /// proxies over it.
    /// </summary>
    public class VistaRecurso : JalreRex.Domain.Entity, ICosto
    {
        /// <summary>
        /// Identificador único interno y secuencial
        /// </summary>
        public virtual string ClaveUnica { get; set; }

        /// <summary>
        /// Identificador para los usuarios
        /// </summary>
        public virtual string ClaveUsuario { get; set; }

        /// <summary>
        /// Comentarios para detallar un recurso
        /// </summary>
        public virtual string Comentarios { get; set; }

        /// <summary>
        /// Es simple si es un recurso sin componentes. Si tiene componentes
        /// entonces es compuesto.
        /// </summary>
        public virtual Opus.Control.Domain.Comunes.Composicion Composicion { get; set; }

        /// <summary>
        /// Familia a la que pertenece el recurso
        /// </summary>
        public virtual string Familia { get; set; }

        /// <summary>
        /// SubFamilia a la que pertenece el recurso
        /// </summary>
        public virtual string SubFamilia { get; set; }

        /// <summary>
        /// Actualización
        /// </summary>
        public virtual DateTime Actualizacion { get; set; }

        /// <summary>
        /// Unidad en la que se usa el recurso.
        /// </summary>
        public virtual string ClaveUnidad { get; set; }

        /// <summary>
        /// Entidad enlace que indica el tipo del recurso en etapa de cálculo y negociación
        /// </summary>
        public virtual JalreRex.Domain.TipoRecurso TipoRecurso { get; set; }

        /// <summary>
        /// Tipo de subcontrato, si es que es un recurso tipo subcontrato
        /// </summary>
        public virtual TipoSubContrato TipoSubContrato { get; set; }

        /// <summary>
        /// Peso en Kg. que ocupaune lemento recurso.
        /// </summary>
        public virtual decimal Peso { get; set; }

        /// <summary>
        /// Boleano para indicar si es recurso se parte o no
        /// </summary>
        public virtual bool Indivisible { get; set; }


        /// <summary>
        /// These three amounts carry no unit or currency rule here; only CostoBaseOferta feeds a
        /// calculation in this class.
        /// </summary>
        public virtual decimal SalarioBase { get; set; }
        public virtual decimal CostoBaseOferta { get; set; }
        public virtual decimal CostoRealOferta { get; set; }

        /// <summary>
        /// Temporal, valor de planeación
        /// </summary>
        public virtual decimal CostoPlaneacion { get; set; }

        /// <summary>
        /// Cuando un componente se ha establecido como tipo de destajo manual
        /// soporta indicar cual es el esquema de administración
        /// </summary>
        public virtual bool Administrable { get; set; }

        #region Constructors

        /// <summary>
        /// New instances start stamped with the local clock, as simple resources, and with no
        /// subcontract type, so callers need not set them.
        /// </summary>
        public VistaRecurso()
        {
            Actualizacion = System.DateTime.Now;
            Composicion = Control.Domain.Comunes.Composicion.Simple;
            this.TipoSubContrato = TipoSubContrato.Ninguno;
        }

        #endregion

        /// <summary>
        /// Hashing uses only Id, so changing Id after the object sits in a hash set or dictionary
        /// key makes it unreachable there.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Returns Clave, not ClaveUnica or ClaveUsuario; the text shown for a resource depends on
        /// what Clave holds.
        /// </summary>
        public override string ToString()
        {
            return Clave;
        }

        /// <summary>
        /// Cuando un componente es de tipo subcontrato de manera apriori
        /// un recurso contiene este tipo de costo y su valor es asignado 
        /// por el usuario 
        /// </summary>
        public virtual decimal GetSalarioDestajoMaximoPropuesta(decimal factorSueldoImss)
        {
            // Plain product with no rounding, for example 150.00 times a factor of 1.35 gives
            // 202.5000.
            return CostoBaseOferta * factorSueldoImss;
        }
    }
}
