/*
 * Combines the domain identity, expression and variable contracts into a Sobrecosto with position,
 * description, kind, print and total flags, financing flags and per-variant totals written only
 * through the SetResultadoTotal methods. TipoSobrecosto lists its kinds.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
	public interface ISobrecosto : IDomainObject, IExpresionSobrecosto, IVariableSobrecosto
    {
        int Posicion { get; set; }

        string Descripcion { get; set; }

        TipoSobrecosto Tipo { get; set; }

        decimal ResultadoTotalMn { get; }

        decimal ResultadoTotalMe { get; }

        decimal ResultadoTotalMo { get; }

        bool SumaEnTotal { get; set; }

        bool SeImprime { get; set; }

        bool IngresoDeFinanciamiento { get; set; }

        bool EgresoDeFinanciamiento { get; set; }

        void Update(Sobrecosto sobrecosto);

        void SetResultadoTotalMn(decimal resultado);

        void SetResultadoTotalMe(decimal resultado);

        void SetResultadoTotalMo(decimal resultado);
    }

    [DataContract]
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoSobrecosto
    {
        [EnumMember]
        Formula_y_porcentaje,

        [EnumMember]
        Solo_formula,

        [EnumMember]
        Total,

        /// <summary>
        /// PorcentajeDePrecio and MaterialManoDeObra both equal Formula_y_porcentaje, zero, and
        /// carry no EnumMember attribute, so only the three primary names are marked for
        /// data-contract serialization.
        /// </summary>
        PorcentajeDePrecio = Formula_y_porcentaje,

        MaterialManoDeObra = Formula_y_porcentaje,
    }
}
