/*
 * Applies a payment (Pago) to the documents it covers: contracts, estimates, advances and
 * guarantee-fund returns. Each Pagar method walks pago.Documentos, casts each document to the
 * expected type and calls AplicarPago with a delegate that sets the type-specific status and side
 * effects. AplicarPago copies the payment's status, runs the delegate, and then either copies the
 * payment figures for a full payment or totalizes a partial one. The estimate path also updates
 * the contract's retention, paid and requested amounts and per-estimate taxes, and can apply
 * requisitions. The advance path runs inside one context transaction and changes the project's
 * subcontract type, which later estimate payments read.
 */
using JalreRex.Dao;
using JalreRex.Data;
using JalreRex.Domain;
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Requisiciones;
using System;
using System.Linq;

namespace Opus.Control.Aplicacion.Services.Avances
{
    public class PagoServices
    {
        #region Constructor
        private readonly Pago pago;
        private readonly ProjectDataContext context;
        /// <summary>
        /// The constructor always replaces this value; precision is passed to contract totalization
        /// and to the partial-payment totalizer.
        /// </summary>
        private int precision = 9;

        public PagoServices(Pago pago, ProjectDataContext context, int precision)
        {
            this.pago = pago;
            this.context = context;
            this.precision = precision;
        }

        #endregion

        #region Metodos
        public void PagarContrato()
        {
            // Contracts, advances and guarantee-fund returns accept at most one document per
            // payment; with no documents nothing happens.
            if (pago.Documentos.Count > 1)
                throw new Exception("Por el momento no se está aceptado el pago multiple de contratos.");

            pago.Documentos.ToList().ForEach(d =>
            {
                var contrato = d.Documento as Contrato;
                if (contrato.TipoDocumento == TipoDocumento.Contrato)
                {
                    // The delegate marks the contract Aceptado and copies its document number into
                    // NumeroContrato.
                    AplicarPago(contrato, (pagable) => { pagable.Estatus = EstatusContrato.Aceptado; (pagable as Contrato).NumeroContrato = contrato.NumeroDocumento; });
                }
                // Totals are recalculated for each document whether or not its type matched.
                d.Documento.TotalizarYCalcularContrato(precision);
            });
        }

