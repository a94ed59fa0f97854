/*
 * Shared string constants; several values differ from their constant names, so lookups must use
 * the value text.
 */
namespace Opus.Control.Odoo
{
    public static class Keys
    {
        public const string CompanyId = "CompanyId";
        public const string CurrencyId = "CurrencyId";
        public const string ProjectId = "ProjectId";
        /// <summary>
        /// The value is "ProjectWarehouseId", not "WarehouseId".
        /// </summary>
        public const string WarehouseId= "ProjectWarehouseId";
        public const string AccountAnalyticAccountId = "ProjectAccountAnalyticId";
        public const string ProductAnticipo = "ANTICIPO";
        public const string ProductDescuento = "DESCUENTO";
        public const string ProductRetencion = "RETENCION";
        /// <summary>
        /// The value contains an accented letter, so text comparisons must match it exactly.
        /// </summary>
        public const string ProductGarantia = "FONDO DE GARANTÍA";   
    }
}
