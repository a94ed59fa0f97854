using System.Runtime.Serialization;
namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{ 
    /// <summary>
    /// Esta enumeración, enuncia las posibles jerarquías de las capitulos cuentas y subcapitulos existentes en cada dictionarys de costos
    /// </summary>
    [DataContract]
    public enum CatalogoTipoRenglon
    {
        /// <summary>
        /// Members have no explicit values, so reordering them changes the serialized numbers.
        /// </summary>
        [EnumMember]
        Root,
        [EnumMember]
        Group,
        [EnumMember]
        Leaf
    }
}
