using System.Collections.Generic;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Configuración generica de las especializaciones. Las especializaciones pueden heredar 
    /// de esta interface.
    /// </summary>
    public interface IConfiguracionFabricaRecursos
    {
        /// <summary>
        /// Obtiene o establece el valor del campo Moneda del proyecto que específica 
        /// los tipos de cambio para conversión a moneda extrajera y configuración inicial de los
        /// precios unitarios de cada recurso 
        /// </summary>
        ConfiguracionMoneda ConfiguracionDeMoneda { get; set; }

        /// <summary>
        /// Obtiene o establece el valor del campo Equipo del proyecto que específica 
        /// la configuración de los factroes de consumo combustible , operacion y mantenimiento 
        /// los tantos por de financimiento 
        /// </summary>
        ConfiguracionEquipo ConfiguracionDeEquipo { get; set; }

        /// <summary>
        /// Obtiene o establece el valor del campo Sobrecostos del proyecto que específica 
        /// La configuración necesaria para el calculo de los sobrecostos fijos y variables de los equipos 
        /// y la configuracion necesaria para el calculo de conceptos fijos y variables del grupo de sobrecostos para los conceptos 
        /// </summary>
        ConfiguracionSobrecostos ConfiguracionDeSobrecostos { get; set; }
        /// <summary>
        /// Obtiene o establece el valor del campo  SalariosNetos del proyecto que que específica 
        /// los porcentajes o valores fijos necesarios para el calculo de los salarios reales 
        /// </summary>

        ConfiguracionManoObra ConfiguracionDeManoDeObra { get; set; }

        /// <summary>
        /// Naturalezas actualmente en uso. Se usan para poder obtener la moneda asociada a cada naturaleza.
        /// </summary>
        IList<NaturalezaDeRecurso> Naturalezas { get; set; }

    }
}
