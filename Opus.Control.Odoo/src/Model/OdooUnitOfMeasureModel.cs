using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Recursos;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    /// <summary>
    /// Looks up or creates Odoo units of measure by name for resources.
    /// </summary>
    internal class OdooUnitOfMeasureModel : OdooModel<Recurso>
    {
        private const string ReferenceUnit = "reference";
        private const string SmallerUnit = "smaller";
        private const string BiggerUnit = "bigger";

        /// <summary>
        /// Unidad de medida que será asignada de manera predeterminada en Odoo para poder
        /// importar los recursos que no tengan la unidad de medida definida. Se identificó que
        /// los recursos, inicialmente el sistema Opus no establece por defecto ninguna unidad
        /// de medida. Esto se hace hasta el momento en el que el recurso se edita.
        /// Si esto no se establece, no se podrá archivar la solicitud de compra en Odoo.
        /// </summary>
        internal const string DefaultUnitName = "Unit(s)";

        internal OdooUnitOfMeasureModel(ProjectDataContext context, OdooService odoo, int companyId,
            int currencyId) : base(context, odoo, companyId, currencyId)
        {
        }

        protected override string ModelName => "product.uom";

        protected virtual string NameField => "name";

        protected virtual string ActiveField => "active";

        protected virtual string FactorField => "factor";

        protected virtual string RoundingField => "rounding";

        protected virtual string CategoryIdField => "category_id";

        protected virtual string UomTypeField => "uom_type";

        /// <summary>
        /// Matching is case-insensitive ("=ilike"), so an existing unit is reused instead of
        /// creating another that differs only in case.
        /// </summary>
        internal override int Insert(string name)
        {
            var uomIdConditions = new object[] { NameField, "=ilike", name };
            var uomId = Search(ModelName, uomIdConditions);

            if (uomId > 0)
            {
                return uomId;
            }

            // New units use factor 1 in category 1 as "smaller" type, with rounding 0.00001.
            var odooValues = new Dictionary<string, object>
            {
                { NameField, name },
                { ActiveField , "true"},
                { FactorField , 1.0},
                { RoundingField , 0.00001},
                { CategoryIdField , 1},
                { UomTypeField , SmallerUnit}
            };

            return Odoo.CreateRecord(ModelName, odooValues);
        }
    }
}