        public void PagarEstimacion()
        { 
            pago.Documentos.ToList().ForEach(d =>
            {
                var estimacion = d.Documento as Estimacion;
                // The subcontract type is read from the project configuration for each document,
                // so a value set by an earlier advance payment is used here.
                var tipoSubContrato = context.GetCurrentProject().ConfiguracionProyecto.TipoSubcontrato;

                if (estimacion.TipoDocumento == TipoDocumento.Estimacion)
                {
                    // When ActualizacionSEICO is 2 and requisitions exist, prices are reassigned
                    // from them against the contract of the first component's task.
                    if (context.GetCurrentProject().ConfiguracionProyecto.ActualizacionSEICO == 2 &&
                        estimacion.Requisiciones.Count() > 0)
                        new EstimacionRequisicionService(context)
                            .ReasignarPreciosDesdeRequisicion(estimacion.Requisiciones, estimacion.Componentes[0].ComponenteTarea.Tarea.Contrato);
                    if (tipoSubContrato == TipoSubContrato.SubcontratoVentaConcepto )
                        context.GetCurrentProject().CalculosDelSistema.Tipo = TipoDePrecio.Precio;
                    AplicarPago(estimacion, (pagable) =>
                    {
                        pagable.Estatus = EstatusEstimacion.Pagada;
                        var est = (pagable as Estimacion);

                        // The delegate runs before AplicarPago updates the totals, so retention
                        // and ImporteNeto are the estimate's figures before this payment.
                        est.Contrato.Retencion += (decimal)est.MontoRetencion;
                        if (est.TipoDocumento == TipoDocumento.Estimacion)
                        {
                            var contrato = (pagable as Estimacion).Contrato;
                            // Paid amount accumulates the net amount; a contract with 3000 paid
                            // and a net amount of 1000 ends at 4000.
                            contrato.Pagado += (decimal)est.ImporteNeto;
                            context.BeginTransaction();
                            // Each tax keeps one value per estimate, indexed by Numero minus one,
                            // so estimate 3 uses index 2; a net amount of 1000 at 16% gives 160,
                            // and when NoCalcularPorTasa is true an existing value is left as is.
                            foreach (var imp in est.Contrato.ImpuestosDocumento)
                            {
                                if (imp.Valores.Count >= est.Numero)
                                    if (contrato.DatosAdicionales.NoCalcularPorTasa == true)
                                        imp.Valores[est.Numero - 1].Valor = imp.Valores[est.Numero - 1].Valor;
                                    else
                                        imp.Valores[est.Numero - 1].Valor = (decimal)(est.ImporteNeto * imp.Porcentaje / 100);
                                else
                                    imp.Valores.Add(new ImpuestoValor { Numero = est.Numero, Valor = (decimal)(est.ImporteNeto * imp.Porcentaje / 100) });
                                context.Save<ImpuestoDocumento>(imp);
                            }
                            // The tax saves are committed before the contract is saved and its
                            // requested amount reduced.
                            context.SaveChangesAndClose();
                            context.Save<Contrato>(contrato);
                            // Requested amount drops by the estimate total; 5000 requested less a
                            // 1200 total leaves 3800.
                            contrato.Solicitado -= (decimal)est.Totales.ImporteTotal;
                            context.Save<Contrato>(contrato);
                        }
                        else
                        {
                            var contrato = (pagable as DevolucionFondoGarantia).Contrato;
                            if (est.DevolucionDeFondoDeGarantia != null)
                            {
                                contrato.MontoFondoGarantiaRetenido = contrato.MontoFondoGarantiaRetenido - (decimal)est.ImporteNeto > 0m ? contrato.MontoFondoGarantiaRetenido - (decimal)est.ImporteNeto : 0m;
                                if (contrato.FondoDeGarantia.Porcentaje == 0m)
                                    contrato.FondoDeGarantiaSolicitado = contrato.FondoDeGarantiaSolicitado - (decimal)est.ImporteNeto > 0m ? contrato.FondoDeGarantiaSolicitado - (decimal)est.ImporteNeto : 0m;

                            }
                            else
                            {
                                contrato.FondoDeGarantiaSolicitado = contrato.FondoDeGarantiaSolicitado + (decimal)est.ImporteNeto >= contrato.TotalVigente * contrato.FondoDeGarantia.Porcentaje / 100 ? contrato.TotalVigente * contrato.FondoDeGarantia.Porcentaje / 100 : contrato.FondoDeGarantiaSolicitado + (decimal)est.ImporteNeto;
                                contrato.MontoFondoGarantiaRetenido = contrato.MontoFondoGarantiaRetenido+ (decimal)est.ImporteNeto >= contrato.MontoFondoGarantiaRetenido ? contrato.MontoFondoGarantiaRetenido : contrato.MontoFondoGarantiaRetenido+ (decimal)est.ImporteNeto;
                                if (contrato.FondoDeGarantia.Porcentaje == 0m)
                                    contrato.MontoFondoGarantia = contrato.MontoFondoGarantia + (decimal)est.ImporteNeto;
                            }
                            if (contrato.FondoDeGarantia.Porcentaje == 0m)
                            {
                                context.Save<Contrato>(contrato);
                                return;
                            }


                            context.Save<Contrato>(contrato);

                        }

                        // With exactly one requisition and one of these three subcontract types,
                        // the requisition is marked applied, given the contract task's warehouse
                        // and saved through RequisicionService.
                        if (est.Requisiciones.Count == 1 && (tipoSubContrato == TipoSubContrato.SubcontratoVentaConcepto || tipoSubContrato == TipoSubContrato.SubcontratoTiempoCompletoConsumo || tipoSubContrato == TipoSubContrato.SubcontratoTiempoCompletoEstimado))
                        {
                            var requisicion = est.Requisiciones.First();
                            var requisicionService = new RequisicionService(estimacion.Project.DataContext);
                            requisicion.TipoAplicacion = TipoAplicacion.NoAplica;
                            requisicion.AntesCompra = false;
                            requisicion.Requerida = true;
                            requisicion.PermitirCambiarEstatus = true;
                            requisicion.Estatus = EstatusRequisicion.Aplicada;
                            requisicion.DefinirAlmacen(tarea: estimacion.Contrato.Tarea);
                            requisicionService.GuardaYAplicaRequisicion(requisicion);
                        }

                        // For basic-fund estimates every requisition is set to Aplicada and saved
                        // and applied one by one.
                        if (est.EsFondoBasico && est.Requisiciones.Count > 0)
                        {
                            foreach (var req in est.Requisiciones)
                            {
                                req.Estatus = EstatusRequisicion.Aplicada;
                                new RequisicionService(estimacion.Project.DataContext).GuardaYAplicaRequisicion(req);
                            }
                        }
                    });
                }
                else
                {

                    // Documents that are not of type Estimacion are only marked Pagada.
                    AplicarPago(d.Documento, (pagable) => (pagable as Estimacion).Estatus = EstatusEstimacion.Pagada);
                }
            });
        }

