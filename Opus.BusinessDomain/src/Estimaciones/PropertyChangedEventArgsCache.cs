/*
 * Gives each notified property name one PropertyChangedEventArgs instance, built once when the
 * class is first used and kept for the life of the application domain. A caller raising
 * PropertyChanged passes, for example, PropertyChangedEventArgsCache.Total, and every handler then
 * reads "Total" from e.PropertyName. Nothing here checks a name against a real property or builds
 * a name from parts, so each name a class notifies must appear here as its own field. Because the
 * class is internal, the instances can be reached only from inside this assembly.
 */
using System.ComponentModel;

namespace Opus.BusinessDomain.Estimaciones
{
/// <summary>
/// Cached event-argument instances, one per property name, so raising PropertyChanged reuses a
/// shared object instead of allocating a new one on every notification. The string passed to each
/// constructor must match the property name exactly, because bindings compare names as strings and
/// a mismatch silently stops the UI from refreshing.
/// </summary>
internal static class PropertyChangedEventArgsCache
{
    /// <summary>
    /// Each field name equals the property name it carries; renaming a property requires renaming
    /// both the field and its string here.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs AmortizacionAnticipo = new System.ComponentModel.PropertyChangedEventArgs("AmortizacionAnticipo");
    /// <summary>
    /// AmortizacionAnticipo and its suffixed forms are separate names. A handler comparing
    /// e.PropertyName with "AmortizacionAnticipo" never fires for AmortizacionAnticipoAcumulada,
    /// since the string is matched whole and not by prefix.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs AmortizacionAnticipoAcumulada = new System.ComponentModel.PropertyChangedEventArgs("AmortizacionAnticipoAcumulada");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs AmortizacionAnticipoAcumuladaAnterior = new System.ComponentModel.PropertyChangedEventArgs("AmortizacionAnticipoAcumuladaAnterior");
    /// <summary>
    /// Suffixes come in a different order from one group to another (compare
    /// TotalConImpuestoAcumuladoAnterior below), so copy a name exactly from its property rather
    /// than composing it from a pattern.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs AmortizacionAnticipoAcumuladaAnteriorConImpuesto = new System.ComponentModel.PropertyChangedEventArgs("AmortizacionAnticipoAcumuladaAnteriorConImpuesto");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs AmortizacionAnticipoAcumuladaConImpuesto = new System.ComponentModel.PropertyChangedEventArgs("AmortizacionAnticipoAcumuladaConImpuesto");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs AmortizacionAnticipoConImpuesto = new System.ComponentModel.PropertyChangedEventArgs("AmortizacionAnticipoConImpuesto");
    /// <summary>
    /// Impuesto alone and ConImpuesto are different notifications; raising one does not tell
    /// listeners of the other that anything changed.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs AmortizacionAnticipoImpuesto = new System.ComponentModel.PropertyChangedEventArgs("AmortizacionAnticipoImpuesto");
    /// <summary>
    /// Shared by every class with a Clave property; the instance is immutable, so sharing across
    /// types and threads is harmless.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs Clave = new System.ComponentModel.PropertyChangedEventArgs("Clave");
    /// <summary>
    /// Escalatoria, ImporteEscalado and ImporteEscalatoria are three distinct names despite their
    /// shared stem.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs Escalatoria = new System.ComponentModel.PropertyChangedEventArgs("Escalatoria");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs Factor = new System.ComponentModel.PropertyChangedEventArgs("Factor");
    /// <summary>
    /// Entries are kept in ordinal alphabetical order, so FechaDeCaptura comes before FechaFinal,
    /// and a new one goes where its name sorts. Two fields cannot share a name, but nothing stops
    /// two fields from carrying the same string.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs FechaDeCaptura = new System.ComponentModel.PropertyChangedEventArgs("FechaDeCaptura");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs FechaFinal = new System.ComponentModel.PropertyChangedEventArgs("FechaFinal");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs FechaInicial = new System.ComponentModel.PropertyChangedEventArgs("FechaInicial");
    /// <summary>
    /// The numbered deductions 1 to 3 each need a field, both here and among the Porcentaje
    /// entries. A fourth would need two new fields, since no name is built from a number.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs ImporteDeduccionAdicional1 = new System.ComponentModel.PropertyChangedEventArgs("ImporteDeduccionAdicional1");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs ImporteDeduccionAdicional2 = new System.ComponentModel.PropertyChangedEventArgs("ImporteDeduccionAdicional2");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs ImporteDeduccionAdicional3 = new System.ComponentModel.PropertyChangedEventArgs("ImporteDeduccionAdicional3");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs ImporteEscalado = new System.ComponentModel.PropertyChangedEventArgs("ImporteEscalado");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs ImporteEscalatoria = new System.ComponentModel.PropertyChangedEventArgs("ImporteEscalatoria");
    /// <summary>
    /// Numero and Clave are general names used by whichever class raises them. The instance carries
    /// only the name, not the sender, which PropertyChanged passes separately.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs Numero = new System.ComponentModel.PropertyChangedEventArgs("Numero");
    /// <summary>
    /// Used by any IDomainObject implementation whose Oid changes.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs Oid = new System.ComponentModel.PropertyChangedEventArgs("Oid");
    /// <summary>
    /// Each Porcentaje entry is a separate name from the amount beside it, such as
    /// PorcentajeAmortizacionAnticipo and AmortizacionAnticipo. Raising one instance never raises
    /// another, so a notification for a dependent amount has to be raised on its own.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs PorcentajeAmortizacionAnticipo = new System.ComponentModel.PropertyChangedEventArgs("PorcentajeAmortizacionAnticipo");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs PorcentajeDeduccionAdicional1 = new System.ComponentModel.PropertyChangedEventArgs("PorcentajeDeduccionAdicional1");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs PorcentajeDeduccionAdicional2 = new System.ComponentModel.PropertyChangedEventArgs("PorcentajeDeduccionAdicional2");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs PorcentajeDeduccionAdicional3 = new System.ComponentModel.PropertyChangedEventArgs("PorcentajeDeduccionAdicional3");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs PorcentajeImpuesto = new System.ComponentModel.PropertyChangedEventArgs("PorcentajeImpuesto");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs PorcentajeRetencionFondoGarantia = new System.ComponentModel.PropertyChangedEventArgs("PorcentajeRetencionFondoGarantia");
    /// <summary>
    /// RetencionAcumuladaFondoGarantia puts Acumulada before the subject, unlike TotalAcumulado;
    /// copy the name from the property rather than guess it.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs RetencionAcumuladaFondoGarantia = new System.ComponentModel.PropertyChangedEventArgs("RetencionAcumuladaFondoGarantia");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs RetencionAcumuladaFondoGarantiaAnterior = new System.ComponentModel.PropertyChangedEventArgs("RetencionAcumuladaFondoGarantiaAnterior");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs RetencionFondoGarantia = new System.ComponentModel.PropertyChangedEventArgs("RetencionFondoGarantia");
    /// <summary>
    /// Tipo and TipoDePeriodo are separate names; matching on "Tipo" never matches TipoDePeriodo.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs Tipo = new System.ComponentModel.PropertyChangedEventArgs("Tipo");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs TipoDePeriodo = new System.ComponentModel.PropertyChangedEventArgs("TipoDePeriodo");
    /// <summary>
    /// Totals and their accumulated and previous-accumulated variants each need their own instance
    /// so listeners can tell them apart.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs Total = new System.ComponentModel.PropertyChangedEventArgs("Total");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs TotalAcumulado = new System.ComponentModel.PropertyChangedEventArgs("TotalAcumulado");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs TotalAcumuladoAnterior = new System.ComponentModel.PropertyChangedEventArgs("TotalAcumuladoAnterior");
    /// <summary>
    /// TotalConImpuesto has its own accumulated and previous-accumulated forms, distinct from
    /// TotalAcumulado and TotalAcumuladoAnterior above.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs TotalConImpuesto = new System.ComponentModel.PropertyChangedEventArgs("TotalConImpuesto");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs TotalConImpuestoAcumulado = new System.ComponentModel.PropertyChangedEventArgs("TotalConImpuestoAcumulado");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs TotalConImpuestoAcumuladoAnterior = new System.ComponentModel.PropertyChangedEventArgs("TotalConImpuestoAcumuladoAnterior");
    /// <summary>
    /// TotalDeducciones, TotalImpuesto and TotalNeto have no accumulated forms here; a property
    /// that needs one would also need a new field.
    /// </summary>
    internal static readonly System.ComponentModel.PropertyChangedEventArgs TotalDeducciones = new System.ComponentModel.PropertyChangedEventArgs("TotalDeducciones");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs TotalImpuesto = new System.ComponentModel.PropertyChangedEventArgs("TotalImpuesto");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs TotalNeto = new System.ComponentModel.PropertyChangedEventArgs("TotalNeto");
    internal static readonly System.ComponentModel.PropertyChangedEventArgs Volumenes = new System.ComponentModel.PropertyChangedEventArgs("Volumenes");
}
}
