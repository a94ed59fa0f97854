using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;

using JalreRex.Domain;
using Jalrerex.Container;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Avance realizado de una tarea asociado a un contrato y/o presupuesto.
    /// </summary>
    public class Avance : Entity, IComponente, IOdooObject
    {
        private readonly ICultureFormat cultureFormat;
        private decimal avanceACobrar;
        private DateTime fechaImportacion;
        private Contratista contratista;

        /// <summary>
        /// Constructor por default.
        /// </summary>
        public Avance()
        {
            // Initialization runs before the culture format is resolved, and the rounding in the
            // calculated amounts depends on that resolved format, so every instance needs the IoC
            // container configured.
            InicializarAvance();
            this.cultureFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
        }

        /// <summary>
        /// Tarea en la que se registra el avance.
        /// </summary>
        public virtual Tarea Tarea { get; set; }

        /// <summary>
        /// Total contratado de la tarea.
        /// </summary>
        [DisplayName("CantidadContratada")]
        public virtual decimal TotalContratado { get; set; }

        /// <summary>
        /// Total acumulado de lo ejecutado en estimaciones anteriores a la solicitada.
        /// </summary>
        public virtual decimal EjecutadoAnteriorAcumulado { get; protected set; }

        /// <summary>
        /// Obtiene o establece la cantidad ejecutada. 
        /// La cantidad ejecutada es la cantidad que se esta realizando fisicamente.
        /// </summary>
        public virtual decimal Ejecutado { get; set; }

        /// <summary>
        /// Total ejecutado que corresponde a la suma de la cantidad ejecutada anteriormente mas la cantidad ejecutada en la solicitud.
        /// </summary>
        public virtual decimal TotalEjecutado => Ejecutado + EjecutadoAnteriorAcumulado;

        /// <summary>
        /// Cantidad que resta por ejecutar.
        /// </summary>
        public virtual decimal PorEjecutar => TotalContratado - Ejecutado - EjecutadoAnteriorAcumulado;

        /// <summary>
        /// Porcentaje que representa el avance ejecutado en la solicitud.
        /// </summary>
        public virtual decimal PorcentajeEjecutado
        {
            // The getter always recomputes from Ejecutado and TotalContratado, and the setter only
            // stores into the backing field that CalculaEjecutado reads; setting 50 and reading
            // back returns the old figure until CalculaEjecutado runs. A zero total returns 0 to
            // avoid division by zero.
            get => TotalContratado == 0 ? 0 : Math.Round((Ejecutado / TotalContratado) * 100, 2);
            set => porcentajeEjecutado = value;
        }
        private decimal porcentajeEjecutado;

        /// <summary>
        /// Obtiene o establece el costo contratado de la tarea.
        /// </summary>
        public virtual decimal CostoContratado { get; set; }

        /// <summary>
        /// Importe total (o monto) contratado.
        /// </summary>
        public virtual decimal ImporteContratado => (TotalContratado * CostoContratado).Precision(this.cultureFormat.CurrencyDecimalDigits);

        /// <summary>
        /// Importe del avance estimado anteriormente.
        /// </summary>
        public virtual decimal ImporteAnteriorAcumulado { get; protected set; }

        /// <summary>
        /// Importe por ejecutar anteriormente.
        /// </summary>
        public virtual decimal ImportePorEjecutarAnterior => ImporteContratado - ImporteAnteriorAcumulado;

        /// <summary>
        /// Obtiene o establece el importe del avance del periodo.
        /// </summary>
        public virtual decimal Importe { get; set; }

        /// <summary>
        /// Importe por ejecutar en la solicitud actual.
        /// </summary>
        public virtual decimal ImportePorEjecutarActual => ImporteContratado - ImporteAnteriorAcumulado - Importe;

        /// <summary>
        /// Contrato asociado al avance.
        /// </summary>
        public virtual Contrato Contrato { get; set; }

        /// <summary>
        /// Avance físico en la estimación.
        /// </summary>
        public virtual decimal AvanceFisico { get; set; }

        /// <summary>
        /// Porcentaje del avance físico.
        /// </summary>
        public virtual decimal PorcentajeAvanceFisicoEjecutado
        {
            // Same split as the executed percentage: the getter derives from AvanceFisico, while
            // the setter feeds CalculaAvanzadoFisico. For AvanceFisico 30 of a total of 120 the
            // getter returns 25.00.
            get => TotalContratado == 0 ? 0 : Math.Round((AvanceFisico / TotalContratado) * 100, 2);
            set => porcentajeAvanceFisicoEjecutado = value;
        }
        private decimal porcentajeAvanceFisicoEjecutado;

        /// <summary>
        /// Obtiene o ajusta la fecha del avance.
        /// </summary>
        public virtual DateTime FechaAvance { get; set; }
        
        /// <summary>
        /// Fecha real del avance
        /// </summary>
        public virtual DateTime FechaAvanceReal { get; protected set; }

        /// <summary>
        /// Indica a que objeto esta asociado el avance.
        /// </summary>
        public virtual TipoAvance TipoAvance { get; set; }
        /// <summary>
        /// Indica si el registro ha sido modificado despues de su importación
        /// </summary>
        public virtual bool Importado { get; set; }

        /// <summary>
        /// Indica la fecha en que fue importado el registro
        /// </summary>
        public virtual DateTime FechaImportacion
        {
            // An unset or minimum date is reported as the current time, so the value read can
            // change on every call until a real date is stored.
            get => fechaImportacion <= new DateTime(1, 1, 1) ? DateTime.Now : fechaImportacion;
            set => fechaImportacion = value;
        }

        /// <summary>
        /// Obtiene o establece el avance del periodo que esta cobrando.
        /// </summary>
        public virtual decimal AvanceACobrar
        {
            get => this.avanceACobrar;
            set => this.avanceACobrar = value;
        }

        /// <summary>
        /// Clave and Descripcion are taken from the task, and the empty setters discard any value
        /// assigned, including one loaded by the mapper.
        /// </summary>
        public override string Clave
        {
            get => Tarea == null ? string.Empty : Tarea.Clave;
            set { }
        }

        public override string Descripcion
        {
            get => Tarea == null ? string.Empty : Tarea.Descripcion;
            set { }
        }

        public virtual decimal AvanceFisicoAnterior { get; set; }

        public virtual decimal PorcentajeTotalEjecutado => TotalContratado == 0 ? 0 : Math.Round(((EjecutadoAnteriorAcumulado + Ejecutado) / TotalContratado) * 100, 2);

        public virtual decimal PorcentajePorEjecutar => TotalContratado == 0 ? 0 : Math.Round((PorEjecutar / TotalContratado) * 100, 2);

        /// <summary>
        /// Like PorEjecutar, this is not clamped at zero and goes negative when physical progress
        /// exceeds the contracted total.
        /// </summary>
        public virtual decimal AvanceFisicoPorEjecutar => TotalContratado - AvanceFisicoAnterior - AvanceFisico;

        public virtual decimal PorcentajeAvanceFisicoTotalEjecutado => TotalContratado == 0 ? 0 : Math.Round(((AvanceFisicoAnterior + AvanceFisico) / TotalContratado) * 100, 2);

        public virtual decimal PorcentajeAvanceFisicoPorEjecutar => TotalContratado == 0 ? 0 : Math.Round((AvanceFisicoPorEjecutar / TotalContratado) * 100, 2);

        public virtual decimal CostoPromedioContratado => Tarea == null ? 0 : Tarea.CostoContratado;

        /// <summary>
        /// Uses the task's cost rather than CostoContratado on this record, so it can differ from
        /// Importe.
        /// </summary>
        public virtual decimal ImporteEjecutadoPrecioPromedioContratado => Tarea != null ? CostoPromedioContratado * Ejecutado: 0;

        public virtual decimal TotalEjecutadoFisico => AvanceFisico + AvanceFisicoAnterior;


        public virtual string ClaveTarea
        {
            get => Tarea == null ? string.Empty : Tarea.Clave;
            set { }
        }

        public virtual string DescripcionTarea => Tarea == null ? string.Empty : Tarea.Descripcion;

        /// <summary>
        /// Assumes that any task present has a unit of measure.
        /// </summary>
        public virtual string UnidadTarea => Tarea == null ? string.Empty : Tarea.UnidadMedida.Clave;

        public virtual DateTime InicioRealTarea => Tarea == null ? DateTime.Today : Tarea.InicioReal;

        public virtual DateTime FinRealTarea => Tarea == null ? DateTime.Today : Tarea.TerminoReal;

        public virtual string ClaveEstimacion => EntidadPadre == null ? string.Empty : EntidadPadre.Clave;

        /// <summary>
        /// Unlike the other task accessors, this has no null check and throws when Tarea is unset;
        /// PadreId behaves the same way for EntidadPadre.
        /// </summary>
        public virtual int TareaId => Tarea.Id;

        public virtual string ClaveContrato => this.Contrato == null ? string.Empty : this.Contrato.Clave;

        public virtual IDesglosable EntidadPadre { get; set; }

        public virtual int PadreId => EntidadPadre.Id;

        /// <summary>
        /// Obtiene o establece el contratista del avance
        /// </summary>
        public virtual Contratista Contratista
        {
            // For tasks tied to a contract the contractor always comes from the contract, and the
            // assigned value is only returned when there is no contract or TipoAvance is
            // SinContrato.
            get => this.TipoAvance != TipoAvance.SinContrato && this.Contrato != null ? this.Contrato.Contratista : contratista;
            set => contratista = value;
        }

        /// <summary>
        /// This reads the backing field directly, so it can differ from the Contratista property
        /// when the contractor is taken from the contract.
        /// </summary>
        public virtual string ContratistaRazonSocial => contratista == null ? string.Empty : contratista.RazonSocial;

        /// <summary>
        /// CAlcula el total ejecutado a partir del porcentaje ejcutado.
        /// </summary>
        public virtual void CalculaEjecutado()
        {
            // Ejecutado is derived from the stored percentage, not from the percentage getter,
            // which is itself recomputed from Ejecutado; with TotalContratado 200 and a stored
            // 12.5, Ejecutado becomes 25 rounded to ExecutionPlanDigits. A zero total yields zero
            // instead of a meaningless product.
            Ejecutado = TotalContratado != 0 ? (porcentajeEjecutado / 100 * TotalContratado).Precision(this.cultureFormat.ExecutionPlanDigits) : 0;
            // AvanceACobrar is seeded from Ejecutado only while it is still zero, so an amount
            // already set to be charged is kept when the percentage is recalculated.
            if(AvanceACobrar == 0)
                AvanceACobrar = Ejecutado;
        }

        /// <summary>
        /// CAlcula el avance físico ejecutado a partir del porcentaje ejcutado.
        /// </summary>
        public virtual void CalculaAvanzadoFisico()
        {
            AvanceFisico = TotalContratado != 0 ? (porcentajeAvanceFisicoEjecutado / 100 * TotalContratado).Precision(this.cultureFormat.ExecutionPlanDigits) : 0;
        }

        /// <summary>
        /// Actualiza lo ejecutado, valida que sea una cantidad positiva o igual a cero.
        /// </summary>
        /// <param name="cantidad">Cantidad por ejecutar.</param>
        /// <param name="precision"></param>
        public virtual void ActualizaCantidadEjecutada(decimal cantidad, int precision)
        {
            if (cantidad < 0)
                throw new InvalidOperationException("La cantidad ejecutada no puede ser menor que cero");

            Ejecutado = cantidad;
            // Importe is the raw product with no currency rounding, unlike ImporteContratado.
            Importe = Ejecutado * CostoContratado;

            // The physical progress follows the executed quantity only while it is zero; a
            // physical value already captured is not overwritten.
            if (AvanceFisico == 0)
            {
                AvanceFisico = Ejecutado;
            }
        }

        /// <summary>
        /// Actualiza el porcentaje ejecutado.
        /// </summary>
        /// <param name="cantidadPorEjecutar">Cantidad por ejecutar.</param>
        /// <param name="porcentaje">Porcentaje ejecutado.</param>
        /// <param name="precision"></param>
        public virtual void ActualizaPorcentajeEjecutado(decimal cantidadPorEjecutar, decimal porcentaje, int precision)
        {
            if (porcentaje < 0)
                throw new InvalidOperationException("El porcentaje ejecutado no puede ser menor que cero.");

            // The percentage must be stored before CalculaEjecutado, which reads the field, and
            // Importe is recalculated afterwards so it matches the new Ejecutado.
            porcentajeEjecutado = porcentaje;
            CalculaEjecutado();
            Importe = Ejecutado * CostoContratado;
        }

        /// <summary>
        /// Actualiza lo ejecutado, valida que sea una cantidad positiva o igual a cero.
        /// </summary>
        /// <param name="cantidad">Cantidad por ejecutar.</param>
        /// <param name="precision"></param>
        public virtual void ActualizaCantidadFisicaEjecutada(decimal cantidad, int precision)
        {
            if (cantidad < 0)
                throw new InvalidOperationException("La cantidad ejecutada no puede ser menor que cero");
            AvanceFisico = cantidad;

        }

        /// <summary>
        /// Actualiza el porcentaje ejecutado.
        /// </summary>
        /// <param name="cantidadPorEjecutar">Cantidad por ejecutar.</param>
        /// <param name="porcentaje">Porcentaje ejecutado.</param>
        /// <param name="precision"></param>
        public virtual void ActualizaPorcentajeFisicoEjecutado(decimal cantidadPorEjecutar, decimal porcentaje, int precision)
        {
            if (porcentaje < 0)
                throw new InvalidOperationException("El porcentaje ejecutado no puede ser menor que cero.");

            // Negative percentages are rejected above; values over 100 are accepted and give a
            // physical progress larger than the contracted total.
            porcentajeAvanceFisicoEjecutado = porcentaje;
            CalculaAvanzadoFisico();
        }


        /// <summary>
        /// Actualiza el costo, permite indicar la cantidad de decimales para el redondeo.
        /// </summary>
        /// <param name="costo">Costo por actualizar.</param>
        /// <param name="decimales">Decimales utilizados en el redondeo.</param>
        public virtual void ActualizaCosto(decimal costo, int decimales)
        {
            // The cost is rounded to the requested decimals before Importe is recomputed, so the
            // amount uses the rounded cost; 12.3456 with 2 decimals gives 12.35 per unit.
            CostoContratado = costo.Precision(decimales);
            Importe = Ejecutado * CostoContratado;
        }

        private void InicializarAvance()
        {
            this.TipoAvance = TipoAvance.Estimacion;
            Importado = false;
            FechaImportacion = DateTime.Now;
        }

        /// <summary>
        /// Clave asignada por Odoo.
        /// </summary>
        public virtual int IdOdoo { get; set; }
    }
    /// <summary>
    /// Determina la clasificación de los conceptos de catalago para aplicar una nueva politica de Calidad.
    /// </summary>
    public class Clasificacion
    {
        private string nombre;
        /// <summary>
        /// Obtiene o establece la identificación de la clasificación del concepto.
        /// </summary>
        public virtual int Id { get; set; }
        
        /// <summary>
        /// Obtiene o establece el nombre de la clasificación del concepto.
        /// </summary>
        public virtual string Nombre
        {
            get => nombre;
            set
            {
                // Once the classification has an Odoo id, the name is locked; assign the name
                // before setting IdOdoo, because the opposite order throws.
                if (IdOdoo > 0)
                {
                    throw new InvalidOperationException("No es posible cambiar el nombre: La clasificación ya ha sido enviada a Odoo.");
                }
                nombre = value;
            }
        }

        /// <summary>
        /// Clave asignada por Odoo
        /// </summary>
        public virtual int IdOdoo { get; set; }

        #region Métodos

        /// <summary>
        /// Determina si el objeto actual es igual al parametro objeto
        /// </summary>
        /// <param name="obj">Objeto a evaluar</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            var otra = obj as Clasificacion;
            // Equality compares all three fields, including the name, rather than only the
            // identifier, so two copies of the same record with different names are not equal.
            return otra != null && this.Id == otra.Id && string.Equals(this.Nombre, otra.Nombre) && this.IdOdoo == otra.IdOdoo;
        }

        /// <summary>
        /// Calcula un valor hash único para este objeto
        /// </summary>
        /// <returns>Hash representado por un entero</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The constants 13 and 397 only mix the fields, and the unchecked block lets the
                // multiplications wrap around on overflow instead of throwing; a null or empty
                // name adds 0.
                var hashCode = (13 * 397) ^ this.Id;
                hashCode = (hashCode * 397) ^ (!string.IsNullOrEmpty(this.Nombre) ? this.Nombre.GetHashCode() : 0);
                return (hashCode * 397) ^ (this.IdOdoo.GetHashCode());
            }
        }
        #endregion
    }
}