        public void PagarAnticipo()
        {
            if (pago.Documentos.Count > 1)
                throw new Exception("Por el momento no se está aceptado el pago multiple de anticipos.");
            // All the advance work shares one context transaction, which is committed after the
            // loop.
            context.BeginTransaction();
            pago.Documentos.ToList().ForEach(d =>
            {

                var anticipo = d.Documento as Anticipo;
                var contrato = anticipo.Contrato;
                if (contrato.AnticiposDelContrato.Count > 0)
                {
                    var contratoNuevo = contrato.Clone() is Contrato ? (Contrato)contrato.Clone() : null;

                    foreach (var ant in contrato.AnticiposDelContrato)
                    {
                        contratoNuevo.AnticiposDelContrato.Add(ant);
                    }
                    // Only the last advance of the clone is saved, and the payment document
                    // keeps the advance being paid.
                    BaseDao<Anticipo>.Save(contratoNuevo.AnticiposDelContrato[contratoNuevo.AnticiposDelContrato.Count - 1]);
                    d.Documento = anticipo;
                    anticipo = d.Documento as Anticipo;
                }

                if (anticipo.TipoDocumento == TipoDocumento.Anticipo)
                {
                    AplicarPago(anticipo, (pagable) => { pagable.Estatus = EstatusEstimacion.Pagada; });

                    // The project's subcontract type is overwritten with the contract's scale
                    // type, or TiempoCompletoEstimado when there is none, and this value stays in
                    // the configuration.
                    context.GetCurrentProject().ConfiguracionProyecto.TipoSubcontrato = anticipo.Contrato.TipoSubContratoEscala != null ? anticipo.Contrato.TipoSubContratoEscala.TipoSubcontrato : TipoSubContrato.SubcontratoTiempoCompletoEstimado;
                    var tipoSubContrato = context.GetCurrentProject().ConfiguracionProyecto.TipoSubcontrato;
                    // Requisitions are applied for venta concepto, generador, or administrables
                    // with advance in components; their status is not set here, unlike in the
                    // estimate path.
                    if (tipoSubContrato == TipoSubContrato.SubcontratoVentaConcepto ||
                        tipoSubContrato == TipoSubContrato.SubcontratoTiempoCompletoGenerador ||
                        (tipoSubContrato == TipoSubContrato.AdministrablesMasIndirectos && anticipo.Contrato.DatosAdicionales.AnticipoEnComponentes == true))
                    {
                        foreach (var requisicion in anticipo.Requisiciones)
                        {
                            var requisicionService = new RequisicionService(anticipo.Project.DataContext);
                            requisicion.TipoAplicacion = TipoAplicacion.NoAplica;
                            requisicion.AntesCompra = false;
                            requisicion.Requerida = true;
                            requisicion.PermitirCambiarEstatus = true;
                            requisicionService.GuardaYAplicaRequisicion(requisicion);
                        }
                    }
                }
                else
                {
                    AplicarPago(d.Documento, (pagable) => (pagable as Anticipo).Estatus = EstatusEstimacion.Pagada);
                }
            });
            context.SaveChangesAndClose();
        }

        public void PagarDevolucionFondoGarantia()
        {
            if (pago.Documentos.Count > 1)
                throw new Exception("Por el momento no se está aceptado el pago multiple de devoluciones de fondos de garantía.");

            pago.Documentos.ToList().ForEach(d =>
            {
                var fondoDeGarantia = d.Documento as DevolucionFondoGarantia;
                if (fondoDeGarantia.TipoDocumento == TipoDocumento.DevolucionFondoGarantia)
                {
                    // Only documents typed as a guarantee-fund return are marked Pagada; other
                    // types are skipped.
                    AplicarPago(fondoDeGarantia, (pagable) => (pagable as DevolucionFondoGarantia).Estatus = EstatusFondoGarantia.Pagada);
                }
            });
        }

        /// <summary>
        /// Delegate that each payment path uses to set its status and apply side effects after the
        /// generic status copy.
        /// </summary>
        delegate void UpdateDocumento(IPagable documento);

        private void AplicarPago(IPagable documento, UpdateDocumento updateDocumento)
        {
            // The payment's status is set first, so the delegate can override it, for example with
            // Pagada.
            documento.Estatus = pago.Estatus;
            updateDocumento(documento);
            // A TotalPagado of 1000 against a total of 1000 copies the payment's amount, VAT,
            // retention and total onto the document; 400 against 1000 totalizes the document for
            // 400 and recalculates retention at the payment's rate.
            if (pago.TotalPagado >= documento.Total)
            {
                documento.Importe = pago.Importe;
                documento.PorcentajeIVA = pago.PorcentajeIVA;
                documento.PorcentajeRetencion = pago.PorcentajeRetencion;
                documento.IVA = pago.IVA;
                documento.Retencion = pago.Retencion;
                documento.Total = pago.Total;
            }
            else
            {
                TotalizadorDePagable totalizador = new TotalizadorDePagable(documento, precision);
                totalizador.Aplica(pago.TotalPagado);
                totalizador.CalculaRetencion(pago.PorcentajeRetencion);
            }
        }

        public void AvanceSinContrato()
        {
            CreacionAvanceService servicio = new CreacionAvanceService(context);
            // Only the first payment document is used, read as a warehouse document, to create a
            // supply progress without a contract.
            servicio.CreaAvanceDeSuministro(pago.Documentos[0].Documento as DocumentoDeBodega);
        }

        #endregion
    }
}
