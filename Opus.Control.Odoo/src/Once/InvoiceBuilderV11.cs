/*
 * Builds the XML-RPC argument dictionaries for creating supplier invoices in Odoo from Opus
 * payable entities. GetInvoiceArgs picks a line builder by the entity's runtime type: estimate,
 * advance or consumption. Each builder produces its lines through GetInvoiceLineArgs, and
 * GetInvoiceArgs then wraps every line as a one2many create command under the invoice header.
 * While building, the helpers search Odoo for the purchase journal, unit of measure, product
 * variant, expense account and purchase order name, so one invoice costs several remote calls. The
 * only state is the read-only set of collaborators given to the constructor, and every Odoo field
 * name is a virtual property that a subclass can override.
 */
using System;
using System.Collections.Generic;
using CookComputing.XmlRpc;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Once
{
	/// <summary>
	/// Builds the argument dictionaries for supplier invoices ("in_invoice") in Odoo: one main line
	/// per payable item, plus negative lines for deductions on estimates.
	/// </summary>
	internal class InvoiceBuilderV11 : IInvoiceBuilder
	{
		#region Naming

		/// <summary>
		/// Templates for string.Format, where {0} receives a contract or advance key;
		/// ConsumoNameString also takes the contract key in {1}.
		/// </summary>
		protected const string EstimacionNameString = "Avance de actividades contrato {0}";
		protected const string AditivaNameString = "Avance de actividades orden de cambio {0}";
		protected const string FiniquitoNameString = "Finiquito de contrato {0}";
		protected const string CancelacionNameString = "Cancelación de contrato {0}";
		protected const string AnticipoDisplayName = "Pago de anticipo {0}";
		protected const string ConsumoNameString = "Avance de consumo de {0}, contrato {1}.";
		protected const string WarrantyRefoundProductName = "Devolución de fondo de garantía del contrato {0}.";
		/// <summary>
		/// Fixed names for the amortisation and retention deduction lines that GetEstimateLines
		/// adds to an estimate.
		/// </summary>
		protected const string AmortizacionAnticipoDisplayName = "AMORTIZACIÓN DE ANTICIPO";
		protected const string RetencionGarantiaDisplayName = "RETENCIÓN FONDO DE GARANTÍA";

		#endregion

		/// <summary>
		/// Only stores the collaborators; nothing is sent to Odoo until a builder method runs.
		/// </summary>
		internal InvoiceBuilderV11(ProjectDataContext context, OdooService odoo, int companyId,
			int currencyId, CProyecto project, ICultureFormat format)
		{
			Context = context;
			Odoo = odoo;
			CompanyId = companyId;
			CurrencyId = currencyId;
			Project = project;
			Format = format;
		}

		#region Objetos

		protected ProjectDataContext Context { get; }
		protected OdooService Odoo { get; }
		protected int CompanyId { get; }
		protected int CurrencyId { get; }
		protected CProyecto Project { get; }
		protected ICultureFormat Format { get; }

		#endregion

		#region Campos de Odoo

		/// <summary>
		/// Odoo field names used as dictionary keys. DisplayNameField and LineDisplayNameField both
		/// map to display_name, one on the invoice header and one on each line.
		/// </summary>
		protected virtual string JournalIdField => "journal_id";
		protected virtual string CompanyIdField => "company_id";
		protected virtual string CurrencyIdField => "currency_id";
		protected virtual string PartnerIdField => "partner_id";
		protected virtual string TypeField => "type";
		protected virtual string PurchaseIdField => "purchase_id";
		protected virtual string OriginField => "origin";
		protected virtual string NumberField => "number";
		protected virtual string DisplayNameField => "display_name";
		protected virtual string DateInvoiceField => "date_invoice";
		protected virtual string DateDueField => "date_due";
		protected virtual string DateField => "date";
		protected virtual string OpusProjectNameField => "proyecto_opus";
		protected virtual string OpusDocumentField => "documento_opus";
		protected virtual string OpusEstimateField => "estimacion_opus";
		protected virtual string OpusPaymentField => "pago_opus";
		protected virtual string InvoiceLineIds => "invoice_line_ids";
		protected virtual string AccountIdField => "account_id";
		protected virtual string AccountAnalyticIdField => "account_analytic_id";
		protected virtual string NameField => "name";
		protected virtual string PriceUnitField => "price_unit";
		protected virtual string QuantityField => "quantity";
		protected virtual string ProductIdField => "product_id";
		protected virtual string UnitOfMeasureField => "uom_id";
		protected virtual string LineDisplayNameField => "display_name";
		protected virtual string AnalyticTagIdField => "analytic_tag_ids";
		protected virtual string InvoiceLineTaxIds => "invoice_line_tax_ids";
		protected virtual string PurchaseLineIdField => "purchase_line_id";
		#endregion

		/// <summary>
		/// The entity's key becomes both number and display name as "OPUS-{Clave}", and the
		/// contract code plus "|" plus the key is stored in both Opus reference fields.
		/// </summary>
		public virtual Dictionary<string, object> GetInvoiceArgs(EntidadPagable entidad,
			PurchaseOrderDto purchaseOrder, string paymentType, int accountExpenseId,
			int accountAnalyticAccountId, int productTemplateId, int taxId, int analyticTagId,
			decimal quantity, string unitOfMeasure, int partnerId)
		{
			// Date and contract code are resolved once, so the header and every line share them;
			// for an unhandled entity type they fall back to today and an empty code.
			var date = GetDocumentDate(entidad);
			var contractCode = GetContractCode(entidad);

			// Without a purchase order, purchase_id is sent as 0 and the origin is still looked
			// up, for id 0.
			var args = new Dictionary<string, object>
			{
				[JournalIdField] = GetJournalId(),
				[CompanyIdField] = CompanyId,
				[CurrencyIdField] = CurrencyId,
				[PartnerIdField] = partnerId,
				[TypeField] = "in_invoice",
				[PurchaseIdField] = purchaseOrder?.Id ?? 0,
				[OriginField] = GetPurchaseOrderName(purchaseOrder?.Id ?? 0),
				[NumberField] = $"OPUS-{entidad.Clave}",
				[DisplayNameField] = $"OPUS-{entidad.Clave}",
				[DateInvoiceField] = date,
				[DateDueField] = date,
				[DateField] = date,
				[OpusProjectNameField] = Project.Nombre,
				[OpusDocumentField] = contractCode + "|" + entidad.Clave,
				[OpusEstimateField] = contractCode + "|" + entidad.Clave,
				[OpusPaymentField] = paymentType
			};

			// Starts empty, so an entity type that the switch does not match produces no lines.
			var lines = new List<Dictionary<string, object>>();

			switch (entidad)
			{
				case EstimacionPorPagar estimacion:
					lines = GetEstimateLines(estimacion, accountExpenseId,
						accountAnalyticAccountId, productTemplateId, taxId, analyticTagId,
						quantity, date, unitOfMeasure, purchaseOrder);
					break;
				// Advances ignore accountExpenseId and productTemplateId; GetAdvanceLines takes
				// both from the project's ANTICIPO identifier instead.
				case Opus.Control.Domain.Contratos.ComponenteAnticipo anticipo:
					lines = GetAdvanceLines(anticipo, accountAnalyticAccountId, taxId,
						analyticTagId, quantity, date, unitOfMeasure, purchaseOrder);
					break;
				case ConsumoPagableDto consumo:
					lines = GetConsumptionLineArgs(consumo, accountExpenseId,
						accountAnalyticAccountId, productTemplateId, taxId, analyticTagId,
						quantity, date, unitOfMeasure, purchaseOrder);
					break;
			}

			var invoiceLinesArgs = new object[lines.Count];
			for (var index = 0; index < lines.Count; index++)
			{
				var line = lines[index];

				// Each line dictionary is copied key by key into an XmlRpcStruct so that it is
				// serialised as an XML-RPC struct.
				var struc = new XmlRpcStruct();
				foreach (var keyVal in line)
				{
					struc.Add(keyVal.Key, keyVal.Value);
				}

				// Odoo one2many command (0, 0, values) creates a new line record with these
				// values; one command per line, in the order the builder returned them.
				invoiceLinesArgs[index] = new object[] {0, 0, struc};
			}

			// When no lines were built (an entity type the switch does not handle),
			// invoice_line_ids is left out rather than sent as an empty list.
			if (invoiceLinesArgs.Length != 0)
			{
				args[InvoiceLineIds] = invoiceLinesArgs;
			}

			return args;
		}

		/// <summary>
		/// Builds a single-line invoice for a warranty retention refund, dated today. Only a
		/// Contrato gives a result; any other entity returns null.
		/// </summary>
		public virtual Dictionary<string, object> GetRefoundInvoiceArgs(EntidadPagable entidad, string paymentType,
			int accountExpenseId, int accountAnalyticAccountId, int productTemplateId, int taxId, int analyticTagId, decimal quantity,
			string unitOfMeasure, decimal refoundAmount, int partnerId, PurchaseOrderDto purchaseOrder)
		{
			switch (entidad)
			{
				case Opus.Control.Domain.Contratos.Contrato contrato:
					{
						// The refund is dated with the current time instead of an entity date, and
						// that one string fills the invoice, due and accounting dates.
						var date = OdooDateTime.ToOdooDate(DateTime.Now);
						// Unlike GetInvoiceArgs, no purchase_id or origin is sent, and both Opus
						// reference fields hold only the contract key with no "|" separator.
						var args = new Dictionary<string, object>
						{
							[JournalIdField] = GetJournalId(),
							[CompanyIdField] = CompanyId,
							[CurrencyIdField] = CurrencyId,
							[PartnerIdField] = partnerId,
							[TypeField] = "in_invoice",
							[NumberField] = $"OPUS-{entidad.Clave}",
							[DisplayNameField] = $"OPUS-{entidad.Clave}",
							[DateInvoiceField] = date,
							[DateDueField] = date,
							[DateField] = date,
							[OpusProjectNameField] = Project.Nombre,
							[OpusDocumentField] = contrato.Clave,
							[OpusEstimateField] = contrato.Clave,
							[OpusPaymentField] = paymentType
						};

						// The refund amount becomes the unit price of a single line with the
						// caller's quantity; when a purchase order is given, the line is linked to
						// that order's first line.
						var refundArgs = GetInvoiceLineArgs(refoundAmount, accountExpenseId,
							accountAnalyticAccountId, productTemplateId,
							string.Format(WarrantyRefoundProductName, contrato.Clave),
							taxId, analyticTagId, quantity, date, unitOfMeasure, purchaseOrder);
						var refunds = new object[1];

						var struc = new XmlRpcStruct();
						foreach (var keyVal in refundArgs)
						{
							struc.Add(keyVal.Key, keyVal.Value);
						}

						refunds[0] = new object[] {0, 0, struc};

						if (refunds.Length != 0)
						{
							args[InvoiceLineIds] = refunds;
						}

						return args;
					}
				default:
					return null;
			}
		}

		/// <summary>
		/// The first line carries the gross estimate amount, followed by up to two fixed deductions
		/// and one line per other deduction, each with quantity -1. For example, Monto 100000,
		/// amortisation 20000, retention 5000 and one deduction of 1000 give four lines netting
		/// 74000 before taxes.
		/// </summary>
		protected virtual List<Dictionary<string, object>> GetEstimateLines(EstimacionPorPagar estimacion, int accountExpenseId,
			int accountAnalyticAccountId, int productTemplateId, int taxId, int analyticTagId, decimal quantity, string documentDate,
			string unitOfMeasure, PurchaseOrderDto purchaseOrder)
		{
			var lines = new List<Dictionary<string, object>>
			{
				GetInvoiceLineArgs(estimacion.Monto, accountExpenseId, accountAnalyticAccountId, productTemplateId,
					GetInvoiceLineDisplayName(estimacion), taxId, analyticTagId, quantity, documentDate, unitOfMeasure, purchaseOrder)
			};

			#region Deducciones

			// Check for 'Amortización'
			if (estimacion.ImporteAmortizacionAnticipos > 0)
			{
				// Deduction lines use quantity -1, so a positive amount becomes a negative
				// subtotal; an amortisation of 5000 gives a line of -5000.
				lines.Add(GetInvoiceLineArgs(estimacion.ImporteAmortizacionAnticipos,
					GetAccountExpenseId(Project.IdentificadoresOdoo["ANTICIPO"]),
					accountAnalyticAccountId, Project.IdentificadoresOdoo["ANTICIPO"],
					AmortizacionAnticipoDisplayName, taxId, analyticTagId, -1, documentDate,
					string.Empty, null));
			}

			// Check for 'Fondo de garantía'
			if (estimacion.MontoFondoGarantia > 0)
			{
				// When the project's DescartarIvaEnRetencionFondoGarantia flag is set, the
				// retention line gets taxId 0 and so carries no tax key. Like every deduction
				// line, it passes an empty unit name and a null purchase order, so it never gets
				// purchase_line_id.
				lines.Add(GetInvoiceLineArgs(estimacion.MontoFondoGarantia,
					GetAccountExpenseId(Project.IdentificadoresOdoo["RETENCION"]),
					accountAnalyticAccountId, Project.IdentificadoresOdoo["RETENCION"],
					RetencionGarantiaDisplayName,
					estimacion.Contrato.Proyecto.DescartarIvaEnRetencionFondoGarantia ? 0 : taxId,
					analyticTagId, -1, documentDate, string.Empty, null));
			}

			// Check for deductions
			foreach (var deduccion in estimacion.OtrasDeducciones)
			{
				// The name is the deduction type's name and a period, followed by the description
				// only when one is given.
				var displayName = deduccion.TipoDeduccion.Nombre +
								  (string.IsNullOrEmpty(deduccion.Descripcion) ? "." : ". " +
																					   deduccion
																						   .Descripcion);
				// Other deductions are added with no amount check, so an Importe of 0 still yields
				// a zero line, and each deduction looks up the DESCUENTO expense account again.
				lines.Add(GetInvoiceLineArgs(deduccion.Importe,
					GetAccountExpenseId(Project.IdentificadoresOdoo["DESCUENTO"]),
					accountAnalyticAccountId, Project.IdentificadoresOdoo["DESCUENTO"],
					displayName,
					taxId, analyticTagId, -1, documentDate, string.Empty, null));
			}

			#endregion

			return lines;
		}

		protected virtual List<Dictionary<string, object>> GetAdvanceLines(Opus.Control.Domain.Contratos.ComponenteAnticipo anticipo,
			int accountAnalyticAccountId, int taxId, int analyticTagId, decimal quantity, string documentDate,
			string unitOfMeasure, PurchaseOrderDto purchaseOrder)
		{
			// The same ANTICIPO identifier is passed as the product for the expense-account lookup
			// and as the product template for the line itself.
			var advanceArgs = GetInvoiceLineArgs(anticipo.Monto, GetAccountExpenseId(Project.IdentificadoresOdoo["ANTICIPO"]),
				accountAnalyticAccountId, Project.IdentificadoresOdoo["ANTICIPO"],
				string.Format(AnticipoDisplayName, anticipo.Clave), taxId, analyticTagId, quantity, documentDate, unitOfMeasure, purchaseOrder);

			return new List<Dictionary<string, object>> { advanceArgs };
		}

		protected virtual List<Dictionary<string, object>> GetConsumptionLineArgs(ConsumoPagableDto consumo, int accountExpenseId,
			int accountAnalyticAccountId, int productTemplateId, int taxId, int analyticTagId, decimal quantity, string documentDate,
			string unitOfMeasure, PurchaseOrderDto purchaseOrder)
		{
			// Keys C-1 for the consumption and K-7 for the contract give the name "Avance de
			// consumo de C-1, contrato K-7.".
			var name = string.Format(ConsumoNameString, consumo.Clave, consumo.Contrato.Clave);
			var consumptionArgs = GetInvoiceLineArgs(consumo.Monto, accountExpenseId,
				accountAnalyticAccountId, productTemplateId, name, taxId, analyticTagId, quantity, documentDate, unitOfMeasure, purchaseOrder
			);

			return new List<Dictionary<string, object>> { consumptionArgs };
		}

		/// <summary>
		/// Builds one line and queries Odoo twice, for the product variant of the template and for
		/// the unit of measure. Amount and quantity are rounded to the culture's currency decimals
		/// and sent as double, because XML-RPC has no decimal type; a deduction quantity of -1
		/// stays -1.
		/// </summary>
		protected virtual Dictionary<string, object> GetInvoiceLineArgs(decimal amount, int accountId, int accountAnalyticAccountId,
			int productTemplateId, string displayName, int taxId, int analyticTagId, decimal quantity, string normalizedDate,
			string unitOfMeasure, PurchaseOrderDto purchaseOrder)
		{
			var productId = GetProductIdFromTemplate(productTemplateId);
			var args = new Dictionary<string, object>
			{
				[AccountIdField] = accountId,
				[AccountAnalyticIdField] = accountAnalyticAccountId,
				[NameField] = displayName,
				[PriceUnitField] = Convert.ToDouble(amount.Precision(Format.CurrencyDecimalDigits)),
				[QuantityField] = Convert.ToDouble(quantity.Precision(Format.CurrencyDecimalDigits)),
				[ProductIdField] = productId,
				[UnitOfMeasureField] = GetUnitOfMeasureId(unitOfMeasure),
				[LineDisplayNameField] = displayName
			};

			// With analyticTagId of 0 or less, no tag key is sent.
			if (analyticTagId > 0)
			{
				// Many2many command 6 replaces the whole tag set; here the nested array is passed
				// as its id list, so the line carries only this one tag.
				args[AnalyticTagIdField] = new object[] {new object[] {6, 0, new object[] {analyticTagId}}};
			}

			if (taxId > 0)
			{
				// Same replace-set command for taxes; with taxId of 0 or less no tax key is sent
				// at all, and the line gets no taxes from this call.
				args[InvoiceLineTaxIds] = new object[] {new object[] {6, 0, new object[] {taxId}}};
			}

			// Lines built without a purchase order, such as deductions, carry no purchase_line_id.
			if (purchaseOrder != null)
			{
				// Every line that receives a purchase order is linked to its first line, so the
				// order must have at least one line.
				args[PurchaseLineIdField] = purchaseOrder.Lines[0];
			}

			return args;
		}

		/// <summary>
		/// A new OdooProductModel is created on every call, so each deduction or advance line costs
		/// its own lookup.
		/// </summary>
		protected virtual int GetAccountExpenseId(int productId)
		{
			var templateModel = new OdooProductModel(Context, Odoo, CompanyId, CurrencyId);
			return templateModel.GetAccountExpenseId(productId);
		}

		/// <summary>
		/// Takes the first purchase journal of the company, or 0 when there is none.
		/// </summary>
		protected virtual int GetJournalId()
		{
			// Odoo combines the two domain conditions with AND, so only purchase journals of this
			// company match.
			var search = new List<object[]>();
			search.Add(new object[] {"company_id", "=", CompanyId});
			search.Add(new object[] {"type", "=", "purchase"});
			var journalIds = Odoo.Search("account.journal", search);

			// When several journals match, the first id in Odoo's search order is used.
			var journalId = journalIds.Length == 0 ? 0 : journalIds[0];

			return journalId;
		}

		protected virtual string GetInvoiceLineDisplayName(EstimacionPorPagar estimacion)
		{
			// Names use the contract key, not the estimate key.
			switch (estimacion.TipoEstimacion)
			{
				case TipoEstimacion.Normal:
					return string.Format(EstimacionNameString, estimacion.Contrato.Clave);
				case TipoEstimacion.Finiquito:
					return string.Format(FiniquitoNameString, estimacion.Contrato.Clave);
				case TipoEstimacion.Cancelacion:
					return string.Format(CancelacionNameString, estimacion.Contrato.Clave);
				// Other estimate types give an empty line name.
				default:
					return string.Empty;
			}
		}

		protected virtual int GetProductIdFromTemplate(int productTemplateId)
		{
			// Like GetAccountExpenseId, this creates a fresh model for each call, once per invoice
			// line.
			return new OdooProductModel(Context, Odoo, CompanyId, CurrencyId).GetProductIdFromTemplate(productTemplateId);
		}

		/// <summary>
		/// Matches the unit by name ignoring case (=ilike with no wildcards), and returns 0 when
		/// nothing matches.
		/// </summary>
		protected virtual int GetUnitOfMeasureId(string unitOfMeasure)
		{
			var searchArgs = new object[] {"name", "=ilike", unitOfMeasure};
			var search = new List<object[]>() {searchArgs};

			var uomIds = Odoo.Search("product.uom", search);
			// When several units match the name, the first id returned wins.
			var uomId = uomIds.Length == 0 ? 0 : uomIds[0];

			return uomId;
		}

		/// <summary>
		/// Entities that are not one of the three handled types fall back to today's date.
		/// </summary>
		protected virtual string GetDocumentDate(EntidadPagable entidad)
		{
			switch (entidad)
			{
				case EstimacionPorPagar estimacion:
					// Each branch converts the entity's own date through OdooDateTime.ToOdooDate,
					// so the header and all lines get the same string.
					return OdooDateTime.ToOdooDate(estimacion.Fecha);
				case Opus.Control.Domain.Contratos.ComponenteAnticipo anticipo:
					return OdooDateTime.ToOdooDate(anticipo.Fecha);
				case ConsumoPagableDto consumo:
					return OdooDateTime.ToOdooDate(consumo.Fecha);
				default:
					return OdooDateTime.ToOdooDate(DateTime.Now);
			}
		}

		protected virtual string GetContractCode(EntidadPagable entidad)
		{
			switch (entidad)
			{
				case EstimacionPorPagar estimacion:
					return estimacion.Contrato.Clave;
				case Opus.Control.Domain.Contratos.ComponenteAnticipo anticipo:
					return anticipo.Contrato.Clave;
				case ConsumoPagableDto consumo:
					return consumo.Contrato.Clave;
				default:
					// An empty code makes the Opus reference fields start with "|", so key E-3
					// gives "|E-3".
					return string.Empty;
			}
		}

		protected virtual string GetPurchaseOrderName(int purchaseOrderId)
		{
			// The id is passed through unchanged, including 0 when GetInvoiceArgs had no purchase
			// order.
			var purchaseOrderModel = new OdooContratoPurchaseOrderModel(Context, Odoo, CompanyId, CurrencyId, Project);
			return purchaseOrderModel.GetPurchaseOrderName(purchaseOrderId);
		}
	}
}
