/*
 * Kinds of table-of-contents row; Ninguno is the zero default.
 */
namespace Opus.BusinessDomain.CatalogoUniversal
{
    public enum TipoDeRenglonToc
    {
        Ninguno,
        Raiz,
        Agrupador,
        Concepto
    }
}
