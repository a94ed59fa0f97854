/*
 * Lists contract kinds numbered 0 to 20 in declaration order, for example Precio_Unitario is 9 and
 * Mixto is 20, with localized conversion.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoContrato
    {
        Subcontrato,
        Destajo,
        Servicio,
        Fletes,
        Equipo,
        Suministro,
        MontoFijo,
        ConceptoGeneral,
        Obra,
        Precio_Unitario,
        Precio_Unitario_Asesoria,
        Unidades_De_Contrato,
        Campo,
        CampoInstalacion,
        Adicional,
        Generador,
        Asignado,
        Cliente,
        Interno,
        ServicioRelacionadoConLaObraPublica,
        Mixto,
        /// <summary>
        /// SubContrato differs from Subcontrato only in letter case and shares value 0, so ToString
        /// may return either.
        /// </summary>
        SubContrato = Subcontrato
    }
}
