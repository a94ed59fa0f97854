namespace Opus.Control.Odoo.Model
{
    using JalreRex.Infraestructura.Common;
    using Opus.Control.Domain.Contratos;
    using Opus.Control.Domain.Proyecto;
    using Opus.Control.Odoo.Interfaces;
    using Opus.Control.Odoo.Once;
    using JalreRex.Data;
    using JalreRex.Odoo;

    /// <summary>
    /// Esta clase controla las transacciones referentes a anticipo contra Odoo.
    /// </summary>
    internal class OdooAnticipoInvoiceModel : OdooInvoiceModel<ComponenteAnticipo>
    {
        #region Constructores.

        /// <summary>
        /// Constructor único.
        /// </summary>
        /// <param name="context">El contexto de datos.</param>
        /// <param name="service">La interface de Odoo.</param>
        /// <param name="companyId"> Id de la empresa. </param>
        /// <param name="currencyId"> Id de la moneda. </param>
        /// <param name="project"> El proyecto. </param>
        internal OdooAnticipoInvoiceModel(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project)
           : base(context, service, companyId, currencyId, project)
        {
            // The builder is made after the base constructor so it can use DecimalFormat, which
            // the base class sets up.
            InvoiceBuilder = new InvoiceBuilderV11(context, service, companyId, currencyId, project, DecimalFormat);
        }
        #endregion Constructores.

        #region Métodos

        /// <summary>
        /// Inserta una factura.
        /// </summary>
        /// <param name="entity">Anticipo a insertar.</param>
        /// <returns>El identificador de la factura insertada.</returns>
        internal override int Insert(ComponenteAnticipo entity)
        {
            // Each advance may be invoiced once; a non-zero IdOdoo means an invoice already
            // exists, and this throws.
            AssertionConcern.AssertArgumentEquals(entity.IdOdoo, 0, ExistingInvoiceMsg);

            var partnerId = GetPartnerId(entity.Contrato.Contratista);
            AssertionConcern.AssertArgumentNotEquals(partnerId, 0, PartnerDoesNotExistsMsg);

            // The advance product in Odoo must have an expense account, otherwise the invoice
            // cannot be posted to an account.
            var expenseAccountId = GetAccountExpenseId(Project.IdentificadoresOdoo["ANTICIPO"]);
            AssertionConcern.AssertArgumentNotEquals(expenseAccountId, 0, string.Format(MissingProductAccountExpenseMsg, "ANTICIPO"));

            var cuentaEdc = GetCuentaEdc(Project, entity.Contrato);

            // The cost account is registered in Odoo on demand, and its id is stored on the entity
            // for later calls.
            if (cuentaEdc.IdOdoo == 0)
            {
                cuentaEdc.IdOdoo = GetAccountAnalyticAccountId(Project, cuentaEdc);
            }

            var accountTagId = GetAnalyticAccountTagId(cuentaEdc);
            var taxId = 0;

            // A zero tax percent skips the lookup and sends taxId 0, so the invoice line gets no
            // tax.
            if (entity.Contrato.ImpuestoPorcentaje != decimal.Zero)
            {
                taxId = GetIvaTaxId(entity.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto, (double)entity.Contrato.ImpuestoPorcentaje);
                AssertionConcern.AssertArgumentNotEquals(taxId, 0, string.Format(TaxRateNotFoundMsg, entity.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto, entity.Contrato.ImpuestoPorcentaje));
            }
            
            var purchaseOrderDto = GetPurchaseOrderDto(entity.Contrato);
            // The advance is invoiced as a single line with quantity 1 and unit "partida".
            var prams = InvoiceBuilder.GetInvoiceArgs(entity, purchaseOrderDto, AdvancePayment, expenseAccountId, cuentaEdc.IdOdoo, Project.IdentificadoresOdoo["ANTICIPO"], taxId, accountTagId, decimal.One, "partida", partnerId);
            return Odoo.CreateRecord(ModelName, prams);
        }
        #endregion Métodos
    }
}
