/*
 * Holds how many decimals each kind of quantity uses, together with a process-wide cache of those
 * settings. CalculosDecimalesInfo checks each count in its setters and turns a count into a
 * numeric display format string. DecimalesInfoSingleton fills its static field on the first
 * GetDecInfo call, using a repository resolved from the IoC container. ResetDecimalesInfo empties
 * the cache so that the next GetDecInfo loads again. InitializeDefaultDecInfo puts fixed defaults
 * in the cache only when it is empty. Callers of GetDecInfo must expect null when loading fails.
 */
using Castle.MicroKernel;
namespace Opus.BusinessDomain.Propuesta
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Jalrerex.Container;
    using Opus.BusinessDomain.Repositories;

    /// <summary>
    /// Number of decimals for each kind of quantity. Setters throw ArgumentException outside the
    /// allowed range: 0 to 6, or 0 to 8 for overhead factors.
    /// </summary>
    public class CalculosDecimalesInfo
    {
        /// <summary>
        /// These field values are what an instance reports until a setter is called, so an object
        /// created with new and left alone already holds counts in range.
        /// </summary>
        private short costos = 2;

        private short factoresCoeficientesEquipoCH = 5;

        private short cantidadesEnMatrices = 5;

        private short porcentajes = 2;

        private short cantidadesEnPresupuesto = 2;

        private short cantidadesFASAR = 2;

        private short factoresSobrecostos = 2;

        public virtual short Costos
        {
            get { return this.costos; }
            // A rejected value throws before the assignment, so the previous count is kept.
            set
            {
                if (this.EsNumeroDeDecimalesValido(value))
                { 
                    this.costos = value; 
                } 
                else
                {
                    throw new ArgumentException(Opus.BusinessDomain.Properties.Resources.errorNumeroDeDecimalesFueraDeRango, "CalculosDecimalesInfo.Costos");
                }
            }
        }

        public virtual short FactoresCoeficientesEquipoCH
        {
            get { return this.factoresCoeficientesEquipoCH; }
            set
            {
                if (this.EsNumeroDeDecimalesValido(value))
                {
                    this.factoresCoeficientesEquipoCH = value;
                }
                else
                {
                    throw new ArgumentException(Opus.BusinessDomain.Properties.Resources.errorNumeroDeDecimalesFueraDeRango, "CalculosDecimalesInfo.FactoresCoeficientesEquipoCH");
                }
            }
        }

        public virtual short CantidadesEnMatrices
        {
            get { return this.cantidadesEnMatrices; }
            set
            {
                if (this.EsNumeroDeDecimalesValido(value))
                {
                    this.cantidadesEnMatrices = value;
                }
                else
                {
                    throw new ArgumentException(Opus.BusinessDomain.Properties.Resources.errorNumeroDeDecimalesFueraDeRango, "CalculosDecimalesInfo.CantidadesEnMatrices");
                }
            }
        }

        public virtual short Porcentajes
        {
            get { return this.porcentajes; }
            set
            {
                if (this.EsNumeroDeDecimalesValido(value))
                {
                    this.porcentajes = value;
                }
                else
                {
                    throw new ArgumentException(Opus.BusinessDomain.Properties.Resources.errorNumeroDeDecimalesFueraDeRango, "CalculosDecimalesInfo.Porcentajes");
                }
            }
        }

        public virtual short CantidadesEnPresupuesto
        {
            get { return this.cantidadesEnPresupuesto; }
            set 
            {
                if (this.EsNumeroDeDecimalesValido(value))
                {
                    this.cantidadesEnPresupuesto = value;
                }
                else
                {
                    throw new ArgumentException(Opus.BusinessDomain.Properties.Resources.errorNumeroDeDecimalesFueraDeRango, "CalculoDecimalesInfo.CantidadesEnPresupuesto.Set");
                }
            }
        }

        public virtual short CantidadesFASAR
		{
            get { return this.cantidadesFASAR; }
            set
            {
                if (this.EsNumeroDeDecimalesValido(value))
                {
                    this.cantidadesFASAR = value;
                }
                else
                {
                    throw new ArgumentException(Opus.BusinessDomain.Properties.Resources.errorNumeroDeDecimalesFueraDeRango, "CalculoDecimalesInfo.CantidadesFASAR.Set");
                }
            }
        }

        public virtual short FactoresSobrecostos
        {
            get
            {
                return this.factoresSobrecostos;
            }

            set
            {
                // This check allows up to 8, so 7 or 8 is accepted here but throws on every other
                // count property.
                if (this.EsNumeroDeDecimalesValidoSobrecosto(value))
                {
                    this.factoresSobrecostos = value;
                }
                else
                {
                    throw new ArgumentException(Opus.BusinessDomain.Properties.Resources.errorNumeroDeDecimalesFueraDeRango, "CalculoDecimalesInfo.FactoresSobrecostos.Set");
                }
            }
        }

        /// <summary>
        /// Plain flags with no range check, false unless set.
        /// </summary>
        public bool AplicarAjustepp2423 { get; set; }

        public bool AplicarAjustepp4439 { get; set; }

        public bool AplicarAjustepp5147 { get; set; }

        public bool AplicarAjustepp5167 { get; set; }

        /// <summary>
        /// Keeps formatoBase up to and including its last '.', or appends '.', then adds
        /// numDecimales zeros. Examples: (2, null, true) gives "#,#0.00"; (4, "#,##0.00", false)
        /// gives "#,##0.0000". With 0 decimals the result ends in a bare '.'.
        /// </summary>
        public string GeneraFormatoDeDespliege(short numDecimales, string formatoBase, bool currencyFormat) 
        {
            // The base is used only when formatoBase is null or empty; for example (3, "", false)
            // gives "#0.000".
            string stringBase = currencyFormat ? "#,#0." : "#0.";
            // LastIndexOf cuts after the final '.', so any decimal zeros already in formatoBase
            // are dropped and replaced. A base with no '.', such as "#,##0", becomes "#,##0."
            // before the zeros are added.
            var builder = string.IsNullOrEmpty(formatoBase) ? new System.Text.StringBuilder(stringBase) :
                                                              formatoBase.LastIndexOf(".") > -1 ?
                                                              new System.Text.StringBuilder(formatoBase.Substring(0, formatoBase.LastIndexOf(".") + 1)) :
                                                              new System.Text.StringBuilder(formatoBase).Append('.');

            // numDecimales is not checked here, and StringBuilder.Append(char, int) throws
            // ArgumentOutOfRangeException for a negative count.
            builder.Append('0', numDecimales);

            return builder.ToString();
        }

        private bool EsNumeroDeDecimalesValido(short value)
        {
            // Accepts 0 to 6 decimals.
            return (value > -1 && value < 7);
        }

        private bool EsNumeroDeDecimalesValidoSobrecosto(short value)
        {
            // Overhead factors allow up to 8 decimals.
            return (value > -1 && value < 9);
        }
    }

    /// <summary>
    /// Static cache shared by the whole process. Once filled, every caller gets the same values
    /// whatever projectSessionId it passes, until ResetDecimalesInfo.
    /// </summary>
    public class DecimalesInfoSingleton
    {
        /// <summary>
        /// Null means nothing is loaded yet; any non-null instance is shared by reference, so
        /// changing its properties changes them for every caller.
        /// </summary>
        private static CalculosDecimalesInfo decInfo;

        private DecimalesInfoSingleton()
        {
        }

        public static CalculosDecimalesInfo GetDecInfo(string projectSessionId)
        {
            if (decInfo == null)
            {
                // The key must match the repository constructor's parameter name for the container
                // to supply the value.
                var arguments = new Arguments
                {
                    { "projectSessionId", projectSessionId }
                };
                try
                {
                    // The project session id is passed to the repository's constructor through the
                    // container.
                    IProyectoPropuestaRepository proyectoPropuestaRepository = IocContainer.Instance.GetContainer().Resolve<IProyectoPropuestaRepository>(arguments);
                    // Whatever the repository returns is cached as it is; a null result leaves the
                    // cache empty, so the next call queries again.
                    decInfo = proyectoPropuestaRepository.ObtenerInformacionDeDecimales();
                }
                catch (System.Exception)
                {
                    // On failure this returns null and the cache stays empty, so the next call
                    // tries again.
                    decInfo = null;
                }
            }

            // Returns the shared instance, or null when loading failed.
            return decInfo;
        }

        public static void ResetDecimalesInfo()
        {
            // After this, the next GetDecInfo queries the repository with the session id it
            // receives, and InitializeDefaultDecInfo can fill the cache again.
            decInfo = null;
        }

        /// <summary>
        /// Does nothing when values are already cached. The defaults here differ from the field
        /// initialisers: FASAR uses 6 decimals and overhead factors use 4.
        /// </summary>
        public static void InitializeDefaultDecInfo()
        {
            if (decInfo != null)
            {
                return;
            }

            // The object initializer runs the validating setters; every value is within its range,
            // so nothing throws.
            var decInfoAux = new CalculosDecimalesInfo
            {
                Costos = 2,
                FactoresCoeficientesEquipoCH = 5,
                CantidadesEnMatrices = 5,
                Porcentajes = 2,
                CantidadesEnPresupuesto = 2,
                CantidadesFASAR = 6,
                FactoresSobrecostos = 4
            };
            // The object is built in a local first and assigned only once complete, so decInfo
            // never holds a partly set instance.
            decInfo = decInfoAux;
        }
    }
}
