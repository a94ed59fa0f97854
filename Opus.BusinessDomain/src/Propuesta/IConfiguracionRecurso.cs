/*
 * Groups a resource setup: currency, equipment, Sobrecostos and labour configuration objects plus
 * a list of resource natures, all settable.
 */
using Opus.BusinessDomain.Recursos;
using System.Collections.Generic;

namespace Opus.BusinessDomain.Propuesta
{
    public interface IConfiguracionRecurso
    {
        ConfiguracionMoneda ConfiguracionDeMoneda { get; set; }

        ConfiguracionEquipo ConfiguracionDeEquipo { get; set; }

        ConfiguracionSobrecostos ConfiguracionDeSobrecostos { get; set; }

        ConfiguracionManoObra ConfiguracionDeManoDeObra { get; set; }

        IList<NaturalezaDeRecurso> Naturalezas { get; set; }
    }
}
