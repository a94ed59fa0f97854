using JalreRex.Domain;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Clase para reportar los componentes extra de estimación por pagar por cada estado de bodega.
    /// </summary>
    public class VistaComponenteEstadoDeBodega : Entity
    {
        // Claves usadas para crear el identificador combinado
        // Contrato.Id, EstadoDeBodega.Id, Recurso.CuentaContable.Id

        ///<summary>
        ///Identificador del contrato
        ///</summary>
        public virtual int ContratoId { get; set; }

        ///<summary>
        ///Identificador del Estado de Bodega
        ///</summary>
        public virtual int EstadoDeBodegaId { get; set; }

        ///<summary>
        ///Identificador del Recurso
        ///</summary>
        public virtual int RecursoId { get; set; }

        /// <summary>
        /// Regresa o establece la descripcion del recurso
        /// </summary>
        public virtual string DescripcionRecurso { get; set; }

        /// <summary>
        /// Regresa o establece la clave del recurso
        /// </summary>
        public virtual string ClaveRecurso { get; set; }

        ///<summary>
        ///Cantidad del faltante
        ///</summary>
        public virtual decimal Cantidad { get; set; }
    }
}
