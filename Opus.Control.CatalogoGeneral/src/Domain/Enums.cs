/*
 * Enumerations that classify catalog contractors by role, legal person kind and status.
 */
namespace Opus.Control.CatalogoGeneral.Domain
{
    public enum TipoContratistaCatalogo
    {
        /// <summary>
        /// Zero makes an unset field read as undefined, and the next members take 1 through 6 in
        /// order.
        /// </summary>
        SinDefinir = 0,
        Subcontratista,
        Destajista,
        Proveedor,
        ProveedorServicios,
        Asalariado,
        Responsable
    }

    public enum TipoPersonaCatalogo
    {
        Fisica = 0,
        Moral = 1
    }

    public enum EstatusContratistaCatalogo
    {
        /// <summary>
        /// Implicitly zero, so an unset status reads as active.
        /// </summary>
        Activo,
        Suspendido,
        Inactivo
    }
}
