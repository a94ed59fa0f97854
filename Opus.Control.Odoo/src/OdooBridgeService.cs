using JalreRex.Infraestructura.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using Opus.Control.Odoo;
using Opus.Control.Aplicacion.Services;
using Opus.Control.Aplicacion.Services.Contratos;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Requisiciones;
using Opus.Control.Domain.ValorGanado;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Once;
using Opus.Control.Odoo.Doce;
using Opus.Control.Odoo.Trece;
using Opus.Control.Odoo.Catorce;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo
{
    /// <summary>
    /// Represents a service for the Odoo Application.
    /// </summary>
    /// <remarks>
    /// Defines all the required operations used by the Opus application.
    /// </remarks>
    /// <seealso cref="Opus.Control.Aplicacion.Services.IOdooBridge"/>
    public class OdooBridgeService : IOdooBridge
    {
        #region Constants
        /// <summary>
        /// Format template for missing-argument errors: {0} takes the runtime class name and {1}
        /// takes the argument or type name.
        /// </summary>
        private const string ArgumentNullReferenceMsg = "{0}: El argumento '{1}' no tiene una referencia valida.";
        private const string NotSupportedTypeMsg = "La interfaz con Odoo no soporta el tipo '{0}'";
        private const string ProvideOdooUrlMsg = "Debe proporcionar el URL donde se encuentra Odoo.";
        private const string ProvideOdooDbMsg = "Debe proporcionar la base de datos de Odoo a la que desea conectarse.";
        private const string ProvideOdooUserMsg = "Deber proporcionar un usuario valido para conectarse a Odoo.";
        private const string ProvideOdooPasswordMsg = "Debe proporcionar una contraseña para conectarse a Odoo.";
        private const string OdooConfigNullReferenceMsg = "No se ha proporcionado la información de configuración de Odoo.";
        private const string NotSupportedVersionMsg = "La interfaz OPUS-Odoo no soporta la versión {0} de Odoo.";
        private const string DistinctUnitOfMeasureMsg = "El recurso {0} no tiene la misma unidad en OPUS y en Odoo. Unidad en OPUS: {1}; Unidad en Odoo: {2}.";
        /// <summary>
        /// Raised by the guards that require proyecto.IdentificadoresOdoo to hold a "ProjectId" key
        /// with a value greater than zero, which AddProject sets.
        /// </summary>
        private const string ProjectDoesNotExistsInOdoo = "La operación no se puedo realizar debido a que el proyecto no existe en Odoo.\nAntes de continuar envíe el proyecto a Odoo.";
        /// <summary>
        /// Major Odoo versions, compared with the integer that GetOdooVersion parses. 11 and 12
        /// keep invoices in "account.invoice" and 13 to 15 in "account.move". 14 and 15 share one
        /// factory, and only 13 reads companies through "get_companies".
        /// </summary>
        private const int Once = 11;
        private const int Doce = 12;
        private const int Trece = 13;
        private const int Catorce = 14;
        private const int Quince = 15;
        #endregion Constants

        #region Fields

        /// <summary>
        /// One connection shared by every instance operation. It is only usable for writes after
        /// the constructor's Login call has authenticated it.
        /// </summary>
        private readonly OdooService odoo;
        private readonly ConfiguracionOdoo configuration;
        /// <summary>
        /// Set once in the constructor. It is 0 when the server's version string does not parse,
        /// and GetModelFactory then throws.
        /// </summary>
        private readonly int odooVersion;
        private readonly string user;
        private readonly string password;
        /// <summary>
        /// Version-specific factory chosen once in the constructor. Every model used by the
        /// instance methods comes from it, except in GetProductsWithDistinctUnitOfMeasure and
        /// GetPayments.
        /// </summary>
        private readonly OdooModelFactory modelFactory;
        /// <summary>
        /// Handed to every model the factory builds, and to UtilidadesContratos in GetProductsFrom.
        /// </summary>
        private readonly ProjectDataContext context;

        /// <summary>
        /// Describe o determina el idioma del usuario actual para que la aplicación Odoo pueda usarlo al momento de realizar operaciones.
        /// </summary>
        private string userLanguage;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OdooBridgeService"/> class.
        /// </summary>
        /// <param name="projectContext">The <see cref="ProjectDataContext"/> instance.</param>
        /// <param name="odooConfiguration">The <see cref="ConfiguracionOdoo"/> instance containing Odoo's connection information.</param>
        /// <param name="odooUser">The Odoo user name.</param>
        /// <param name="odooPassword">The Odoo user password.</param>
        public OdooBridgeService(
            ProjectDataContext projectContext,
            ConfiguracionOdoo odooConfiguration,
            string odooUser,
            string odooPassword)
        {
            AssertionConcern.AssertArgumentNotNull(projectContext, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(projectContext)));
            AssertionConcern.AssertArgumentNotNull(odooConfiguration, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(configuration)));

            this.context = projectContext;
            this.configuration = odooConfiguration;
            this.user = odooUser;
            this.password = odooPassword;
            // Fallback language, used only when Login's read of the user's "lang" field returns no
            // record.
            this.userLanguage = "es_MX";
            // The order of these steps matters. The version must be known before GetModelFactory
            // switches on it, and Login needs the connection, user and password fields already
            // assigned.
            this.odoo = new OdooService(this.configuration.Url, this.configuration.Database);
            // Opens a separate connection only to read the version, so the value is available
            // before this.odoo has logged in.
            this.odooVersion = OdooBridgeService.GetOdooVersion(this.configuration.Url, this.configuration.Database);
            this.modelFactory = this.GetModelFactory();
            // Login switches the Odoo user's current company to the configured one and replaces
            // userLanguage, so the service is ready for model calls only after this line.
            this.Login(this.configuration.CompanyId);
        }// constructor()

        #endregion Constructors

        #region Methods
        #region Payments Management

        /// <summary>
        /// Creates an invoice in Odoo for the given document and stores the new record id in
        /// documento.IdOdoo. The factory decides which invoice model fits T, and it may return
        /// null, which the guard below turns into a not-supported error.
        /// </summary>
        public void AddInvoice<T>(CProyecto proyecto, T documento) where T : Entity, IOdooObject
        {
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            // The key check runs before the value check so that the indexer on the next line is
            // never reached for a project that was never sent to Odoo.
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(documento, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, typeof(T).Name));

            // "CompanyId" and "CurrencyId" are read without a ContainsKey check. They must already
            // be in the map for this call and for every factory call below.
            OdooModel<T> model = this.modelFactory.MakeInvoiceModel<T>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            AssertionConcern.AssertArgumentNotNull(model, string.Format(NotSupportedTypeMsg, typeof(T).Name));

            model.Language = this.userLanguage;
            // The returned Odoo id is what DeleteInvoices later filters on (IdOdoo > 0) and sends
            // to the delete calls.
            documento.IdOdoo = model.Insert(documento);
        }

        /// <summary>
        /// Deletes the Odoo invoices of the given documents, but only if every one of them is still
        /// in the "draft" state. If any one is posted, nothing is deleted.
        /// </summary>
        public void DeleteInvoices<T>(CProyecto proyecto, IList<T> documentos) where T : Entity, IOdooObject
        {
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(documentos, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, typeof(T).Name));

            // Documents never sent to Odoo are skipped. For example, IdOdoo values 5, 0 and 8 give
            // ids [5, 8]. An empty list gives an empty array, and both loops below then do
            // nothing.
            int[] ids = documentos.Where(documento => documento.IdOdoo > 0).Select(documento => documento.IdOdoo).ToArray();

            var odooModel = string.Empty;

            // Picks the invoice model name by version. Any version other than 11 to 15 leaves the
            // name empty, and the assertion below rejects it.
            switch (odooVersion)
            {
                case Once:
                case Doce:
                    odooModel = "account.invoice";
                    break;
                case Trece:
                case Catorce:
                case Quince:
                    odooModel = "account.move";
                    break;
            }

            AssertionConcern.AssertArgumentNotEmpty(odooModel, $"No ha sido posible obtener el nombre del modelo Odoo que desea consultar.");

            // Reads only name, date and state for the ids, so all states can be checked before any
            // record is changed.
            var records = this.odoo.SearchRead(
                odooModel,
                new List<object[]>
                {
                    new object[] {"id", "in", ids}
                },
                new string[] { "name", "date", "state" });

            // The first record not in "draft" throws OdooPostedInvoiceException with that record's
            // name. Because no Delete call has run yet, the Odoo data is left unchanged.
            foreach (var record in records)
            {
                if (!record["state"].ToString().Equals("draft"))
                {
                    throw new OdooPostedInvoiceException(record["name"].ToString());
                }
            }

            // Deletes one record per call. If a call fails partway, the ids already processed stay
            // deleted.
            foreach (int id in ids)
            {
                this.odoo.Delete(odooModel, id);
            }
        }// DeleteInvoices()

        #endregion Payments Management

        #region Products Management

        /// <summary>
        /// Compares local units of measure with Odoo's, keyed by product. It returns the Odoo unit
        /// for every product whose unit differs, ignoring case: "M3" against "m3" counts as the
        /// same and is left out. Products that Odoo does not return are left out as well. The
        /// result is empty when the input is empty or when the factory's product model is not an
        /// OdooProductModel.
        /// </summary>
        public Dictionary<string, string> GetProductsWithDistinctUnitOfMeasure(Dictionary<string, string> opusProducts)
        {
            Dictionary<string, string> distinctProducts = new Dictionary<string, string>();
            if (opusProducts.Count > 0)
            {
                // Builds a new factory instead of using the modelFactory field and passes 0 for
                // company and currency, so this lookup does not depend on any project.
                if (this.GetModelFactory().MakeProductModel<Recurso>(this.context, this.odoo, 0, 0) is OdooProductModel productModel)
                {
                    productModel.Language = this.userLanguage;
                    var odooProducts = productModel.GetProductsWithUnitOfMeasure(opusProducts.Keys.Select(k => k).ToArray());
                    foreach (var odooProduct in odooProducts)
                    {
                        // Indexes opusProducts with each key Odoo returns, so every returned key
                        // must be one of the keys that were sent.
                        if (!opusProducts[odooProduct.Key].Equals(odooProduct.Value, StringComparison.InvariantCultureIgnoreCase))
                        {
                            distinctProducts[odooProduct.Key] = odooProduct.Value;
                        }
                    }
                }
            }

            return distinctProducts;
        }

        #endregion Products Management

        #region Project Management

        /// <summary>
        /// Sends a new project to Odoo. It creates the project record, a warehouse, an analytic
        /// account and four global products, and stores each returned id in IdentificadoresOdoo.
        /// There is no "ProjectId" guard here because this call creates it. "CompanyId" and
        /// "CurrencyId" must already be in the map.
        /// </summary>
        public void AddProject(CProyecto proyecto)
        {
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));

            OdooModel<CProyecto> projectModel = this.modelFactory.MakeProjectModel<CProyecto>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            projectModel.Language = this.userLanguage;

            OdooModel<CProyecto> projectWarehouseModel = this.modelFactory.MakeWarehouseModel<CProyecto>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"]);
            projectWarehouseModel.Language = this.userLanguage;

            OdooModel<CProyecto> projectAccountAnalyticModel = this.modelFactory.MakeAccountAnalyticAccountModel<CProyecto>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"]);
            projectAccountAnalyticModel.Language = this.userLanguage;

            OdooModel<Recurso> productModel = this.modelFactory.MakeProductModel<Recurso>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"]);
            productModel.Language = this.userLanguage;

            // The project is inserted first and its id stored before the warehouse and analytic
            // inserts, which receive the same proyecto object. If a later insert fails, the
            // records created before it stay in Odoo.
            proyecto.IdentificadoresOdoo["ProjectId"] = projectModel.Insert(proyecto);
            proyecto.IdentificadoresOdoo["ProjectWarehouseId"] = projectWarehouseModel.Insert(proyecto);
            proyecto.IdentificadoresOdoo["ProjectAccountAnalyticId"] = projectAccountAnalyticModel.Insert(proyecto);
            // These four names are the keys that OpusProductsHaveAccountExpense reads back, so
            // they must stay the same in both places.
            proyecto.IdentificadoresOdoo["ANTICIPO"] = productModel.Insert("ANTICIPO");
            proyecto.IdentificadoresOdoo["DESCUENTO"] = productModel.Insert("DESCUENTO");
            proyecto.IdentificadoresOdoo["RETENCION"] = productModel.Insert("RETENCION");
            proyecto.IdentificadoresOdoo["FONDO DE GARANTÍA"] = productModel.Insert("FONDO DE GARANTÍA");
        }

        /// <summary>
        /// Updates the Odoo project. When documento is a CProyecto, the update writes proyecto, not
        /// documento. Any other type goes to a project model typed for VariablesValorGanado through
        /// an "as" cast, which yields null for any other entity type.
        /// </summary>
        public void UpdateProject<T>(CProyecto proyecto, T documento) where T : Entity
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            switch (documento)
            {
                case CProyecto _:
                    OdooModel<CProyecto> projectModel = this.modelFactory.MakeProjectModel<CProyecto>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
                    projectModel.Language = this.userLanguage;

                    projectModel.Update(proyecto);
                    break;
                default:
                    OdooModel<VariablesValorGanado> valorGanado = this.modelFactory.MakeProjectModel<VariablesValorGanado>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
                    valorGanado.Language = this.userLanguage;

                    valorGanado.Update(documento as VariablesValorGanado);
                    break;
            }
        }
        #endregion Project Management

        #region PurchaseOrder Management
        
        /// <summary>
        /// Creates a purchase order from documento and stores the Odoo id in its IdOdoo. A null
        /// model from the factory means T is not supported.
        /// </summary>
        public void AddPurchaseOrder<T>(CProyecto proyecto, T documento) where T : Entity, IOdooObject
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            AssertionConcern.AssertArgumentNotNull(documento, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(documento)));

            OdooModel<T> model = this.modelFactory.MakePurchaseOrderModel<T>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            AssertionConcern.AssertArgumentNotNull(model, string.Format(NotSupportedTypeMsg, typeof(T).Name));

            model.Language = this.userLanguage;
            documento.IdOdoo = model.Insert(documento);
        }

        /// <summary>
        /// Asks the purchase-order model to cancel the contract's order in Odoo. The local contract
        /// itself is not changed here.
        /// </summary>
        public void CancelPurchaseOrder(CProyecto proyecto, Contrato contrato)
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            AssertionConcern.AssertArgumentNotNull(contrato, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(contrato)));

            OdooModel<Contrato> model = this.modelFactory.MakePurchaseOrderModel<Contrato>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            AssertionConcern.AssertArgumentNotNull(model, string.Format(NotSupportedTypeMsg, nameof(Contrato)));

            model.Language = this.userLanguage;
            model.Cancel(contrato);
        }

        /// <summary>
        /// Deletes the contract's purchase order. It quietly does nothing when the project has no
        /// positive "ProjectId". After a successful delete, IdOdoo is reset to 0 so the contract
        /// again reads as not sent.
        /// </summary>
        public void DeletePurchaseOrder(CProyecto proyecto, Contrato contrato)
        {
            if (proyecto.IdentificadoresOdoo.ContainsKey("ProjectId") && proyecto.IdentificadoresOdoo["ProjectId"] > 0)
            {
                AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
                AssertionConcern.AssertArgumentNotNull(contrato, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(contrato)));

                OdooModel<Contrato> model = this.modelFactory.MakePurchaseOrderModel<Contrato>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
                AssertionConcern.AssertArgumentNotNull(model, string.Format(NotSupportedTypeMsg, contrato.GetType().Name));

                model.Language = this.userLanguage;
                model.Delete(contrato);
                contrato.IdOdoo = 0;
            }
        }

        /// <summary>
        /// Returns, as a list of field maps, whatever the version's purchase-order model reports
        /// for the given Odoo order id.
        /// </summary>
        public List<Dictionary<object, object>> GetPurchaseOrderState(CProyecto proyecto, int purchaseOrderId)
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));

            var model = this.modelFactory.MakePurchaseOrderModel<Contrato>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            AssertionConcern.AssertArgumentNotNull(model, string.Format(NotSupportedTypeMsg, nameof(Contrato)));

            model.Language = this.userLanguage;
            return model.GetState(purchaseOrderId);
        }

        /// <summary>
        /// Pushes local changes of documento to its existing Odoo purchase order through the
        /// version's model.
        /// </summary>
        public void UpdatePurchaseOrder<T>(CProyecto proyecto, T documento) where T : Entity, IOdooObject
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            AssertionConcern.AssertArgumentNotNull(documento, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(documento)));

            OdooModel<T> model = this.modelFactory.MakePurchaseOrderModel<T>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            AssertionConcern.AssertArgumentNotNull(model, string.Format(NotSupportedTypeMsg, documento.GetType().Name));

            model.Language = this.userLanguage;
            model.Update(documento);            
        }
        #endregion PurchaseOrder Management

        #region PurchaseRequisition Management

        /// <summary>
        /// Creates the purchase requisition and stores its id in IdOdooRequisicion. This field is
        /// separate from IdOdoo, which AddStockPicking sets for the same Requisicion, so one
        /// requisition can hold both ids.
        /// </summary>
        public void AddPurchaseRequisition(CProyecto proyecto, Requisicion requisicion)
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            AssertionConcern.AssertArgumentNotNull(requisicion, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(requisicion)));

            OdooModel<Requisicion> model = this.modelFactory.MakePurchaseRequisition<Requisicion>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            model.Language = this.userLanguage;

            requisicion.IdOdooRequisicion = model.Insert(requisicion);
        }

        /// <summary>
        /// Mirrors DeletePurchaseRequisition's counterpart for orders: no-op without a positive
        /// "ProjectId", otherwise delete and reset IdOdooRequisicion to 0.
        /// </summary>
        public void DeletePurchaseRequisition(CProyecto proyecto, Requisicion requisicion)
        {
            if (proyecto.IdentificadoresOdoo.ContainsKey("ProjectId") && proyecto.IdentificadoresOdoo["ProjectId"] > 0)
            {
                AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
                AssertionConcern.AssertArgumentNotNull(requisicion, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(requisicion)));

                OdooModel<Requisicion> model = this.modelFactory.MakePurchaseRequisition<Requisicion>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
                model.Language = this.userLanguage;

                model.Delete(requisicion);
                requisicion.IdOdooRequisicion = 0;
            }
        }
        #endregion PurchaseRequisition Management

        #region StockPicking Management

        /// <summary>
        /// Creates a stock picking from the requisition and stores its id in requisicion.IdOdoo.
        /// </summary>
        public void AddStockPicking(CProyecto proyecto, Requisicion requisicion)
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            AssertionConcern.AssertArgumentNotNull(requisicion, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(requisicion)));

            OdooModel<Requisicion> model = this.modelFactory.MakeStockPickingModel<Requisicion>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            AssertionConcern.AssertArgumentNotNull(model, string.Format(NotSupportedTypeMsg, nameof(Requisicion)));

            model.Language = this.userLanguage;
            requisicion.IdOdoo = model.Insert(requisicion);
        }

        /// <summary>
        /// Removes the requisition's stock picking when the project exists in Odoo and then clears
        /// IdOdoo to 0. Otherwise it does nothing.
        /// </summary>
        public void DeleteStockPicking(CProyecto proyecto, Requisicion requisicion)
        {
            if (proyecto.IdentificadoresOdoo.ContainsKey("ProjectId") && proyecto.IdentificadoresOdoo["ProjectId"] > 0)
            {
                AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
                AssertionConcern.AssertArgumentNotNull(requisicion, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(requisicion)));

                OdooModel<Requisicion> model = this.modelFactory.MakeStockPickingModel<Requisicion>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
                AssertionConcern.AssertArgumentNotNull(model, string.Format(NotSupportedTypeMsg, nameof(Requisicion)));

                model.Language = this.userLanguage;
                model.Delete(requisicion);
                requisicion.IdOdoo = 0;
            }
        }

        /// <summary>
        /// Reads the project's stock pickings through the version's stock-picking model typed for
        /// DocumentoDeBodega. Each record comes back as a name-to-value map.
        /// </summary>
        public List<Dictionary<string, object>> GetStockPickings(CProyecto proyecto)
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));

            var odooObject = this.modelFactory.MakeStockPickingModel<DocumentoDeBodega>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            AssertionConcern.AssertArgumentNotNull(odooObject, string.Format(NotSupportedTypeMsg, nameof(MovimientoDeBodega)));

            odooObject.Language = this.userLanguage;
            return odooObject.GetRecords();
        }

        /// <summary>
        /// Sends changes of a warehouse document to its Odoo stock picking.
        /// </summary>
        public void UpdateStockPicking(CProyecto proyecto, DocumentoDeBodega documento)
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            AssertionConcern.AssertArgumentNotNull(documento, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(documento)));

            OdooModel<DocumentoDeBodega> model = this.modelFactory.MakeStockPickingModel<DocumentoDeBodega>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            model.Language = this.userLanguage;

            model.Update(documento);
        }
        #endregion StockPicking Management

        #region StockMove Management

        /// <summary>
        /// Returns the stock moves of one picking. stockPickingId must be greater than zero. This
        /// stock-move factory call takes no project argument, unlike the others.
        /// </summary>
        public List<Dictionary<object, object>> GetStockMovements(CProyecto proyecto, int stockPickingId)
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));
            AssertionConcern.AssertArgumentTrue(stockPickingId > 0, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(stockPickingId)));

            OdooModel<MovimientoDeBodega> model = this.modelFactory.MakeStockMoveModel<MovimientoDeBodega>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"]);
            AssertionConcern.AssertArgumentNotNull(model, string.Format(NotSupportedTypeMsg, nameof(MovimientoDeBodega)));

            model.Language = this.userLanguage;
            return model.GetState(stockPickingId);
        }

        #endregion StockMove Management

        #region Payment

        /// <summary>
        /// Builds OdooPaymentModel directly instead of through the factory, so the same payment
        /// model is used for every supported version. Returns the payment records for the given
        /// invoice id.
        /// </summary>
        public List<Dictionary<string, object>> GetPayments(CProyecto proyecto, int invoiceId)
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));

            var model = new OdooPaymentModel(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            model.Language = this.userLanguage;
            return model.GetRecords(invoiceId);
        }

        /// <summary>
        /// Passes the given payment ids to the factory's payment model and returns the records it
        /// reports as processed.
        /// </summary>
        public List<Dictionary<string, object>> GetProcessedPayments(CProyecto proyecto, object[] paymentsIds)
        {
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(proyecto.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentNotNull(proyecto, string.Format(OdooBridgeService.ArgumentNullReferenceMsg, this.GetType().Name, nameof(proyecto)));

            var model = this.modelFactory.MakePaymentModel<Pago>(this.context, this.odoo, proyecto.IdentificadoresOdoo["CompanyId"], proyecto.IdentificadoresOdoo["CurrencyId"], proyecto);
            model.Language = this.userLanguage;
            return model.GetProcessedPayments(paymentsIds);
        }

        #endregion Payments
        #region Private Methods

        #region Utility Operations

        /// <summary>
        /// Verifica si es posible iniciar sesión en Odoo con la información de conexión proporcionada.
        /// </summary>
        /// <param name="url">URI del programa de Odoo.</param>
        /// <param name="databaseName">Nombre de la base de datos donde se encuentra la instancia del programa de Odoo.</param>
        /// <param name="userName">Nombre del usuario registrado en Odoo.</param>
        /// <param name="localPassword">Contraseña que utiliza el usuario registrado en Odoo.</param>
        /// <returns>Regresa el valor booleano <b>true</b> si la información de conexión es correcta. <b>false</b> en caso contrario.</returns>
        public static bool CanLogin(string url, string databaseName, string userName, string localPassword)
        {
            // All four values must be non-empty before any connection is attempted.
            AssertionConcern.AssertArgumentNotEmpty(url, ProvideOdooUrlMsg);
            AssertionConcern.AssertArgumentNotEmpty(databaseName, ProvideOdooDbMsg);
            AssertionConcern.AssertArgumentNotEmpty(userName, ProvideOdooUserMsg);
            AssertionConcern.AssertArgumentNotEmpty(localPassword, ProvideOdooPasswordMsg);

            OdooService odoo = new OdooService(url, databaseName);

            // Login returns the Odoo user id, and any positive id counts as a successful login.
            return odoo.Login(userName, localPassword) > 0;
        }// CanLogin()

        /// <summary>
        /// Checks that the name appears among the server's databases without logging in. It needs
        /// only the URL and a database name for the connection.
        /// </summary>
        public static bool DatabaseExists(string url, string databaseName)
        {
            OdooService odoo = new OdooService(url, databaseName);
            return odoo.ListDatabases().Contains(databaseName);
        }// DatabaseExists()

        /// <summary>
        /// Obtiene la versión de la aplicación Odoo instalada.
        /// </summary>
        /// <param name="url">Dirección del programa de Odoo.</param>
        /// <param name="databaseName">Nombre de la instancia de Odoo.</param>
        /// <returns>Regresa la versión de Odoo instalada.</returns>
        public static int GetOdooVersion(string url, string databaseName)
        {
            // Any version string that is not a plain integer, such as one with a dot, gives 0
            // instead of throwing. GetModelFactory then rejects that 0.
            OdooService odoo = new OdooService(url, databaseName);
            if (!int.TryParse(odoo.Version(), out int version))
            {
                return 0;
            }

            return version;
        }// GetOdooVersion()
        #endregion Utility operations

        /// <summary>
        /// Obtiene la lista de compañias registradas en el sistema Odoo.
        /// </summary>
        /// <param name="url">La dirección del servidor Odoo.</param>
        /// <param name="databaseName">El nombre de la base de datos de Odoo.</param>
        /// <param name="userName">El nombre del usuario que se va a utilizar para realizar la operación.</param>
        /// <param name="localPassword">La contraseña del usuario para realizar la operación.</param>
        /// <returns>Regresa un arreglo con las instancias de las compañias registradas en Odoo. De lo contrario regresa un arreglo vacío.</returns>
        /// <exception cref="OdooLoginException"><para>
        /// La operación no se puede realizar debido a que el usuario proporcionado no se tiene los privilegios necesarios o la contraseña no es válida.
        /// </para></exception>
        public static List<OdooCompany> GetCompanies(string url, string databaseName, string userName, string localPassword)
        {
            // Fails fast on empty connection values before opening the connection.
            AssertionConcern.AssertArgumentNotEmpty(url, OdooBridgeService.ProvideOdooUrlMsg);
            AssertionConcern.AssertArgumentNotEmpty(databaseName, OdooBridgeService.ProvideOdooDbMsg);
            AssertionConcern.AssertArgumentNotEmpty(userName, OdooBridgeService.ProvideOdooUrlMsg);
            AssertionConcern.AssertArgumentNotEmpty(localPassword, OdooBridgeService.ProvideOdooPasswordMsg);

            int userId = 0;
            OdooService odoo = new OdooService(url, databaseName);

            // Only a login error whose message starts with "Bad login or password" is wrapped in
            // OdooLoginException. Every other error is rethrown unchanged with "throw;", which
            // keeps its stack trace.
            try
            {
                userId = odoo.Login(userName, localPassword);
            }
            catch (Exception exception)
            {
                if (exception.Message.StartsWith("Bad login or password"))
                {
                    throw new OdooLoginException(userName, localPassword, exception);
                }

                throw;
            }

            // Unlike GetOdooVersion, an unparsable version here throws, because the company query
            // depends on the version.
            if (!int.TryParse(odoo.Version(), out int odooVersion))
            {
                throw new InvalidOperationException("No fue posible obtener la versión de Odoo.");
            }
            var dataset = GetCompaniesDataset(odoo, odooVersion, userId);
            var companies = new List<OdooCompany>();
            // A result that is not an object array leaves the list empty instead of failing.
            if (dataset is Object[] result)
            {
                // Each element is cast to an XML-RPC struct and must hold "id", "name",
                // "currency_id" and "currency". A missing field fails the conversion.
                foreach (CookComputing.XmlRpc.XmlRpcStruct datum in result)
                {
                    var id = Convert.ToInt32(datum["id"]);
                    var name = datum["name"].ToString();
                    var currencyId = Convert.ToInt32(datum["currency_id"]);
                    var currencyName = datum["currency"].ToString();
                    // Entries with an empty name or an id of 0 or less are dropped.
                    if (!string.IsNullOrEmpty(name) && id > 0)
                    {
                        companies.Add(new OdooCompany(id, name, currencyId, currencyName));
                    }
                }
            }

            return companies;
        }// GetCompanies()

        /// <summary>
        /// Obtiene el conjunto de datos requerido para solicitar las compañias registradas en Odoo.
        /// </summary>
        /// <param name="odoo">El objeto <see cref="OdooService"/> que actúa como conexión con el sistema Odoo.</param>
        /// <param name="version">La versión de Odoo.</param>
        /// <param name="userId">El usuario Odoo que está realizando la operación.</param>
        /// <returns>Regresa el conjunto de datos que contiene la información de las compañias registradas en Odoo.</returns>
        private static object GetCompaniesDataset(OdooService odoo, int version, int userId)
        {
            // Version 13 calls the server-side "get_companies" with no arguments. Every other
            // version calls "get_assigned_companies" with the logged-in user's id.
            if(version == Trece)
            {
                return odoo.Execute("res.users", "get_companies");
            }

            return odoo.Execute("res.users", "get_assigned_companies", new Dictionary<string, object>() { { "user_id", userId } });
        }// GetCompaniesDataset()

        /// <summary>
        /// Obtiene la lista de divisas configuradas en el sistema Odoo.
        /// </summary>
        /// <param name="url">La dirección del servidor Odoo.</param>
        /// <param name="databaseName">El nombre de la base de datos de Odoo.</param>
        /// <param name="userName">El nombre del usuario que se va a utilizar para realizar la operación.</param>
        /// <param name="localPassword">La contraseña del usuario para realizar la operación.</param>
        /// <returns>Regresa un arreglo con las instancias de las divisas configuradas en Odoo. De lo contrario regresa un arreglo vacío.</returns>
        public static List<OdooCurrency> GetCurrencies(string url, string databaseName, string userName, string localPassword)
        {
            // The same empty-value checks as CanLogin, applied before connecting.
            AssertionConcern.AssertArgumentNotEmpty(url, ProvideOdooUrlMsg);
            AssertionConcern.AssertArgumentNotEmpty(databaseName, ProvideOdooDbMsg);
            AssertionConcern.AssertArgumentNotEmpty(userName, ProvideOdooUrlMsg);
            AssertionConcern.AssertArgumentNotEmpty(localPassword, ProvideOdooPasswordMsg);

            OdooService odoo = new OdooService(url, databaseName);

            // The returned user id is not needed, and the call only authenticates the connection
            // for the search below.
            odoo.Login(userName, localPassword);

            var searchData = "res.currency";
            // Restricts the search to active currencies and requests only "name". Each returned
            // record also carries its "id", which the loop reads.
            var currencies = odoo.SearchRead(searchData, new() { new object[] { "active", "=", true } }, new string[] { "name" });
            List<OdooCurrency> result = new List<OdooCurrency>();
            foreach (var currency in currencies)
            {
                int id = 0;
                string name = string.Empty;
                // Walks the fields of one record by key. "id" is unboxed directly to int and
                // "name" is converted to text, and any other key is ignored.
                foreach (var datum in currency)
                {
                    switch (datum.Key.ToString())
                    {
                        case "id":
                            id = (int)datum.Value;
                            break;
                        case "name":
                            name = datum.Value.ToString();
                            break;
                    }
                }

                // A currency is kept only when both an id greater than zero and a non-empty name
                // were found.
                if (id > 0 && !string.IsNullOrEmpty(name))
                {
                    result.Add(new OdooCurrency(id, name));
                }
            }

            return result;
        }// GetCurrencies()
        #region OpusProducts Management


        /// <summary>
        /// Obtiene la lista de productos de Odoo que tienen definidas cuentas contables de tipo "Gasto"
        /// </summary>
        /// <param name="project">El proyecto cuyos productos globales se consultan en Odoo.</param>
        /// <returns>Regresa la lista de productos de Odoo que tienen definidas cuentas contables de tipo "Gasto"</returns>
        public List<string> OpusProductsHaveAccountExpense(CProyecto project)
        {
            // Only "ProjectId" is guarded. The four product keys set by AddProject are indexed
            // directly below, so they must also be present.
            AssertionConcern.AssertArgumentTrue(project.IdentificadoresOdoo.ContainsKey("ProjectId"), ProjectDoesNotExistsInOdoo);
            AssertionConcern.AssertArgumentTrue(project.IdentificadoresOdoo["ProjectId"] > 0, ProjectDoesNotExistsInOdoo);

            var products = new List<string>();
            // Maps each global product's Odoo id back to its name, so a record returned by id can
            // be reported by name.
            var globalProducts = new Dictionary<int, string>
            {
                [project.IdentificadoresOdoo["ANTICIPO"]] = "ANTICIPO",
                [project.IdentificadoresOdoo["DESCUENTO"]] = "DESCUENTO",
                [project.IdentificadoresOdoo["RETENCION"]] = "RETENCION",
                [project.IdentificadoresOdoo["FONDO DE GARANTÍA"]] = "FONDO DE GARANTÍA"
            };

            var criteria = new List<object[]>
            {
                new object[] {"id", "in", globalProducts.Keys.ToArray()}
            };

            // Only "property_account_expense_id" is requested. Each returned record also carries
            // "id", which the default branch below uses.
            var records = this.odoo.SearchRead(
                "product.template",
                criteria,
                new string[] { "property_account_expense_id" });

            foreach (var record in records)
            {
                var productName = string.Empty;
                var hasExpenseAttribute = false;
                foreach (var key in record.Keys)
                {
                    var scolumn = key.ToString();
                    switch (scolumn)
                    {
                        case "property_account_expense_id":
                            // An unset many-to-one field comes back as false, which bool.TryParse
                            // accepts, so the product has no expense account. A set field is an
                            // array such as [42, ...], and its first element 42 parses as an int,
                            // so the product has one.
                            if (bool.TryParse(record[key].ToString(), out bool result))
                            {
                                hasExpenseAttribute = false;
                            }
                            else
                            {
                                hasExpenseAttribute = int.TryParse(((object[])record[key])[0].ToString(), out _);
                            }
                            break;
                        default:
                            // Any key other than the expense field is taken to be the record id
                            // and is mapped back to the product name through globalProducts.
                            productName = globalProducts[(int)record[key]];
                            break;

                    }
                }

                // Names are collected when no expense account was found, so the returned list
                // holds the global products that lack one.
                if(!hasExpenseAttribute)
                {
                    products.Add(productName);
                }
            }

            return products;
        }
        #endregion OpusProducts Management

        /// <summary>
        /// Inicia sesión en Odoo usando las credenciales de acceso.
        /// </summary>
        /// <param name="companyId">El identificador de la compañia principal seleccionada.</param>
        /// <remarks>Se arroja una excepción si sucede algún error al momento de conectarse <see cref="OdooService"/></remarks>
        private void Login(int companyId)
        {
            // Checks the stored configuration and credentials before the first authenticated call,
            // so a bad value fails with a clear message instead of a server error.
            AssertionConcern.AssertArgumentNotNull(this.configuration, OdooBridgeService.OdooConfigNullReferenceMsg);
            AssertionConcern.AssertArgumentNotEmpty(this.configuration.Url, OdooBridgeService.ProvideOdooUrlMsg);
            AssertionConcern.AssertArgumentNotEmpty(this.configuration.Database, OdooBridgeService.ProvideOdooDbMsg);
            AssertionConcern.AssertArgumentNotEmpty(this.user, OdooBridgeService.ProvideOdooUserMsg);
            // The password is the constructor's (OdooCredentialsService keeps it, not the project's configuration).
            AssertionConcern.AssertArgumentNotEmpty(this.password, OdooBridgeService.ProvideOdooPasswordMsg);

            // Authenticates this.odoo, the connection the instance methods use later.
            int userId = this.odoo.Login(this.user, this.password);
            // Writes the configured company as the user's current company on the server before any
            // model is used.
            this.odoo.Update("res.users", userId, new() { { "company_id", companyId } });
            var records = this.odoo.Read("res.users", new int[] { userId }, new string[] { "lang" });
            // userLanguage is replaced only when the user record comes back. Otherwise the
            // constructor's default stays in place.
            if (records.Count > 0)
            {
                this.userLanguage = records[0]["lang"].ToString();
            }
        }// Login()

        /// <summary>
        /// Obtiene la instancia que provee métodos para crear objetos de negocio manejados por <see cref="OdooBridgeService"/>.
        /// </summary>
        /// <returns>Regresa una instancia de las clase que implementan la interfaz <see cref="OdooModelFactory"/>.</returns>
        private OdooModelFactory GetModelFactory()
        {
            // Maps the server version to a factory: 11, 12 and 13 each have their own, and 14 and
            // 15 share one. Any other value, including the 0 from an unparsable version, throws
            // NotSupportedException with the version in the message.
            switch (this.odooVersion)
            {
                case Once:
                    return new OdooOnceFactory();
                case Doce:
                    return new OdooDoceFactory();
                case Trece:
                    return new Odoo.Trece.OdooTreceFactory();
                case Catorce:
                case Quince:
                    return new OdooCatorceFactory();
                default:
                    throw new NotSupportedException(string.Format(OdooBridgeService.NotSupportedVersionMsg, this.odooVersion));
            }
        }

        /// <summary>
        /// Obtiene la lista de productos del precontrato incluyendo las cantidades contratadas y la cantidad facturada.
        /// </summary>
        /// <returns>Regresa la lista de productos.</returns>
        private List<RecursoPerseguido> GetProductsFrom(Contrato contrato)
        {
            // Asks UtilidadesContratos for the contract's tracked resources, filtered to the
            // TipoRecurso.Concepto type only.
            UtilidadesContratos service = new UtilidadesContratos(this.context);
            List<TipoRecurso> tipoRecurso = new List<TipoRecurso>() { TipoRecurso.Concepto };
            List<RecursoPerseguido> result = service.GetPerseguidosContrato(contrato, tipoRecurso);

            return result;
        }// GetProductsFrom()
        #endregion Private Methods

        #endregion Methods
    }
}
