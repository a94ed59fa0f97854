using Opus.Control.Domain.EstructuraDeCostos;
using JalreRex.Commons.Localization;
using JalreRex.Data;
using JalreRex.Odoo;
using System.Collections.Generic;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    /// <summary>
    /// Esta clase controla las transacciones contra Odoo respecto a account.analytic.tag.
    /// </summary>
    internal class OdooAccountAnalyticTagModel : OdooModel<CuentaEDC>
    {
        #region Constructores.
        /// <summary>
        /// Constructor único.
        /// </summary>
        /// <param name="context"> El contexto de datos. </param>
        /// <param name="service"> La interface de Odoo. </param>
        /// <param name="companyId"> Id de la empresa. </param>
        /// <param name="currencyId"> Id de la moneda. </param>
        internal OdooAccountAnalyticTagModel(ProjectDataContext context, OdooService service, int companyId, int currencyId)
           : base(context, service, companyId, currencyId)
        {
        }
        #endregion Constructores.

        #region Propiedades.

        /// <summary>
        /// El identificador en Odoo del modelo de etiquetas analíticas.
        /// </summary>
        protected override string ModelName => "account.analytic.tag";
        #endregion Propiedades.

        #region Métodos

        /// <summary>
        /// Inserta un registro.
        /// </summary>
        /// <param name="entity"> Entidad a insertar. </param>
        /// <returns> El identificador del registro insertado. </returns>
        internal override int Insert(CuentaEDC entity)
        {
            // A null account returns 0, which callers take to mean no tag.
            if (entity == null)
            {
                return 0;
            }

            // The "=ilike" operator matches names case-insensitively with no wildcards, so an
            // existing tag differing only in case is reused instead of duplicated.
            var args = new object[3] { "name", "=ilike", entity.Descripcion };
            int identity = Search(args);

            // A create call only happens when the search finds nothing, which keeps repeated
            // inserts idempotent by name.
            if (identity == 0)
            {
                var prams = new Dictionary<string, object>()
                {
                    { "name", entity.Descripcion }
                };

                identity = Odoo.CreateRecord(ModelName, prams);
            }

            return identity;
        }

        /// <summary>
        /// Hace una búsqueda de registros.
        /// </summary>
        /// <param name="criteria"> Parámetros de búsqueda. </param>
        /// <returns> Identificador del registro. </returns>
        internal override int Search(object[] criteria)
        {
            return Search(
                ModelName,
                criteria);
        }
        #endregion Métodos
    }
}
