/*
 * Holds two scopes, ByCompany (0, the default) and ByDatabase (1).
 */
namespace Opus.Control.Domain.Proyecto
{
//    Identifica si la constraint de clave única en el Partner es por Company o por Database
    public enum PartnerUnicity
    {
        ByCompany, ByDatabase
    }
}
