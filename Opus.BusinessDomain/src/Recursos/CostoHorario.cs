/*
 * Models the hourly cost of a piece of equipment: its inputs, the amounts derived from them and
 * the formula texts printed beside those amounts. The constructor registers six Consumo slots and
 * six percentage slots keyed by FactorDeCostoHorario, plus a table of per-engine strategies that
 * read and write this object through their Equipo reference. Power and lubricant edits go through
 * the Cambiar and Calcular methods, which use the strategy for the current Motor. A recalculation
 * runs RecalculaAntesDeCalcularMatriz, lets the matrix total its rows, then runs
 * RecalculaDespuesDeCalcularMatriz to fold consumptions, per-hour labour and fixed charges into
 * those totals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Properties;
using Opus.BusinessDomain.Recursos.EquipoCostoHorario;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Recursos
{
    public partial class CostoHorario : RecursoEquipo
    {
        /// <summary>
        /// Created once in the constructor with six keys and, being readonly, never reassigned. The
        /// code here changes the Insumo and Cantidad of the Consumo objects but never replaces an
        /// entry, so a reference taken through Consumos keeps seeing later changes. The getters
        /// below index it directly. If a key were removed through the exposed dictionary, those
        /// getters would throw KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<FactorDeCostoHorario, Consumo> consumos;
        /// <summary>
        /// Holds the idle and standby percents for the six consumption factors only. The fixed
        /// charges, operation and other consumptions keep their percents in letter-named decimal
        /// fields instead, so where a percent is stored depends on the kind of factor. The
        /// ObtenerPorcentaje switches near the end hide that split from the row builders.
        /// </summary>
        private readonly IDictionary<FactorDeCostoHorario, PorcentajeDeEquipo> porcentajes;
        /// <summary>
        /// Strategy per engine type, filled with five entries in InicializarCostoHorario. The
        /// Calcular and CambiarPotencia methods guard with ContainsKey. CambiarTipoDeMotor,
        /// CambiarTipoDeCostoHorario and RestablecerParametrosDeAnalisis index it directly, so a
        /// Motor value outside the table makes those three throw KeyNotFoundException.
        /// </summary>
        private IDictionary<TipoDeMotor, MotorBase> listaDeMotores;
        /// <summary>
        /// Cache behind the DecInfo property. It stays null until the first read and is then reused
        /// for every rounding that does not take its decimals from a RecalculoInfo.
        /// </summary>
        private CalculosDecimalesInfo calculoDecimalesInfo;
        /// <summary>
        /// Backing fields of NumeroDeLlantas, VidaEconomicaDeLlantas and
        /// VidaEconomicaDePiezasEspeciales. Their setters also copy each new value into the tyre or
        /// parts Consumo. The field and the Consumo therefore agree only as long as changes go
        /// through those properties.
        /// </summary>
        private int numeroDeLlantas;
        private decimal vidaEconomicaLlantas;
        private decimal vidaEconomicaPiezasEspeciales;
        /// <summary>
        /// Written only when InversionEval is read, and zero until that getter has run once.
        /// </summary>
        private decimal porcentajeTasaInteresAnual;
        /// <summary>
        /// Written only when SeguroEval is read, and zero until that getter has run once.
        /// </summary>
        private decimal porcentajePrimaSeguroAnual;
        /// <summary>
        /// Null until AgregarInsumoValorDeAdquisicion assigns a resource. The ValorDeAdquisicion
        /// getters read its unit costs on every call instead of keeping a copy. A change to the
        /// resource's prices is therefore picked up by the next CalculaMontos without reassigning
        /// it.
        /// </summary>
        private Recurso insumoValorDeAdquisicion;
        /// <summary>
        /// fd to fj back OtrosConsumos, ConsumoDeOperacion, OperacionMonedaNacional,
        /// OperacionMonedaExtranjera, HorasPorTurno, CapacidadDeCarter and
        /// CapacidadInstaladaPorHora, in that order.
        /// </summary>
        private decimal imn, fd, fe, ff, fg, fh, fi, fj;
        /// <summary>
        /// Backs CoeficienteDeCombustible. It is a double rather than a decimal, so the strategies
        /// convert it each time they multiply with it.
        /// </summary>
        private double fk;
        /// <summary>
        /// fl, fm and fn back CombustiblePorHora, ConsumoEntreCambiosDeAceite and
        /// CantidadDeLubricante. The last two are the two terms inside the parentheses of the
        /// lubricant formula.
        /// </summary>
        private decimal fl, fm, fn;
        /// <summary>
        /// Backs FactorDeLubricante, which is also a double.
        /// </summary>
        private double fo;
        /// <summary>
        /// Backs FactorDeOperacion, the multiplier applied to power in the fuel and lubricant
        /// formulas of the strategies.
        /// </summary>
        private decimal fp;
        /// <summary>
        /// Backs FormaDeCalculo, which selects the form of the investment and insurance texts.
        /// </summary>
        private FormaDeCalculoDeEquipo fq;
        /// <summary>
        /// fr and fs back LubricantePorHora and MesesTrabajadosPorAnio.
        /// </summary>
        private decimal fr, fs;
        /// <summary>
        /// Backs Motor, the key used for every lookup in listaDeMotores.
        /// </summary>
        private TipoDeMotor ft;
        /// <summary>
        /// fu, fv and fw hold the power in hp, kW and CFM. fx backs TiempoParaCambioDeAceite, and
        /// fy backs TiempoTrabajadoPorAnio.
        /// </summary>
        private decimal fu, fv, fw, fx, fy;
        /// <summary>
        /// Backs TipoDeCostoHorario. The fuel-engine formulas use it to choose between hp and kW,
        /// and the strategy resets use it to pick operation factors.
        /// </summary>
        private TipoDeCostoHorario fz;
        /// <summary>
        /// ga backs TotalDeLubricantePorHora. gb to gm hold the standby and idle percents of
        /// investment, depreciation, insurance, maintenance, storage and other fixed charges, and
        /// gn to gq hold those of other consumptions and operation. gr to gy back
        /// CoeficienteDeAlmacenamiento, CostoEnEspera, CostoInactivo, FactorDeMantenimiento,
        /// PorcentajeDeRescate, PrimaDeSegurosAnual, TasaDeInteresAnual and ValorDeRescate. gz
        /// backs ValorDeRescateMn.
        /// </summary>
        private decimal ga, gb, gc, gd, ge, gf, gg, gh, gi, gj, gk, gl, gm, gn, go, gp, gq, gr, gs, gt, gu, gv, gw, gx, gy,
            gz;
        /// <summary>
        /// ha backs ValorDeRescateMe, and hb to hd hold the net value in consolidated, Mn and Me
        /// form. he backs ValorDeOtrasFuentesDeEnergia, hf backs ValorDeOperacion and hg backs
        /// VidaEconomica. hh to hp are the nine investment figures and hq to hy the nine
        /// depreciation figures, each run ordered as total, Mn and Me, then standby and idle in the
        /// same three forms. hz backs Seguro.
        /// </summary>
        private decimal ha, hb, hc, hd, he, hf, hg, hh, hi, hj, hk, hl, hm, hn, ho, hp, hq, hr, hs, ht, hu, hv, hw, hx, hy, hz;
        /// <summary>
        /// ia and ib back SeguroMn and SeguroMe, and ic to ii the standby and idle insurance
        /// figures. ij to it are the nine maintenance figures. iu to iz are the storage total, its
        /// Mn and Me forms and its three standby forms. The names if, in and is, which are C#
        /// keywords, do not appear in this run.
        /// </summary>
        private decimal ia, ib, ic, id, ie, ig, ih, ii, ij, ik, il, im, io, ip, iq, ir, it, iu, iv, iw, ix, iy, iz;
        /// <summary>
        /// ja to jc are the idle storage figures and jd to jl the nine other-fixed-charge figures.
        /// jm to ju are the nine fixed-charge totals. jv to jx hold the matrix materials total in
        /// consolidated, Mn and Me form.
        /// </summary>
        private decimal ja, jb, jc, jd, je, jf, jg, jh, ji, jj, jk, jl, jm, jn, jo, jp, jq, jr, js, jt, ju, jv, jw, jx;
        /// <summary>
        /// jy to kd are the idle and standby forms of the matrix materials total, and ke to km are
        /// the nine per-hour operation figures.
        /// </summary>
        private decimal jy, jz, ka, kb, kc, kd, ke, kf, kg, kh, ki, kj, kk, kl, km;

        #region Constructores

        /// <summary>
        /// Sets defaults first, then fills the six consumption slots and the six percentage slots.
        /// Every Consumo getter and Porcentaje getter below indexes these dictionaries without
        /// checking for the key, so all six keys must stay registered here.
        /// </summary>
        public CostoHorario()
        {
            // Builds the engine table and sets Motor to Diesel and TipoDeCostoHorario to Otro.
            // This has to run before InicializarParametros, which reads both values to pick the
            // starting coefficients.
            InicializarCostoHorario();
            InicializarParametros();

            // Both dictionaries are null until this point. The two initialisation calls above must
            // therefore not reach any setter that indexes them, such as NumeroDeLlantas,
            // VidaEconomicaDeLlantas or the Consumo quantity properties. As written, those calls
            // only set plain fields and raise notifications.
            consumos = new Dictionary<FactorDeCostoHorario, Consumo>();
            // Fuel and installed capacity get separate Consumo objects, so their quantities and
            // costs stay apart even though AgregarCombustible gives both slots the same resource.
            consumos.Add(FactorDeCostoHorario.Combustible, new Consumo());
            consumos.Add(FactorDeCostoHorario.CapacidadInstalada, new Consumo());
            // Tyres get their own Consumo subtype. The NumeroDeLlantas and VidaEconomicaDeLlantas
            // setters cast back to ConsumoLlantas, and only that subtype receives their values.
            consumos.Add(FactorDeCostoHorario.Llantas, (Consumo)new ConsumoLlantas());
            consumos.Add(FactorDeCostoHorario.Lubricante, new Consumo());
            // Special parts get their own Consumo subtype. The VidaEconomicaDePiezasEspeciales
            // setter pushes its value into it through an "as" cast.
            consumos.Add(FactorDeCostoHorario.PiezasEspeciales, (Consumo)new ConsumoPiezasEspeciales());
            consumos.Add(FactorDeCostoHorario.OtrasFuentesDeEnergia, new Consumo());

            // Each factor gets its own idle and standby percentages.
            // AplicarConfiguracionDeFactores and the Porcentaje getters read these entries by key.
            porcentajes = new Dictionary<FactorDeCostoHorario, PorcentajeDeEquipo>();
            // There is one PorcentajeDeEquipo per consumption factor, so changing the fuel
            // percents leaves the lubricant and the other slots as they were.
            porcentajes.Add(FactorDeCostoHorario.Combustible, new PorcentajeDeEquipo());
            porcentajes.Add(FactorDeCostoHorario.CapacidadInstalada, new PorcentajeDeEquipo());
            porcentajes.Add(FactorDeCostoHorario.Llantas, new PorcentajeDeEquipo());
            porcentajes.Add(FactorDeCostoHorario.Lubricante, new PorcentajeDeEquipo());
            porcentajes.Add(FactorDeCostoHorario.PiezasEspeciales, new PorcentajeDeEquipo());
            porcentajes.Add(FactorDeCostoHorario.OtrasFuentesDeEnergia, new PorcentajeDeEquipo());
        }

        #endregion Constructores

        /// <summary>
        /// Returns the live dictionary, not a copy. Callers can change the Consumo objects and can
        /// even add or remove keys, while the rest of the class assumes that the six keys
        /// registered in the constructor stay present.
        /// </summary>
        [Reportable(false)]
        public virtual IDictionary<FactorDeCostoHorario, Consumo> Consumos
        {
            get { return consumos; }
        }

        /// <summary>
        /// Also the live dictionary. Writing a PorcentajeDeEquipo through it has the same effect as
        /// the matching Porcentaje property, and this class raises no notification in either case.
        /// </summary>
        [Reportable(false)]
        public virtual IDictionary<FactorDeCostoHorario, PorcentajeDeEquipo> Porcentajes
        {
            get { return porcentajes; }
        }

        /// <summary>
        /// Acquisition resource. ValorNeto, and through it rescue value, depreciation, investment
        /// and insurance, derive from its unit cost.
        /// </summary>
        public virtual Recurso InsumoValorDeAdquisicion
        {
            get
            {
                return insumoValorDeAdquisicion;
            }
            // Raises the three ValorDeAdquisicion names as well as its own, because those getters
            // read this resource directly instead of storing a copy.
            protected set
            {
                // The static Equals decides, so assigning the same resource again, or null when
                // the field is already null, stores nothing and raises none of the four names.
                if (Equals(insumoValorDeAdquisicion, value))
                {
                    return;
                }

                insumoValorDeAdquisicion = value;
                OnPropertyChanged("ValorDeAdquisicion");
                OnPropertyChanged("ValorDeAdquisicionMn");
                OnPropertyChanged("ValorDeAdquisicionMe");
                OnPropertyChanged("InsumoValorDeAdquisicion");
            }
        }

        /// <summary>
        /// The five material getters below read Insumo from the matching Consumo slot and have no
        /// setters. Resources are placed through the Agregar methods. CapacidadInstalada, further
        /// down, reads the fuel slot.
        /// </summary>
        public virtual RecursoMaterial Combustible
        {
            get
            {
                return consumos[FactorDeCostoHorario.Combustible].Insumo;
            }
        }

        public virtual RecursoMaterial Lubricante
        {
            get
            {
                return consumos[FactorDeCostoHorario.Lubricante].Insumo;
            }
        }

        public virtual RecursoMaterial Llantas
        {
            get
            {
                return consumos[FactorDeCostoHorario.Llantas].Insumo;
            }
        }

        public virtual RecursoMaterial PiezasEspeciales
        {
            get
            {
                return consumos[FactorDeCostoHorario.PiezasEspeciales].Insumo;
            }
        }

        public virtual RecursoMaterial OtrasFuentesDeEnergia
        {
            get
            {
                return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Insumo;
            }
        }

        /// <summary>
        /// Reads the fuel slot, not the CapacidadInstalada slot. AgregarCombustible assigns the
        /// same resource to both slots.
        /// </summary>
        public virtual RecursoMaterial CapacidadInstalada
        {
            get
            {
                return consumos[FactorDeCostoHorario.Combustible].Insumo;
            }
        }

        /// <summary>
        /// The quantity properties forward to Consumo.Cantidad and raise no notification from this
        /// class. For example, setting ConsumoDeCombustible does not refresh CombustibleEval, even
        /// though that text prints the quantity.
        /// </summary>
        public virtual decimal ConsumoDeCombustible
        {
            get
            {
                return consumos[FactorDeCostoHorario.Combustible].Cantidad;
            }
            set { consumos[FactorDeCostoHorario.Combustible].Cantidad = value; }
        }

        public virtual decimal ConsumoDeLubricante
        {
            get
            {
                return consumos[FactorDeCostoHorario.Lubricante].Cantidad;
            }
            set { consumos[FactorDeCostoHorario.Lubricante].Cantidad = value; }
        }

        /// <summary>
        /// Overwritten by CalcularCantidadesDeLlantasyPiezasEspeciales on every
        /// RecalculaAntesDeCalcularMatriz. A value set here lasts only until the next
        /// recalculation, and the same holds for ConsumoDePiezasEspeciales.
        /// </summary>
        public virtual decimal ConsumoDeLlantas
        {
            get
            {
                return consumos[FactorDeCostoHorario.Llantas].Cantidad;
            }
            set { consumos[FactorDeCostoHorario.Llantas].Cantidad = value; }
        }

        public virtual decimal ConsumoDePiezasEspeciales
        {
            get
            {
                return consumos[FactorDeCostoHorario.PiezasEspeciales].Cantidad;
            }
            set { consumos[FactorDeCostoHorario.PiezasEspeciales].Cantidad = value; }
        }

        /// <summary>
        /// Read-only here, unlike its neighbours. The quantity lives only in the
        /// OtrasFuentesDeEnergia Consumo, which can be reached through Consumos.
        /// </summary>
        public virtual decimal ConsumoDeOtrasFuentesDeEnergia
        {
            get
            {
                return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Cantidad;
            }
        }

        /// <summary>
        /// Written by CalcularCapacidadInstalada and CalcularConsumoDeCapacidadInstalada from the
        /// strategy result. CalcularMesesTrabajadosPorAnio divides by it, so a zero here makes that
        /// method throw DivideByZeroException.
        /// </summary>
        public virtual decimal ConsumoDeCapacidadInstalada
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Cantidad; }
            set { consumos[FactorDeCostoHorario.CapacidadInstalada].Cantidad = value; }
        }

        /// <summary>
        /// The Eval strings are the formulas with the current numbers substituted in. Setters of
        /// the values they use raise these names so bound views refresh.
        /// </summary>
        public virtual string CombustibleEval
        {
            // For the fixed factors, the null resource and zero quantity are ignored because
            // ObtenerEvaluacionFormula reads the slot itself. They matter only in its default
            // branch.
            get { return ObtenerEvaluacionFormula(FactorDeCostoHorario.Combustible, null, decimal.Zero); }
        }

        public virtual string CapacidadInstaladaEval
        {
            get { return ObtenerEvaluacionFormula(FactorDeCostoHorario.CapacidadInstalada, null, decimal.Zero); }
        }

        public virtual string OtrasFuentesDeEnergiaEval
        {
            get { return ObtenerEvaluacionFormula(FactorDeCostoHorario.OtrasFuentesDeEnergia, null, decimal.Zero); }
        }

        public virtual string LubricanteEval
        {
            get { return ObtenerEvaluacionFormula(FactorDeCostoHorario.Lubricante, null, decimal.Zero); }
        }

        public virtual string LlantasEval
        {
            get { return ObtenerEvaluacionFormula(FactorDeCostoHorario.Llantas, null, decimal.Zero); }
        }

        public virtual string PiezasEspecialesEval
        {
            get { return ObtenerEvaluacionFormula(FactorDeCostoHorario.PiezasEspeciales, null, decimal.Zero); }
        }

        public virtual decimal OtrosConsumos
        {
            get { return fd; }
            // The plain setters follow this shape. The static Equals boxes both decimals and
            // compares their values, so 8 and 8.00 count as equal. A change of scale alone stores
            // nothing and raises nothing, and the old scale is kept.
            set
            {
                if (Equals(fd, value))
                {
                    return;
                }

                fd = value;
                OnPropertyChanged("OtrosConsumos");
            }
        }

        public virtual decimal ConsumoDeOperacion
        {
            get { return fe; }
            set
            {
                if (Equals(fe, value))
                {
                    return;
                }

                fe = value;
                OnPropertyChanged("ConsumoDeOperacion");
            }
        }

        /// <summary>
        /// Tyre service life in hours. It is the divisor of ConsumoDeLlantas, and a value of zero
        /// makes that consumption zero.
        /// </summary>
        public virtual decimal VidaEconomicaDeLlantas
        {
            get { return vidaEconomicaLlantas; }
            set
            {
                if (Equals(vidaEconomicaLlantas, value))
                {
                    return;
                }

                vidaEconomicaLlantas = value;
                // All six Eval names are raised, although only LlantasEval prints this value.
                // ConsumoDeLlantas itself is recomputed only at the next
                // RecalculaAntesDeCalcularMatriz.
                OnPropertyChanged("CombustibleEval");
                OnPropertyChanged("CapacidadInstaladaEval");
                OnPropertyChanged("OtrasFuentesDeEnergiaEval");
                OnPropertyChanged("LubricanteEval");
                OnPropertyChanged("LlantasEval");
                OnPropertyChanged("PiezasEspecialesEval");
                OnPropertyChanged("VidaEconomicaDeLlantas");

                // Keeps the tyre Consumo in step with this value. The "as" cast tolerates a slot
                // holding a plain Consumo.
                var consumoLlantas = consumos[FactorDeCostoHorario.Llantas] as ConsumoLlantas;
                if (consumoLlantas != null)
                {
                    consumoLlantas.VidaEconomica = value;
                }
            }
        }

        /// <summary>
        /// Service life in hours of the special parts. ConsumoDePiezasEspeciales becomes 1 divided
        /// by this value, or zero when the value is zero.
        /// </summary>
        public virtual decimal VidaEconomicaDePiezasEspeciales
        {
            get { return vidaEconomicaPiezasEspeciales; }
            set
            {
                if (Equals(vidaEconomicaPiezasEspeciales, value))
                {
                    return;
                }

                vidaEconomicaPiezasEspeciales = value;
                // Only PiezasEspecialesEval prints this value; the other five names are raised
                // with it. ConsumoDePiezasEspeciales changes only at the next recalculation.
                OnPropertyChanged("CombustibleEval");
                OnPropertyChanged("CapacidadInstaladaEval");
                OnPropertyChanged("OtrasFuentesDeEnergiaEval");
                OnPropertyChanged("LubricanteEval");
                OnPropertyChanged("LlantasEval");
                OnPropertyChanged("PiezasEspecialesEval");
                OnPropertyChanged("VidaEconomicaDePiezasEspeciales");

                // Works like the tyre life above. The as cast leaves a plain Consumo untouched,
                // and only a ConsumoPiezasEspeciales receives the value.
                var consumoPiezasEspeciales = consumos[FactorDeCostoHorario.PiezasEspeciales] as ConsumoPiezasEspeciales;
                if (consumoPiezasEspeciales != null)
                {
                    consumoPiezasEspeciales.VidaEconomica = value;
                }
            }
        }

        /// <summary>
        /// The consumption totals below compute nothing when read. They return the Costo figures
        /// each Consumo currently holds. Consolidado feeds TotalDeConsumosFijos, Mn and Me are the
        /// national and foreign currency parts, and Inactivo and EnEspera are the idle and standby
        /// amounts.
        /// </summary>
        public virtual decimal TotalDeCombustible
        {
            get { return consumos[FactorDeCostoHorario.Combustible].Costo.Consolidado; }
        }

        /// <summary>
        /// Installed capacity has its own Costo figures, because its Consumo is a separate object
        /// from the fuel one even when both share a resource.
        /// </summary>
        public virtual decimal TotalDeCapacidadInstalada
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Costo.Consolidado; }
        }

        public virtual decimal TotalDeCombustibleMn
        {
            get { return consumos[FactorDeCostoHorario.Combustible].Costo.Mn; }
        }

        public virtual decimal TotalDeCapacidadInstaladaMn
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Costo.Mn; }
        }

        public virtual decimal TotalDeCombustibleMe
        {
            get { return consumos[FactorDeCostoHorario.Combustible].Costo.Me; }
        }

        public virtual decimal TotalDeCapacidadInstaladaMe
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Costo.Me; }
        }

        public virtual decimal TotalDeCombustibleInactivo
        {
            get { return consumos[FactorDeCostoHorario.Combustible].Costo.Inactivo; }
        }

        public virtual decimal TotalDeCapacidadInstaladaInactivo
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Costo.Inactivo; }
        }

        public virtual decimal TotalDeCombustibleInactivoMn
        {
            get { return consumos[FactorDeCostoHorario.Combustible].Costo.InactivoMn; }
        }

        public virtual decimal TotalDeCapacidadInstaladaInactivoMn
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Costo.InactivoMn; }
        }

        public virtual decimal TotalDeCombustibleInactivoMe
        {
            get { return consumos[FactorDeCostoHorario.Combustible].Costo.InactivoMe; }
        }

        public virtual decimal TotalDeCapacidadInstaladaInactivoMe
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Costo.InactivoMe; }
        }

        public virtual decimal TotalDeCombustibleEnEspera
        {
            get { return consumos[FactorDeCostoHorario.Combustible].Costo.EnEspera; }
        }

        public virtual decimal TotalDeCapacidadInstaladaEnEspera
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Costo.EnEspera; }
        }

        public virtual decimal TotalDeCombustibleEnEsperaMn
        {
            get { return consumos[FactorDeCostoHorario.Combustible].Costo.EnEsperaMn; }
        }

        public virtual decimal TotalDeCapacidadInstaladaEnEsperaMn
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Costo.EnEsperaMn; }
        }

        public virtual decimal TotalDeCombustibleEnEsperaMe
        {
            get { return consumos[FactorDeCostoHorario.Combustible].Costo.EnEsperaMe; }
        }

        public virtual decimal TotalDeCapacidadInstaladaEnEsperaMe
        {
            get { return consumos[FactorDeCostoHorario.CapacidadInstalada].Costo.EnEsperaMe; }
        }

        public virtual decimal TotalDeLubricante
        {
            get { return consumos[FactorDeCostoHorario.Lubricante].Costo.Consolidado; }
        }

        public virtual decimal TotalDeLubricanteMn
        {
            get { return consumos[FactorDeCostoHorario.Lubricante].Costo.Mn; }
        }

        public virtual decimal TotalDeLubricanteMe
        {
            get { return consumos[FactorDeCostoHorario.Lubricante].Costo.Me; }
        }

        public virtual decimal TotalDeLubricanteInactivo
        {
            get { return consumos[FactorDeCostoHorario.Lubricante].Costo.Inactivo; }
        }

        public virtual decimal TotalDeLubricanteInactivoMn
        {
            get { return consumos[FactorDeCostoHorario.Lubricante].Costo.InactivoMn; }
        }

        public virtual decimal TotalDeLubricanteInactivoMe
        {
            get { return consumos[FactorDeCostoHorario.Lubricante].Costo.InactivoMe; }
        }

        public virtual decimal TotalDeLubricanteEnEspera
        {
            get { return consumos[FactorDeCostoHorario.Lubricante].Costo.EnEspera; }
        }

        public virtual decimal TotalDeLubricanteEnEsperaMn
        {
            get { return consumos[FactorDeCostoHorario.Lubricante].Costo.EnEsperaMn; }
        }

        public virtual decimal TotalDeLubricanteEnEsperaMe
        {
            get { return consumos[FactorDeCostoHorario.Lubricante].Costo.EnEsperaMe; }
        }

        /// <summary>
        /// The tyre totals come from the Llantas Consumo. Its quantity is the tyres per hour that
        /// CalcularCantidadesDeLlantasyPiezasEspeciales derives from the count and service life.
        /// </summary>
        public virtual decimal TotalDeLlantas
        {
            get { return consumos[FactorDeCostoHorario.Llantas].Costo.Consolidado; }
        }

        public virtual decimal TotalDeLlantasMn
        {
            get { return consumos[FactorDeCostoHorario.Llantas].Costo.Mn; }
        }

        public virtual decimal TotalDeLlantasMe
        {
            get { return consumos[FactorDeCostoHorario.Llantas].Costo.Me; }
        }

        public virtual decimal TotalDeLlantasInactivo
        {
            get { return consumos[FactorDeCostoHorario.Llantas].Costo.Inactivo; }
        }

        public virtual decimal TotalDeLlantasInactivoMn
        {
            get { return consumos[FactorDeCostoHorario.Llantas].Costo.InactivoMn; }
        }

        public virtual decimal TotalDeLlantasInactivoMe
        {
            get { return consumos[FactorDeCostoHorario.Llantas].Costo.InactivoMe; }
        }

        public virtual decimal TotalDeLlantasEnEspera
        {
            get { return consumos[FactorDeCostoHorario.Llantas].Costo.EnEspera; }
        }

        public virtual decimal TotalDeLlantasEnEsperaMn
        {
            get { return consumos[FactorDeCostoHorario.Llantas].Costo.EnEsperaMn; }
        }

        public virtual decimal TotalDeLlantasEnEsperaMe
        {
            get { return consumos[FactorDeCostoHorario.Llantas].Costo.EnEsperaMe; }
        }

        public virtual decimal TotalDePiezasEspeciales
        {
            get { return consumos[FactorDeCostoHorario.PiezasEspeciales].Costo.Consolidado; }
        }

        public virtual decimal TotalDePiezasEspecialesMn
        {
            get { return consumos[FactorDeCostoHorario.PiezasEspeciales].Costo.Mn; }
        }

        public virtual decimal TotalDePiezasEspecialesMe
        {
            get { return consumos[FactorDeCostoHorario.PiezasEspeciales].Costo.Me; }
        }

        public virtual decimal TotalDePiezasEspecialesInactivo
        {
            get { return consumos[FactorDeCostoHorario.PiezasEspeciales].Costo.Inactivo; }
        }

        public virtual decimal TotalDePiezasEspecialesInactivoMn
        {
            get { return consumos[FactorDeCostoHorario.PiezasEspeciales].Costo.InactivoMn; }
        }

        public virtual decimal TotalDePiezasEspecialesInactivoMe
        {
            get { return consumos[FactorDeCostoHorario.PiezasEspeciales].Costo.InactivoMe; }
        }

        public virtual decimal TotalDePiezasEspecialesEnEspera
        {
            get { return consumos[FactorDeCostoHorario.PiezasEspeciales].Costo.EnEspera; }
        }

        public virtual decimal TotalDePiezasEspecialesEnEsperaMn
        {
            get { return consumos[FactorDeCostoHorario.PiezasEspeciales].Costo.EnEsperaMn; }
        }

        public virtual decimal TotalDePiezasEspecialesEnEsperaMe
        {
            get { return consumos[FactorDeCostoHorario.PiezasEspeciales].Costo.EnEsperaMe; }
        }

        public virtual decimal TotalDeOtrasFuentesDeEnergia
        {
            get { return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Costo.Consolidado; }
        }

        public virtual decimal TotalDeOtrasFuentesDeEnergiaMn
        {
            get { return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Costo.Mn; }
        }

        public virtual decimal TotalDeOtrasFuentesDeEnergiaMe
        {
            get { return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Costo.Me; }
        }

        public virtual decimal TotalDeOtrasFuentesDeEnergiaInactivo
        {
            get { return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Costo.Inactivo; }
        }

        public virtual decimal TotalDeOtrasFuentesDeEnergiaInactivoMn
        {
            get { return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Costo.InactivoMn; }
        }

        public virtual decimal TotalDeOtrasFuentesDeEnergiaInactivoMe
        {
            get { return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Costo.InactivoMe; }
        }

        public virtual decimal TotalDeOtrasFuentesDeEnergiaEnEspera
        {
            get { return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Costo.EnEspera; }
        }

        public virtual decimal TotalDeOtrasFuentesDeEnergiaEnEsperaMn
        {
            get { return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Costo.EnEsperaMn; }
        }

        public virtual decimal TotalDeOtrasFuentesDeEnergiaEnEsperaMe
        {
            get { return consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Costo.EnEsperaMe; }
        }

        /// <summary>
        /// Overrides the base member with a locally stored value and a plain notification. No code
        /// in this class derives it.
        /// </summary>
        [Reportable(false)]
        public override decimal OperacionMonedaNacional
        {
            get
            {
                return ff;
            }
            set
            {
                if (Equals(ff, value))
                {
                    return;
                }

                ff = value;
                OnPropertyChanged("OperacionMonedaNacional");
            }
        }

        [Reportable(false)]
        public override decimal OperacionMonedaExtranjera
        {
            get { return fg; }
            set
            {
                if (Equals(fg, value))
                {
                    return;
                }

                fg = value;
                OnPropertyChanged("OperacionMonedaExtranjera");
            }
        }

        /// <summary>
        /// Divisor used by CalcularMontoPorHoras to turn matrix labour per shift into labour per
        /// hour. InicializarCostoHorario starts it at 8, and the value is rounded to 2 decimals
        /// before the division.
        /// </summary>
        public virtual decimal HorasPorTurno
        {
            get { return fh; }
            set
            {
                if (Equals(fh, value))
                {
                    return;
                }

                fh = value;
                OnPropertyChanged("HorasPorTurno");
            }
        }

        /// <summary>
        /// Sump capacity. For fuel engines it is the numerator of the consumption between changes,
        /// and ObtenerCapacidadDeCarter can rebuild it. The electric, pneumatic and no-engine
        /// strategies hand it back unchanged. Its setter raises no Eval names.
        /// </summary>
        public virtual decimal CapacidadDeCarter
        {
            get { return fi; }
            set
            {
                if (Equals(fi, value))
                {
                    return;
                }

                fi = value;
                OnPropertyChanged("CapacidadDeCarter");
            }
        }

        public virtual decimal CapacidadInstaladaPorHora
        {
            get { return fj; }
            set
            {
                if (Equals(fj, value))
                {
                    return;
                }

                fj = value;
                OnPropertyChanged("CapacidadInstaladaPorHora");
            }
        }

        /// <summary>
        /// Stored as double, unlike most figures here. Engine code converts it with
        /// Convert.ToDecimal before multiplying.
        /// </summary>
        public virtual double CoeficienteDeCombustible
        {
            get { return fk; }
            set
            {
                // double.Equals treats NaN as equal to NaN, unlike the == operator, so storing NaN
                // twice raises a single notification.
                if (fk.Equals(value))
                {
                    return;
                }

                fk = value;
                OnPropertyChanged("CoeficienteDeCombustible");
            }
        }

        public virtual decimal CombustiblePorHora
        {
            get { return fl; }
            set
            {
                if (Equals(fl, value))
                {
                    return;
                }

                fl = value;
                OnPropertyChanged("CombustiblePorHora");
            }
        }

        /// <summary>
        /// Printed as the second term inside the parentheses of LubricanteEval, which matches Ga in
        /// Lb = (Ah+Ga)Pac. That is why its setter refreshes the Eval texts.
        /// </summary>
        public virtual decimal ConsumoEntreCambiosDeAceite
        {
            get { return fm; }
            set
            {
                if (Equals(fm, value))
                {
                    return;
                }

                fm = value;
                OnPropertyChanged("CombustibleEval");
                OnPropertyChanged("CapacidadInstaladaEval");
                OnPropertyChanged("OtrasFuentesDeEnergiaEval");
                OnPropertyChanged("LubricanteEval");
                OnPropertyChanged("LlantasEval");
                OnPropertyChanged("PiezasEspecialesEval");

                OnPropertyChanged("ConsumoEntreCambiosDeAceite");
            }
        }

        /// <summary>
        /// First term of the same parentheses, Ah in the lubricant formula. Its setter refreshes
        /// the Eval texts for the same reason.
        /// </summary>
        public virtual decimal CantidadDeLubricante
        {
            get { return fn; }
            set
            {
                if (Equals(fn, value))
                {
                    return;
                }

                fn = value;
                OnPropertyChanged("CombustibleEval");
                OnPropertyChanged("CapacidadInstaladaEval");
                OnPropertyChanged("OtrasFuentesDeEnergiaEval");
                OnPropertyChanged("LubricanteEval");
                OnPropertyChanged("LlantasEval");
                OnPropertyChanged("PiezasEspecialesEval");

                OnPropertyChanged("CantidadDeLubricante");
            }
        }

        /// <summary>
        /// Built from mantissa 746 and scale 3, which gives exactly 0.746, the kW per hp factor.
        /// For example, 100 hp becomes 74.6 kW.
        /// </summary>
        public virtual decimal FactorDeConversionHpKw
        {
            get { return new decimal(746, 0, 0, false, 3); }
        }

        /// <summary>
        /// Stored as double. Engine code multiplies it in double arithmetic before converting the
        /// result back to decimal.
        /// </summary>
        public virtual double FactorDeLubricante
        {
            get { return fo; }
            set
            {
                if (fo.Equals(value))
                {
                    return;
                }

                fo = value;
                OnPropertyChanged("FactorDeLubricante");
            }
        }

        /// <summary>
        /// Called Fo in the strategy comments; it multiplies power in the fuel and lubricant
        /// formulas. At construction the type is Otro, so this starts at zero. Fuel and lubricant
        /// consumption therefore stay zero until a value is entered or a group type is chosen.
        /// </summary>
        public virtual decimal FactorDeOperacion
        {
            get { return fp; }
            set
            {
                if (Equals(fp, value))
                {
                    return;
                }

                fp = value;
                OnPropertyChanged("FactorDeOperacion");
            }
        }

        /// <summary>
        /// Picks the form of the Inversion and Seguro formula text. Estandar includes the rescue
        /// value; any other value uses ValorNeto alone.
        /// </summary>
        [Reportable(false)]
        public virtual FormaDeCalculoDeEquipo FormaDeCalculo
        {
            get { return fq; }
            set
            {
                if (fq == value)
                {
                    return;
                }

                fq = value;
                OnPropertyChanged("InversionEval");
                OnPropertyChanged("SeguroEval");
                OnPropertyChanged("FormaDeCalculo");
            }
        }

        public virtual decimal LubricantePorHora
        {
            get { return fr; }
            set
            {
                if (Equals(fr, value))
                {
                    return;
                }

                fr = value;
                OnPropertyChanged("LubricantePorHora");
            }
        }

        /// <summary>
        /// Ma in the installed-capacity formula. CalcularMesesTrabajadosPorAnio derives it from
        /// fuel and capacity consumption. The electric strategy divides annual hours by it to get
        /// hours per month, so changing it changes installed capacity at the next calculation.
        /// </summary>
        public virtual decimal MesesTrabajadosPorAnio
        {
            get { return fs; }
            set
            {
                if (Equals(fs, value))
                {
                    return;
                }

                fs = value;
                OnPropertyChanged("CombustibleEval");
                OnPropertyChanged("CapacidadInstaladaEval");
                OnPropertyChanged("OtrasFuentesDeEnergiaEval");
                OnPropertyChanged("LubricanteEval");
                OnPropertyChanged("LlantasEval");
                OnPropertyChanged("PiezasEspecialesEval");
                OnPropertyChanged("MesesTrabajadosPorAnio");
            }
        }

        /// <summary>
        /// Switching engines through this setter alone does not reset any parameters.
        /// CambiarTipoDeMotor does that.
        /// </summary>
        public virtual TipoDeMotor Motor
        {
            get { return ft; }
            set
            {
                if (ft == value)
                {
                    return;
                }

                ft = value;
                OnPropertyChanged("Motor");
            }
        }

        /// <summary>
        /// The three power properties are normally written together by the strategy CambiarPotencia
        /// methods. Those methods keep hp and kW consistent and clear the units that were not
        /// entered. Assigning one of these properties directly skips that step and leaves the other
        /// two as they were.
        /// </summary>
        public virtual decimal PotenciaNominalEnHp
        {
            get { return fu; }
            set
            {
                if (Equals(fu, value))
                {
                    return;
                }

                fu = value;
                OnPropertyChanged("PotenciaNominalEnHp");
            }
        }

        public virtual decimal PotenciaNominalEnKw
        {
            get { return fv; }
            set
            {
                if (Equals(fv, value))
                {
                    return;
                }

                fv = value;
                OnPropertyChanged("PotenciaNominalEnKw");
            }
        }

        public virtual decimal PotenciaNominalEnCfm
        {
            get { return fw; }
            set
            {
                if (Equals(fw, value))
                {
                    return;
                }

                fw = value;
                OnPropertyChanged("PotenciaNominalEnCfm");
            }
        }

        /// <summary>
        /// Hours between oil changes. The fuel strategy rounds it to 2 decimals whether it divides
        /// or multiplies by it, and CalcularTiempoEntreCambios can derive it back from the sump and
        /// the consumption.
        /// </summary>
        public virtual decimal TiempoParaCambioDeAceite
        {
            get { return fx; }
            set
            {
                if (Equals(fx, value))
                {
                    return;
                }

                fx = value;
                OnPropertyChanged("TiempoParaCambioDeAceite");
            }
        }

        /// <summary>
        /// Hours worked per year. It is the 2*Hea divisor in the investment and insurance texts and
        /// the numerator of the installed-capacity hours per month.
        /// </summary>
        public virtual decimal TiempoTrabajadoPorAnio
        {
            get { return fy; }
            set
            {
                if (Equals(fy, value))
                {
                    return;
                }

                fy = value;
                OnPropertyChanged("CombustibleEval");
                OnPropertyChanged("CapacidadInstaladaEval");
                OnPropertyChanged("OtrasFuentesDeEnergiaEval");
                OnPropertyChanged("LubricanteEval");
                OnPropertyChanged("LlantasEval");
                OnPropertyChanged("PiezasEspecialesEval");
                OnPropertyChanged("InversionEval");
                OnPropertyChanged("SeguroEval");
                OnPropertyChanged("TiempoTrabajadoPorAnio");
            }
        }

        /// <summary>
        /// Otro keeps the user's operation factor, and power is then read in hp. GrupoI and GrupoII
        /// take table factors, and power is read in kW.
        /// </summary>
        public virtual TipoDeCostoHorario TipoDeCostoHorario
        {
            get { return fz; }
            set
            {
                if (fz == value)
                {
                    return;
                }

                fz = value;
                OnPropertyChanged("TipoDeCostoHorario");
            }
        }

        public virtual decimal TotalDeLubricantePorHora
        {
            get { return ga; }
            set
            {
                if (Equals(ga, value))
                {
                    return;
                }

                ga = value;
                OnPropertyChanged("TotalDeLubricantePorHora");
            }
        }

        /// <summary>
        /// The fixed-charge percents below are plain stored values. AplicarConfiguracionDeFactores
        /// fills them from configuration, and ObtenerPorcentajeEnEspera and
        /// ObtenerPorcentajeInactivo read them when rows are built. They are percents, so 25 stands
        /// for a quarter of the amount.
        /// </summary>
        public virtual decimal PorcentajeDeInversionEnEspera
        {
            get { return gb; }
            set
            {
                if (Equals(gb, value))
                {
                    return;
                }

                gb = value;
                OnPropertyChanged("PorcentajeDeInversionEnEspera");
            }
        }

        public virtual decimal PorcentajeDeInversionInactivo
        {
            get { return gc; }
            set
            {
                if (Equals(gc, value))
                {
                    return;
                }

                gc = value;
                OnPropertyChanged("PorcentajeDeInversionInactivo");
            }
        }

        public virtual decimal PorcentajeDeDepreciacionEnEspera
        {
            get { return gd; }
            set
            {
                if (Equals(gd, value))
                {
                    return;
                }

                gd = value;
                OnPropertyChanged("PorcentajeDeDepreciacionEnEspera");
            }
        }

        public virtual decimal PorcentajeDeDepreciacionInactivo
        {
            get { return ge; }
            set
            {
                if (Equals(ge, value))
                {
                    return;
                }

                ge = value;
                OnPropertyChanged("PorcentajeDeDepreciacionInactivo");
            }
        }

        public virtual decimal PorcentajeDeSeguroEnEspera
        {
            get { return gf; }
            set
            {
                if (Equals(gf, value))
                {
                    return;
                }

                gf = value;
                OnPropertyChanged("PorcentajeDeSeguroEnEspera");
            }
        }

        public virtual decimal PorcentajeDeSeguroInactivo
        {
            get { return gg; }
            set
            {
                if (Equals(gg, value))
                {
                    return;
                }

                gg = value;
                OnPropertyChanged("PorcentajeDeSeguroInactivo");
            }
        }

        public virtual decimal PorcentajeDeMantenimientoEnEspera
        {
            get { return gh; }
            set
            {
                if (Equals(gh, value))
                {
                    return;
                }

                gh = value;
                OnPropertyChanged("PorcentajeDeMantenimientoEnEspera");
            }
        }

        public virtual decimal PorcentajeDeMantenimientoInactivo
        {
            get { return gi; }
            set
            {
                if (Equals(gi, value))
                {
                    return;
                }

                gi = value;
                OnPropertyChanged("PorcentajeDeMantenimientoInactivo");
            }
        }

        public virtual decimal PorcentajeDeAlmacenamientoEnEspera
        {
            get { return gj; }
            set
            {
                if (Equals(gj, value))
                {
                    return;
                }

                gj = value;
                OnPropertyChanged("PorcentajeDeAlmacenamientoEnEspera");
            }
        }

        public virtual decimal PorcentajeDeAlmacenamientoInactivo
        {
            get { return gk; }
            set
            {
                if (Equals(gk, value))
                {
                    return;
                }

                gk = value;
                OnPropertyChanged("PorcentajeDeAlmacenamientoInactivo");
            }
        }

        public virtual decimal PorcentajeDeOtrosCargosFijosEnEspera
        {
            get { return gl; }
            set
            {
                if (Equals(gl, value))
                {
                    return;
                }

                gl = value;
                OnPropertyChanged("PorcentajeDeOtrosCargosFijosEnEspera");
            }
        }

        public virtual decimal PorcentajeDeOtrosCargosFijosInactivo
        {
            get { return gm; }
            set
            {
                if (Equals(gm, value))
                {
                    return;
                }

                gm = value;
                OnPropertyChanged("PorcentajeDeOtrosCargosFijosInactivo");
            }
        }

        /// <summary>
        /// The consumption percents forward to the porcentajes slots. Unlike the fixed-charge
        /// percents above, they raise no notification from this class.
        /// </summary>
        public virtual decimal PorcentajeDeCapacidadInstaladaEnEspera
        {
            get { return porcentajes[FactorDeCostoHorario.CapacidadInstalada].EnEspera; }
            set { porcentajes[FactorDeCostoHorario.CapacidadInstalada].EnEspera = value; }
        }

        public virtual decimal PorcentajeDeCapacidadInstaladaInactivo
        {
            get { return porcentajes[FactorDeCostoHorario.CapacidadInstalada].Inactivo; }
            set { porcentajes[FactorDeCostoHorario.CapacidadInstalada].Inactivo = value; }
        }

        public virtual decimal PorcentajeDeCombustibleEnEspera
        {
            get { return porcentajes[FactorDeCostoHorario.Combustible].EnEspera; }
            set { porcentajes[FactorDeCostoHorario.Combustible].EnEspera = value; }
        }

        public virtual decimal PorcentajeDeCombustibleInactivo
        {
            get { return porcentajes[FactorDeCostoHorario.Combustible].Inactivo; }
            set { porcentajes[FactorDeCostoHorario.Combustible].Inactivo = value; }
        }

        public virtual decimal PorcentajeDeLubricanteEnEspera
        {
            get { return porcentajes[FactorDeCostoHorario.Lubricante].EnEspera; }
            set { porcentajes[FactorDeCostoHorario.Lubricante].EnEspera = value; }
        }

        public virtual decimal PorcentajeDeLubricanteInactivo
        {
            get { return porcentajes[FactorDeCostoHorario.Lubricante].Inactivo; }
            set { porcentajes[FactorDeCostoHorario.Lubricante].Inactivo = value; }
        }

        public virtual decimal PorcentajeDeLlantasEnEspera
        {
            get { return porcentajes[FactorDeCostoHorario.Llantas].EnEspera; }
            set { porcentajes[FactorDeCostoHorario.Llantas].EnEspera = value; }
        }

        public virtual decimal PorcentajeDeLlantasInactivo
        {
            get { return porcentajes[FactorDeCostoHorario.Llantas].Inactivo; }
            set { porcentajes[FactorDeCostoHorario.Llantas].Inactivo = value; }
        }

        public virtual decimal PorcentajeDePiezasEspecialesEnEspera
        {
            get { return porcentajes[FactorDeCostoHorario.PiezasEspeciales].EnEspera; }
            set { porcentajes[FactorDeCostoHorario.PiezasEspeciales].EnEspera = value; }
        }

        public virtual decimal PorcentajeDePiezasEspecialesInactivo
        {
            get { return porcentajes[FactorDeCostoHorario.PiezasEspeciales].Inactivo; }
            set { porcentajes[FactorDeCostoHorario.PiezasEspeciales].Inactivo = value; }
        }

        public virtual decimal PorcentajeDeOtrasFuentesDeEnergiaEnEspera
        {
            get { return porcentajes[FactorDeCostoHorario.OtrasFuentesDeEnergia].EnEspera; }
            set { porcentajes[FactorDeCostoHorario.OtrasFuentesDeEnergia].EnEspera = value; }
        }

        public virtual decimal PorcentajeDeOtrasFuentesDeEnergiaInactivo
        {
            get { return porcentajes[FactorDeCostoHorario.OtrasFuentesDeEnergia].Inactivo; }
            set { porcentajes[FactorDeCostoHorario.OtrasFuentesDeEnergia].Inactivo = value; }
        }

        /// <summary>
        /// Applied in RecalculaDespuesDeCalcularMatriz to the matrix materials total, and copied
        /// into each blank row by ObtenerNuevoConsumo. All matrix material rows share this one pair
        /// of percents.
        /// </summary>
        public virtual decimal PorcentajeDeOtrosConsumosEnEspera
        {
            get { return gn; }
            set
            {
                if (Equals(gn, value))
                {
                    return;
                }

                gn = value;
                OnPropertyChanged("PorcentajeDeOtrosConsumosEnEspera");
            }
        }

        public virtual decimal PorcentajeDeOtrosConsumosInactivo
        {
            get { return go; }
            set
            {
                if (Equals(go, value))
                {
                    return;
                }

                go = value;
                OnPropertyChanged("PorcentajeDeOtrosConsumosInactivo");
            }
        }

        /// <summary>
        /// Applied twice: to the per-hour labour total in RecalculaDespuesDeCalcularMatriz, and to
        /// each operator's own total in ObtenerFactoresDeOperacion.
        /// </summary>
        public virtual decimal PorcentajeDeOperacionEnEspera
        {
            get { return gp; }
            set
            {
                if (Equals(gp, value))
                {
                    return;
                }

                gp = value;
                OnPropertyChanged("PorcentajeDeOperacionEnEspera");
            }
        }

        public virtual decimal PorcentajeDeOperacionInactivo
        {
            get { return gq; }
            set
            {
                if (Equals(gq, value))
                {
                    return;
                }

                gq = value;
                OnPropertyChanged("PorcentajeDeOperacionInactivo");
            }
        }

        /// <summary>
        /// Factor K of A=K*D. Unlike FactorDeMantenimiento, its setter raises no Eval name.
        /// </summary>
        public virtual decimal CoeficienteDeAlmacenamiento
        {
            get { return gr; }
            set
            {
                if (Equals(gr, value))
                {
                    return;
                }

                gr = value;
                OnPropertyChanged("CoeficienteDeAlmacenamiento");
            }
        }

        /// <summary>
        /// Overwritten at the end of RecalculaDespuesDeCalcularMatriz with the sum of standby
        /// consumptions, standby operation and standby fixed charges. CostoInactivo below is built
        /// the same way from the idle figures.
        /// </summary>
        public virtual decimal CostoEnEspera
        {
            get { return gs; }
            set
            {
                if (Equals(gs, value))
                {
                    return;
                }

                gs = value;
                OnPropertyChanged("CostoEnEspera");
            }
        }

        public virtual decimal CostoInactivo
        {
            get { return gt; }
            set
            {
                if (Equals(gt, value))
                {
                    return;
                }

                gt = value;
                OnPropertyChanged("CostoInactivo");
            }
        }

        /// <summary>
        /// Factor Ko of M=Ko*D. Its setter also raises MantenimientoEval, which prints this value.
        /// </summary>
        public virtual decimal FactorDeMantenimiento
        {
            get { return gu; }
            set
            {
                if (Equals(gu, value))
                {
                    return;
                }

                gu = value;
                OnPropertyChanged("MantenimientoEval");
                OnPropertyChanged("FactorDeMantenimiento");
            }
        }

        /// <summary>
        /// CalculaMontos rounds it to percentage decimals and divides it by 100, so 10 means a
        /// tenth of ValorNeto. Its setter raises no Eval names; the texts change once CalculaMontos
        /// writes ValorDeRescate.
        /// </summary>
        public virtual decimal PorcentajeDeRescate
        {
            get { return gv; }
            set
            {
                if (Equals(gv, value))
                {
                    return;
                }

                gv = value;
                OnPropertyChanged("PorcentajeDeRescate");
            }
        }

        /// <summary>
        /// The s of the insurance formula, entered as a percent. SeguroEval divides it by 100 on
        /// every read.
        /// </summary>
        public virtual decimal PrimaDeSegurosAnual
        {
            get { return gw; }
            set
            {
                if (Equals(gw, value))
                {
                    return;
                }

                gw = value;
                OnPropertyChanged("SeguroEval");
                OnPropertyChanged("PrimaDeSegurosAnual");
            }
        }

        /// <summary>
        /// The i of the investment formula, also entered as a percent. InversionEval divides it by
        /// 100 on every read.
        /// </summary>
        public virtual decimal TasaDeInteresAnual
        {
            get { return gx; }
            set
            {
                if (Equals(gx, value))
                {
                    return;
                }

                gx = value;
                OnPropertyChanged("InversionEval");
                OnPropertyChanged("TasaDeInteresAnual");
            }
        }

        /// <summary>
        /// Zero when no acquisition resource is attached, so CalculaMontos still yields a ValorNeto
        /// from the tyres and parts alone.
        /// </summary>
        public virtual decimal ValorDeAdquisicion
        {
            get { return InsumoValorDeAdquisicion != null ? InsumoValorDeAdquisicion.CostoUnitario : decimal.Zero; }
        }

        public virtual decimal ValorDeAdquisicionMn
        {
            get
            {
                return InsumoValorDeAdquisicion != null
                           ? InsumoValorDeAdquisicion.CostoUnitarioMn
                           : decimal.Zero;
            }
        }

        public virtual decimal ValorDeAdquisicionMe
        {
            get
            {
                return InsumoValorDeAdquisicion != null
                           ? InsumoValorDeAdquisicion.CostoUnitarioMe
                           : decimal.Zero;
            }
        }

        /// <summary>
        /// Price of one set of special parts, taken from the resource in the parts slot.
        /// CalculaMontos subtracts it once from the acquisition value, and the parts Eval divides
        /// it by the parts service life.
        /// </summary>
        public virtual decimal ValorDePiezasEspeciales
        {
            get { return PiezasEspeciales != null ? PiezasEspeciales.CostoUnitario : decimal.Zero; }
        }

        public virtual decimal ValorDePiezasEspecialesMn
        {
            get { return PiezasEspeciales != null ? PiezasEspeciales.CostoUnitarioMn : decimal.Zero; }
        }

        public virtual decimal ValorDePiezasEspecialesMe
        {
            get { return PiezasEspeciales != null ? PiezasEspeciales.CostoUnitarioMe : decimal.Zero; }
        }

        /// <summary>
        /// The rescue value is derived in CalculaMontos as a percentage of ValorNeto. Its setter
        /// refreshes the three formula texts that print it.
        /// </summary>
        public virtual decimal ValorDeRescate
        {
            // The setter is public, unlike those of the Mn and Me forms. CalculaMontos rewrites
            // the value on every recalculation, so a value set here lasts only until then.
            get { return gy; }
            set
            {
                if (Equals(gy, value))
                {
                    return;
                }

                gy = value;
                OnPropertyChanged("DepreciacionEval");
                OnPropertyChanged("InversionEval");
                OnPropertyChanged("SeguroEval");
                OnPropertyChanged("ValorDeRescate");
            }
        }

        /// <summary>
        /// The per-currency rescue and net values have protected setters and raise only their own
        /// names, since no formula text prints them.
        /// </summary>
        public virtual decimal ValorDeRescateMn
        {
            get { return gz; }
            protected set
            {
                if (Equals(gz, value))
                {
                    return;
                }

                gz = value;
                OnPropertyChanged("ValorDeRescateMn");
            }
        }

        public virtual decimal ValorDeRescateMe
        {
            get { return ha; }
            protected set
            {
                if (Equals(ha, value))
                {
                    return;
                }

                ha = value;
                OnPropertyChanged("ValorDeRescateMe");
            }
        }

        /// <summary>
        /// Net value, written by CalculaMontos as acquisition minus all tyres minus special parts.
        /// </summary>
        public virtual decimal ValorNeto
        {
            // Vm in the formula texts. Its setter refreshes the three texts that print it.
            get { return hb; }
            set
            {
                if (Equals(hb, value))
                {
                    return;
                }

                hb = value;
                OnPropertyChanged("DepreciacionEval");
                OnPropertyChanged("InversionEval");
                OnPropertyChanged("SeguroEval");
                OnPropertyChanged("ValorNeto");
            }
        }

        public virtual decimal ValorNetoMn
        {
            get { return hc; }
            protected set
            {
                if (Equals(hc, value))
                {
                    return;
                }

                hc = value;
                OnPropertyChanged("ValorNetoMn");
            }
        }

        public virtual decimal ValorNetoMe
        {
            get { return hd; }
            protected set
            {
                if (Equals(hd, value))
                {
                    return;
                }

                hd = value;
                OnPropertyChanged("ValorNetoMe");
            }
        }

        /// <summary>
        /// Unit price of one tyre. ValorTotalDeLlantas multiplies it by NumeroDeLlantas.
        /// </summary>
        public virtual decimal ValorDeLlantas
        {
            get { return Llantas != null ? Llantas.CostoUnitario : decimal.Zero; }
        }

        public virtual decimal ValorDeLlantasMn
        {
            get { return Llantas != null ? Llantas.CostoUnitarioMn : decimal.Zero; }
        }

        public virtual decimal ValorDeLlantasMe
        {
            get { return Llantas != null ? Llantas.CostoUnitarioMe : decimal.Zero; }
        }

        /// <summary>
        /// Unit price times tyre count, rounded to cost decimals. For example, 4 tyres at 5,000.00
        /// gives 20,000.00. The result is zero when no tyre resource is set.
        /// </summary>
        public virtual decimal ValorTotalDeLlantas
        {
            get
            {
                return Llantas != null ? (Llantas.CostoUnitario * NumeroDeLlantas).Precision((int)DecInfo.Costos) : decimal.Zero;
            }
        }

        public virtual decimal ValorTotalDeLlantasMn
        {
            get { return Llantas != null ? (Llantas.CostoUnitarioMn * NumeroDeLlantas).Precision((int)DecInfo.Costos) : decimal.Zero; }
        }

        public virtual decimal ValorTotalDeLlantasMe
        {
            get { return Llantas != null ? (Llantas.CostoUnitarioMe * NumeroDeLlantas).Precision((int)DecInfo.Costos) : decimal.Zero; }
        }

        /// <summary>
        /// Changing the count affects ValorTotalDeLlantas, the tyre Eval text and the tyre Consumo,
        /// so all of them are notified or updated here.
        /// </summary>
        public virtual int NumeroDeLlantas
        {
            get { return numeroDeLlantas; }
            set
            {
                // No range check is made. Zero or negative counts are stored and pushed into the
                // Consumo as given.
                if (numeroDeLlantas == value)
                {
                    return;
                }

                numeroDeLlantas = value;
                OnPropertyChanged("ValorTotalDeLlantas");
                OnPropertyChanged("CombustibleEval");
                OnPropertyChanged("CapacidadInstaladaEval");
                OnPropertyChanged("OtrasFuentesDeEnergiaEval");
                OnPropertyChanged("LubricanteEval");
                OnPropertyChanged("LlantasEval");
                OnPropertyChanged("PiezasEspecialesEval");
                OnPropertyChanged("ValorTotalDeLlantasMn");
                OnPropertyChanged("ValorTotalDeLlantasMe");
                OnPropertyChanged("NumeroDeLlantas");

                // Pushes the new count into the tyre Consumo when that slot is a ConsumoLlantas.
                var consumoLlantas = consumos[FactorDeCostoHorario.Llantas] as ConsumoLlantas;
                if (consumoLlantas != null)
                {
                    consumoLlantas.NumeroDeLlantas = value;
                }
            }
        }

        /// <summary>
        /// Set by AgregarOtraFuenteDeEnergia from the resource's unit cost. Because a decimal is
        /// copied by value, a later change to that resource's price is not seen until the resource
        /// is added again.
        /// </summary>
        public virtual decimal ValorDeOtrasFuentesDeEnergia
        {
            get { return he; }
            set
            {
                if (Equals(he, value))
                {
                    return;
                }

                he = value;
                OnPropertyChanged("CombustibleEval");
                OnPropertyChanged("CapacidadInstaladaEval");
                OnPropertyChanged("OtrasFuentesDeEnergiaEval");
                OnPropertyChanged("LubricanteEval");
                OnPropertyChanged("LlantasEval");
                OnPropertyChanged("PiezasEspecialesEval");

                OnPropertyChanged("ValorDeOtrasFuentesDeEnergia");
            }
        }

        /// <summary>
        /// Labour per shift as the matrix totalled it. RecalculaDespuesDeCalcularMatriz stores it
        /// just before dividing the matrix figure by HorasPorTurno.
        /// </summary>
        public virtual decimal ValorDeOperacion
        {
            get { return hf; }
            set
            {
                if (Equals(hf, value))
                {
                    return;
                }

                hf = value;
                OnPropertyChanged("ValorDeOperacion");
            }
        }

        /// <summary>
        /// Ve, the divisor that DepreciacionEval prints at 2 decimals.
        /// </summary>
        public virtual decimal VidaEconomica
        {
            get { return hg; }
            set
            {
                if (Equals(hg, value))
                {
                    return;
                }

                hg = value;
                OnPropertyChanged("DepreciacionEval");
                OnPropertyChanged("VidaEconomica");
            }
        }

        /// <summary>
        /// The fixed-charge amounts from here to TotalDeCargoFijoInactivoMe are plain stored values
        /// with public setters, and no getter in this class derives them. CalculaCostoDeCargosFijos
        /// hands this object to CalculadoraDeCargosFijos. GenerarFactorDeCargoFijo reads the
        /// amounts back without recomputing them.
        /// </summary>
        public virtual decimal Inversion
        {
            get { return hh; }
            set
            {
                if (Equals(hh, value))
                {
                    return;
                }

                hh = value;
                OnPropertyChanged("Inversion");
            }
        }

        public virtual decimal InversionMn
        {
            get { return hi; }
            set
            {
                if (Equals(hi, value))
                {
                    return;
                }

                hi = value;
                OnPropertyChanged("InversionMn");
            }
        }

        public virtual decimal InversionMe
        {
            get { return hj; }
            set
            {
                if (Equals(hj, value))
                {
                    return;
                }

                hj = value;
                OnPropertyChanged("InversionMe");
            }
        }

        public virtual decimal InversionEnEspera
        {
            get { return hk; }
            set
            {
                if (Equals(hk, value))
                {
                    return;
                }

                hk = value;
                OnPropertyChanged("InversionEnEspera");
            }
        }

        public virtual decimal InversionEnEsperaMn
        {
            get { return hl; }
            set
            {
                if (Equals(hl, value))
                {
                    return;
                }

                hl = value;
                OnPropertyChanged("InversionEnEsperaMn");
            }
        }

        public virtual decimal InversionEnEsperaMe
        {
            get { return hm; }
            set
            {
                if (Equals(hm, value))
                {
                    return;
                }

                hm = value;
                OnPropertyChanged("InversionEnEsperaMe");
            }
        }

        public virtual decimal InversionInactivo
        {
            get { return hn; }
            set
            {
                if (Equals(hn, value))
                {
                    return;
                }

                hn = value;
                OnPropertyChanged("InversionInactivo");
            }
        }

        public virtual decimal InversionInactivoMn
        {
            get { return ho; }
            set
            {
                if (Equals(ho, value))
                {
                    return;
                }

                ho = value;
                OnPropertyChanged("InversionInactivoMn");
            }
        }

        public virtual decimal InversionInactivoMe
        {
            get { return hp; }
            set
            {
                if (Equals(hp, value))
                {
                    return;
                }

                hp = value;
                OnPropertyChanged("InversionInactivoMe");
            }
        }

        /// <summary>
        /// The mantenimiento text multiplies this value, so its setter refreshes MantenimientoEval.
        /// </summary>
        public virtual decimal Depreciacion
        {
            get { return hq; }
            set
            {
                if (Equals(hq, value))
                {
                    return;
                }

                hq = value;
                OnPropertyChanged("MantenimientoEval");

                OnPropertyChanged("Depreciacion");
            }
        }

        public virtual decimal DepreciacionMn
        {
            get { return hr; }
            set
            {
                if (Equals(hr, value))
                {
                    return;
                }

                hr = value;
                OnPropertyChanged("DepreciacionMn");
            }
        }

        public virtual decimal DepreciacionMe
        {
            get { return hs; }
            set
            {
                if (Equals(hs, value))
                {
                    return;
                }

                hs = value;
                OnPropertyChanged("DepreciacionMe");
            }
        }

        public virtual decimal DepreciacionEnEspera
        {
            get { return ht; }
            set
            {
                if (Equals(ht, value))
                {
                    return;
                }

                ht = value;
                OnPropertyChanged("DepreciacionEnEspera");
            }
        }

        public virtual decimal DepreciacionEnEsperaMn
        {
            get { return hu; }
            set
            {
                if (Equals(hu, value))
                {
                    return;
                }

                hu = value;
                OnPropertyChanged("DepreciacionEnEsperaMn");
            }
        }

        public virtual decimal DepreciacionEnEsperaMe
        {
            get { return hv; }
            set
            {
                if (Equals(hv, value))
                {
                    return;
                }

                hv = value;
                OnPropertyChanged("DepreciacionEnEsperaMe");
            }
        }

        public virtual decimal DepreciacionInactivo
        {
            get { return hw; }
            set
            {
                if (Equals(hw, value))
                {
                    return;
                }

                hw = value;
                OnPropertyChanged("DepreciacionInactivo");
            }
        }

        public virtual decimal DepreciacionInactivoMn
        {
            get { return hx; }
            set
            {
                if (Equals(hx, value))
                {
                    return;
                }

                hx = value;
                OnPropertyChanged("DepreciacionInactivoMn");
            }
        }

        public virtual decimal DepreciacionInactivoMe
        {
            get { return hy; }
            set
            {
                if (Equals(hy, value))
                {
                    return;
                }

                hy = value;
                OnPropertyChanged("DepreciacionInactivoMe");
            }
        }

        /// <summary>
        /// Sm in the insurance formula. Unlike Depreciacion, its setter refreshes no formula text.
        /// </summary>
        public virtual decimal Seguro
        {
            get { return hz; }
            set
            {
                if (Equals(hz, value))
                {
                    return;
                }

                hz = value;

                OnPropertyChanged("Seguro");
            }
        }

        public virtual decimal SeguroMn
        {
            get { return ia; }
            set
            {
                if (Equals(ia, value))
                {
                    return;
                }

                ia = value;
                OnPropertyChanged("SeguroMn");
            }
        }

        public virtual decimal SeguroMe
        {
            get { return ib; }
            set
            {
                if (Equals(ib, value))
                {
                    return;
                }

                ib = value;
                OnPropertyChanged("SeguroMe");
            }
        }

        public virtual decimal SeguroEnEspera
        {
            get { return ic; }
            set
            {
                if (Equals(ic, value))
                {
                    return;
                }

                ic = value;
                OnPropertyChanged("SeguroEnEspera");
            }
        }

        public virtual decimal SeguroEnEsperaMn
        {
            get { return id; }
            set
            {
                if (Equals(id, value))
                {
                    return;
                }

                id = value;
                OnPropertyChanged("SeguroEnEsperaMn");
            }
        }

        public virtual decimal SeguroEnEsperaMe
        {
            get { return ie; }
            set
            {
                if (Equals(ie, value))
                {
                    return;
                }

                ie = value;
                OnPropertyChanged("SeguroEnEsperaMe");
            }
        }

        public virtual decimal SeguroInactivo
        {
            get { return ig; }
            set
            {
                if (Equals(ig, value))
                {
                    return;
                }

                ig = value;
                OnPropertyChanged("SeguroInactivo");
            }
        }

        public virtual decimal SeguroInactivoMn
        {
            get { return ih; }
            set
            {
                if (Equals(ih, value))
                {
                    return;
                }

                ih = value;
                OnPropertyChanged("SeguroInactivoMn");
            }
        }

        public virtual decimal SeguroInactivoMe
        {
            get { return ii; }
            set
            {
                if (Equals(ii, value))
                {
                    return;
                }

                ii = value;
                OnPropertyChanged("SeguroInactivoMe");
            }
        }

        /// <summary>
        /// M in M=Ko*D. MantenimientoEval prints the factor and the depreciation, not this amount.
        /// </summary>
        public virtual decimal Mantenimiento
        {
            get { return ij; }
            set
            {
                if (Equals(ij, value))
                {
                    return;
                }

                ij = value;
                OnPropertyChanged("Mantenimiento");
            }
        }

        public virtual decimal MantenimientoMn
        {
            get { return ik; }
            set
            {
                if (Equals(ik, value))
                {
                    return;
                }

                ik = value;
                OnPropertyChanged("MantenimientoMn");
            }
        }

        public virtual decimal MantenimientoMe
        {
            get { return il; }
            set
            {
                if (Equals(il, value))
                {
                    return;
                }

                il = value;
                OnPropertyChanged("MantenimientoMe");
            }
        }

        public virtual decimal MantenimientoEnEspera
        {
            get { return im; }
            set
            {
                if (Equals(im, value))
                {
                    return;
                }

                im = value;
                OnPropertyChanged("MantenimientoEnEspera");
            }
        }

        public virtual decimal MantenimientoEnEsperaMn
        {
            get { return io; }
            set
            {
                if (Equals(io, value))
                {
                    return;
                }

                io = value;
                OnPropertyChanged("MantenimientoEnEsperaMn");
            }
        }

        public virtual decimal MantenimientoEnEsperaMe
        {
            get { return ip; }
            set
            {
                if (Equals(ip, value))
                {
                    return;
                }

                ip = value;
                OnPropertyChanged("MantenimientoEnEsperaMe");
            }
        }

        public virtual decimal MantenimientoInactivo
        {
            get { return iq; }
            set
            {
                if (Equals(iq, value))
                {
                    return;
                }

                iq = value;
                OnPropertyChanged("MantenimientoInactivo");
            }
        }

        public virtual decimal MantenimientoInactivoMn
        {
            get { return ir; }
            set
            {
                if (Equals(ir, value))
                {
                    return;
                }

                ir = value;
                OnPropertyChanged("MantenimientoInactivoMn");
            }
        }

        public virtual decimal MantenimientoInactivoMe
        {
            get { return it; }
            set
            {
                if (Equals(it, value))
                {
                    return;
                }

                it = value;
                OnPropertyChanged("MantenimientoInactivoMe");
            }
        }

        /// <summary>
        /// A in A=K*D, where K is CoeficienteDeAlmacenamiento.
        /// </summary>
        public virtual decimal Almacenamiento
        {
            get { return iu; }
            set
            {
                if (Equals(iu, value))
                {
                    return;
                }

                iu = value;
                OnPropertyChanged("Almacenamiento");
            }
        }

        public virtual decimal AlmacenamientoMn
        {
            get { return iv; }
            set
            {
                if (Equals(iv, value))
                {
                    return;
                }

                iv = value;
                OnPropertyChanged("AlmacenamientoMn");
            }
        }

        public virtual decimal AlmacenamientoMe
        {
            get { return iw; }
            set
            {
                if (Equals(iw, value))
                {
                    return;
                }

                iw = value;
                OnPropertyChanged("AlmacenamientoMe");
            }
        }

        public virtual decimal AlmacenamientoEnEspera
        {
            get { return ix; }
            set
            {
                if (Equals(ix, value))
                {
                    return;
                }

                ix = value;
                OnPropertyChanged("AlmacenamientoEnEspera");
            }
        }

        public virtual decimal AlmacenamientoEnEsperaMn
        {
            get { return iy; }
            set
            {
                if (Equals(iy, value))
                {
                    return;
                }

                iy = value;
                OnPropertyChanged("AlmacenamientoEnEsperaMn");
            }
        }

        public virtual decimal AlmacenamientoEnEsperaMe
        {
            get { return iz; }
            set
            {
                if (Equals(iz, value))
                {
                    return;
                }

                iz = value;
                OnPropertyChanged("AlmacenamientoEnEsperaMe");
            }
        }

        public virtual decimal AlmacenamientoInactivo
        {
            get { return ja; }
            set
            {
                if (Equals(ja, value))
                {
                    return;
                }

                ja = value;
                OnPropertyChanged("AlmacenamientoInactivo");
            }
        }

        public virtual decimal AlmacenamientoInactivoMn
        {
            get { return jb; }
            set
            {
                if (Equals(jb, value))
                {
                    return;
                }

                jb = value;
                OnPropertyChanged("AlmacenamientoInactivoMn");
            }
        }

        public virtual decimal AlmacenamientoInactivoMe
        {
            get { return jc; }
            set
            {
                if (Equals(jc, value))
                {
                    return;
                }

                jc = value;
                OnPropertyChanged("AlmacenamientoInactivoMe");
            }
        }

        /// <summary>
        /// Total of the other fixed charges. Its standby and idle figures are named
        /// OtrosCargosEnEspera and OtrosCargosInactivo, without Fijos. The switch methods below map
        /// OtrosCargosFijos to those names.
        /// </summary>
        public virtual decimal OtrosCargosFijos
        {
            get { return jd; }
            set
            {
                if (Equals(jd, value))
                {
                    return;
                }

                jd = value;
                OnPropertyChanged("OtrosCargosFijos");
            }
        }

        public virtual decimal OtrosCargosFijosMn
        {
            get { return je; }
            set
            {
                if (Equals(je, value))
                {
                    return;
                }

                je = value;
                OnPropertyChanged("OtrosCargosFijosMn");
            }
        }

        public virtual decimal OtrosCargosFijosMe
        {
            get { return jf; }
            set
            {
                if (Equals(jf, value))
                {
                    return;
                }

                jf = value;
                OnPropertyChanged("OtrosCargosFijosMe");
            }
        }

        public virtual decimal OtrosCargosEnEspera
        {
            get { return jg; }
            set
            {
                if (Equals(jg, value))
                {
                    return;
                }

                jg = value;
                OnPropertyChanged("OtrosCargosEnEspera");
            }
        }

        public virtual decimal OtrosCargosEnEsperaMn
        {
            get { return jh; }
            set
            {
                if (Equals(jh, value))
                {
                    return;
                }

                jh = value;
                OnPropertyChanged("OtrosCargosEnEsperaMn");
            }
        }

        public virtual decimal OtrosCargosEnEsperaMe
        {
            get { return ji; }
            set
            {
                if (Equals(ji, value))
                {
                    return;
                }

                ji = value;
                OnPropertyChanged("OtrosCargosEnEsperaMe");
            }
        }

        public virtual decimal OtrosCargosInactivo
        {
            get { return jj; }
            set
            {
                if (Equals(jj, value))
                {
                    return;
                }

                jj = value;
                OnPropertyChanged("OtrosCargosInactivo");
            }
        }

        public virtual decimal OtrosCargosInactivoMn
        {
            get { return jk; }
            set
            {
                if (Equals(jk, value))
                {
                    return;
                }

                jk = value;
                OnPropertyChanged("OtrosCargosInactivoMn");
            }
        }

        public virtual decimal OtrosCargosInactivoMe
        {
            get { return jl; }
            set
            {
                if (Equals(jl, value))
                {
                    return;
                }

                jl = value;
                OnPropertyChanged("OtrosCargosInactivoMe");
            }
        }

        /// <summary>
        /// TotalDeOtrosCostos subtracts this value from the matrix equipment total, so changing it
        /// also notifies TotalDeOtrosCostos.
        /// </summary>
        public virtual decimal TotalDeCargoFijo
        {
            get { return jm; }
            set
            {
                if (Equals(jm, value))
                {
                    return;
                }

                jm = value;
                OnPropertyChanged("TotalDeOtrosCostos");
                OnPropertyChanged("TotalDeCargoFijo");
            }
        }

        public virtual decimal TotalDeCargoFijoMn
        {
            get { return jn; }
            set
            {
                if (Equals(jn, value))
                {
                    return;
                }

                jn = value;
                OnPropertyChanged("TotalDeOtrosCostosMn");
                OnPropertyChanged("TotalDeCargoFijoMn");
            }
        }

        public virtual decimal TotalDeCargoFijoMe
        {
            get { return jo; }
            set
            {
                if (Equals(jo, value))
                {
                    return;
                }

                jo = value;
                OnPropertyChanged("TotalDeOtrosCostosMe");
                OnPropertyChanged("TotalDeCargoFijoMe");
            }
        }

        /// <summary>
        /// The standby and idle fixed-charge totals raise only their own names.
        /// RecalculaDespuesDeCalcularMatriz reads their consolidated forms into CostoEnEspera and
        /// CostoInactivo.
        /// </summary>
        public virtual decimal TotalDeCargoFijoEnEspera
        {
            get { return jp; }
            set
            {
                if (Equals(jp, value))
                {
                    return;
                }

                jp = value;
                OnPropertyChanged("TotalDeCargoFijoEnEspera");
            }
        }

        public virtual decimal TotalDeCargoFijoEnEsperaMn
        {
            get { return jq; }
            set
            {
                if (Equals(jq, value))
                {
                    return;
                }

                jq = value;
                OnPropertyChanged("TotalDeCargoFijoEnEsperaMn");
            }
        }

        public virtual decimal TotalDeCargoFijoEnEsperaMe
        {
            get { return jr; }
            set
            {
                if (Equals(jr, value))
                {
                    return;
                }

                jr = value;
                OnPropertyChanged("TotalDeCargoFijoEnEsperaMe");
            }
        }

        public virtual decimal TotalDeCargoFijoInactivo
        {
            get { return js; }
            set
            {
                if (Equals(js, value))
                {
                    return;
                }

                js = value;
                OnPropertyChanged("TotalDeCargoFijoInactivo");
            }
        }

        public virtual decimal TotalDeCargoFijoInactivoMn
        {
            get { return jt; }
            set
            {
                if (Equals(jt, value))
                {
                    return;
                }

                jt = value;
                OnPropertyChanged("TotalDeCargoFijoInactivoMn");
            }
        }

        public virtual decimal TotalDeCargoFijoInactivoMe
        {
            get { return ju; }
            set
            {
                if (Equals(ju, value))
                {
                    return;
                }

                ju = value;
                OnPropertyChanged("TotalDeCargoFijoInactivoMe");
            }
        }

        /// <summary>
        /// Prints (Vm-Vr)/Ve in invariant culture so the decimal point is always '.'. For example,
        /// 950000.00, 95000.00 and 10000 give "(950000.00-95000.00)/10000.00".
        /// </summary>
        public virtual string DepreciacionEval
        {
            get
            {
                return String.Format("({0}-{1})/{2}", ValorNeto.Precision((int)DecInfo.Costos).ToString(CultureInfo.InvariantCulture),
                                     ValorDeRescate.Precision((int)DecInfo.Costos).ToString(CultureInfo.InvariantCulture),
                                     VidaEconomica.Precision(2).ToString(CultureInfo.InvariantCulture));
            }
        }

        public virtual string InversionEval
        {
            get
            {
                // Has a side effect: it stores the annual rate as a fraction in the field each
                // time it is read. For example, 12 becomes 0.12.
                porcentajeTasaInteresAnual = TasaDeInteresAnual.Precision(6) / 100;
                // Estandar prints [(Vm+Vr)/(2*Hea)]i. For example, it gives
                // "[(950000.00+95000.00)/(2*2000.00)]0.120000". The other form prints Vm alone.
                return FormaDeCalculo == FormaDeCalculoDeEquipo.Estandar
                           ? String.Format("[({0}+{1})/(2*{2})]{3}", ValorNeto.Precision((int)DecInfo.Costos).ToString(CultureInfo.InvariantCulture),
                                           ValorDeRescate.Precision((int)DecInfo.Costos).ToString(CultureInfo.InvariantCulture),
                                           TiempoTrabajadoPorAnio.Precision(2).ToString(CultureInfo.InvariantCulture),
                                           porcentajeTasaInteresAnual.Precision(6).ToString(CultureInfo.InvariantCulture))
                           : String.Format("({0}/(2*{1}){2}", ValorNeto.Precision((int)DecInfo.Costos).ToString(CultureInfo.InvariantCulture),
                                           TiempoTrabajadoPorAnio.Precision(2).ToString(CultureInfo.InvariantCulture),
                                           porcentajeTasaInteresAnual.Precision(6).ToString(CultureInfo.InvariantCulture));
            }
        }

        public virtual string SeguroEval
        {
            get
            {
                // Same pattern as InversionEval. The annual premium percent is turned into a
                // fraction and kept in the field, so 3 becomes 0.03.
                porcentajePrimaSeguroAnual = PrimaDeSegurosAnual.Precision(6) / 100;
                return FormaDeCalculo == FormaDeCalculoDeEquipo.Estandar
                           ? String.Format("[({0}+{1})/(2*{2})]{3}", ValorNeto.Precision((int)DecInfo.Costos).ToString(CultureInfo.InvariantCulture),
                                           ValorDeRescate.Precision((int)DecInfo.Costos).ToString(CultureInfo.InvariantCulture),
                                           TiempoTrabajadoPorAnio.Precision(2).ToString(CultureInfo.InvariantCulture),
                                           porcentajePrimaSeguroAnual.Precision(6).ToString(CultureInfo.InvariantCulture))
                           : String.Format("({0}/(2*{1}){2}", ValorNeto.Precision((int)DecInfo.Costos).ToString(CultureInfo.InvariantCulture),
                                           TiempoTrabajadoPorAnio.Precision(2).ToString(CultureInfo.InvariantCulture),
                                           porcentajePrimaSeguroAnual.Precision(6).ToString(CultureInfo.InvariantCulture));
            }
        }

        public virtual string MantenimientoEval
        {
            get
            {
                // Prints Ko*D, with Ko at equipment-factor decimals and D at cost decimals.
                return String.Format("{0}*{1}",
                                     FactorDeMantenimiento.Precision(
                                         (int)DecInfo.FactoresCoeficientesEquipoCH).
                                         ToString(
                                             CultureInfo.InvariantCulture),
                                     Depreciacion.Precision((int)DecInfo.Costos).ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// The matrix equipment total already includes TotalDeCargoFijo once
        /// RecalculaDespuesDeCalcularMatriz has run. Subtracting it here leaves only the equipment
        /// rows. Labour and materials are not part of this sum.
        /// </summary>
        public virtual decimal TotalDeOtrosCostos
        {
            get
            {
                // Suppose tools are 100.00 and equipment is 1,500.00, of which 1,200.00 is this
                // object's fixed charge, with nothing else. The result is 100.00 + 300.00 =
                // 400.00. With no matrix attached, the result is zero.
                return Matriz != null
                           ? Matriz.TotalDeHerramienta +
                             (Matriz.TotalDeEquipo - TotalDeCargoFijo) + Matriz.TotalDeAuxiliares +
                             Matriz.TotalDeConceptos + Matriz.TotalDeContratos + Matriz.TotalDeFletes

                           : decimal.Zero;
            }
        }

        public virtual decimal TotalDeOtrosCostosMn
        {
            get
            {
                // Same sum in national currency, subtracting TotalDeCargoFijoMn from the matrix
                // equipment figure.
                return Matriz != null
                           ? Matriz.TotalDeHerramientaMn +
                             (Matriz.TotalDeEquipoMn - TotalDeCargoFijoMn) + Matriz.TotalDeAuxiliaresMn +
                             Matriz.TotalDeConceptosMn + Matriz.TotalDeContratosMn + Matriz.TotalDeFletesMn

                           : decimal.Zero;
            }
        }

        public virtual decimal TotalDeOtrosCostosMe
        {
            get
            {
                return Matriz != null
                           ? Matriz.TotalDeHerramientaMe +
                             (Matriz.TotalDeEquipoMe - TotalDeCargoFijoMe) + Matriz.TotalDeAuxiliaresMe +
                             Matriz.TotalDeConceptosMe + Matriz.TotalDeContratosMe + Matriz.TotalDeFletesMe

                           : decimal.Zero;
            }
        }

        /// <summary>
        /// Fetched once and cached. Every later Precision call in this object uses the same
        /// settings, read with an empty key.
        /// </summary>
        private CalculosDecimalesInfo DecInfo
        {
            get
            {
                return calculoDecimalesInfo ?? (calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(string.Empty));
            }
        }

        /// <summary>
        /// Holds the matrix material total as it stood before the fixed consumptions were added to
        /// it.
        /// </summary>
        public virtual decimal TotalDeOtrosConsumos
        {
            get { return jv; }
            set
            {
                if (Equals(jv, value))
                {
                    return;
                }

                jv = value;
                // TotalDeConsumos adds this field to the fixed slots, so the sum is announced as
                // well. The Mn, Me, idle and standby setters below pair with their sums in the
                // same way.
                OnPropertyChanged("TotalDeConsumos");
                OnPropertyChanged("TotalDeOtrosConsumos");
            }
        }

        public virtual decimal TotalDeOtrosConsumosMn
        {
            get { return jw; }
            set
            {
                if (Equals(jw, value))
                {
                    return;
                }

                jw = value;
                OnPropertyChanged("TotalDeConsumosMn");
                OnPropertyChanged("TotalDeOtrosConsumosMn");
            }
        }

        public virtual decimal TotalDeOtrosConsumosMe
        {
            get { return jx; }
            set
            {
                if (Equals(jx, value))
                {
                    return;
                }

                jx = value;
                OnPropertyChanged("TotalDeConsumosMe");
                OnPropertyChanged("TotalDeOtrosConsumosMe");
            }
        }

        public virtual decimal TotalDeOtrosConsumosInactivo
        {
            get { return jy; }
            set
            {
                if (Equals(jy, value))
                {
                    return;
                }

                jy = value;
                OnPropertyChanged("TotalDeConsumosInactivo");
                OnPropertyChanged("TotalDeOtrosConsumosInactivo");
            }
        }

        public virtual decimal TotalDeOtrosConsumosInactivoMn
        {
            get { return jz; }
            set
            {
                if (Equals(jz, value))
                {
                    return;
                }

                jz = value;
                OnPropertyChanged("TotalDeConsumosInactivoMn");
                OnPropertyChanged("TotalDeOtrosConsumosInactivoMn");
            }
        }

        public virtual decimal TotalDeOtrosConsumosInactivoMe
        {
            get { return ka; }
            set
            {
                if (Equals(ka, value))
                {
                    return;
                }

                ka = value;
                OnPropertyChanged("TotalDeConsumosInactivoMe");
                OnPropertyChanged("TotalDeOtrosConsumosInactivoMe");
            }
        }

        public virtual decimal TotalDeOtrosConsumosEnEspera
        {
            get { return kb; }
            set
            {
                if (Equals(kb, value))
                {
                    return;
                }

                kb = value;
                OnPropertyChanged("TotalDeConsumosEnEspera");
                OnPropertyChanged("TotalDeOtrosConsumosEnEspera");
            }
        }

        public virtual decimal TotalDeOtrosConsumosEnEsperaMn
        {
            get { return kc; }
            set
            {
                if (Equals(kc, value))
                {
                    return;
                }

                kc = value;
                OnPropertyChanged("TotalDeConsumosEnEsperaMn");
                OnPropertyChanged("TotalDeOtrosConsumosEnEsperaMn");
            }
        }

        public virtual decimal TotalDeOtrosConsumosEnEsperaMe
        {
            get { return kd; }
            set
            {
                if (Equals(kd, value))
                {
                    return;
                }

                kd = value;
                OnPropertyChanged("TotalDeConsumosEnEsperaMe");
                OnPropertyChanged("TotalDeOtrosConsumosEnEsperaMe");
            }
        }

        /// <summary>
        /// Sum of the six Consumo slots. Fuel and installed capacity are both included, even though
        /// AgregarCombustible sets both of them to the same resource.
        /// </summary>
        public virtual decimal TotalDeConsumosFijos
        {
            get
            {
                return TotalDeCombustible + TotalDeLubricante + TotalDeLlantas + TotalDePiezasEspeciales +
                       TotalDeOtrasFuentesDeEnergia + TotalDeCapacidadInstalada;
            }
        }

        public virtual decimal TotalDeConsumosFijosMn
        {
            get
            {
                return TotalDeCombustibleMn + TotalDeLubricanteMn + TotalDeLlantasMn + TotalDePiezasEspecialesMn +
                       TotalDeOtrasFuentesDeEnergiaMn + TotalDeCapacidadInstaladaMn;
            }
        }

        public virtual decimal TotalDeConsumosFijosMe
        {
            get
            {
                return TotalDeCombustibleMe + TotalDeLubricanteMe + TotalDeLlantasMe + TotalDePiezasEspecialesMe +
                       TotalDeOtrasFuentesDeEnergiaMe + TotalDeCapacidadInstaladaMe;
            }
        }

        public virtual decimal TotalDeConsumosFijosInactivo
        {
            get
            {
                return TotalDeCombustibleInactivo + TotalDeLubricanteInactivo + TotalDeLlantasInactivo +
                       TotalDePiezasEspecialesInactivo + TotalDeOtrasFuentesDeEnergiaInactivo +
                       TotalDeCapacidadInstaladaInactivo;
            }
        }

        public virtual decimal TotalDeConsumosFijosInactivoMn
        {
            get
            {
                return TotalDeCombustibleInactivoMn + TotalDeLubricanteInactivoMn + TotalDeLlantasInactivoMn +
                       TotalDePiezasEspecialesInactivoMn + TotalDeOtrasFuentesDeEnergiaInactivoMn +
                       TotalDeCapacidadInstaladaInactivoMn;
            }
        }

        public virtual decimal TotalDeConsumosFijosInactivoMe
        {
            get
            {
                return TotalDeCombustibleInactivoMe + TotalDeLubricanteInactivoMe + TotalDeLlantasInactivoMe +
                       TotalDePiezasEspecialesInactivoMe + TotalDeOtrasFuentesDeEnergiaInactivoMe +
                       TotalDeCapacidadInstaladaInactivoMe;
            }
        }

        public virtual decimal TotalDeConsumosFijosEnEspera
        {
            get
            {
                return TotalDeCombustibleEnEspera + TotalDeLubricanteEnEspera + TotalDeLlantasEnEspera +
                       TotalDePiezasEspecialesEnEspera + TotalDeOtrasFuentesDeEnergiaEnEspera +
                       TotalDeCapacidadInstaladaEnEspera;
            }
        }

        public virtual decimal TotalDeConsumosFijosEnEsperaMn
        {
            get
            {
                return TotalDeCombustibleEnEsperaMn + TotalDeLubricanteEnEsperaMn + TotalDeLlantasEnEsperaMn +
                       TotalDePiezasEspecialesEnEsperaMn + TotalDeOtrasFuentesDeEnergiaEnEsperaMn +
                       TotalDeCapacidadInstaladaEnEsperaMn;
            }
        }

        public virtual decimal TotalDeConsumosFijosEnEsperaMe
        {
            get
            {
                return TotalDeCombustibleEnEsperaMe + TotalDeLubricanteEnEsperaMe + TotalDeLlantasEnEsperaMe +
                       TotalDePiezasEspecialesEnEsperaMe + TotalDeOtrasFuentesDeEnergiaEnEsperaMe +
                       TotalDeCapacidadInstaladaEnEsperaMe;
            }
        }

        /// <summary>
        /// Adds the fixed slots to the free-form matrix materials. This is the consumption figure
        /// that feeds Matriz.Total.
        /// </summary>
        public virtual decimal TotalDeConsumos
        {
            get { return TotalDeConsumosFijos + TotalDeOtrosConsumos; }
        }

        public virtual decimal TotalDeConsumosMn
        {
            get { return TotalDeConsumosFijosMn + TotalDeOtrosConsumosMn; }
        }

        public virtual decimal TotalDeConsumosMe
        {
            get { return TotalDeConsumosFijosMe + TotalDeOtrosConsumosMe; }
        }

        public virtual decimal TotalDeConsumosInactivo
        {
            get { return TotalDeConsumosFijosInactivo + TotalDeOtrosConsumosInactivo; }
        }

        public virtual decimal TotalDeConsumosInactivoMn
        {
            get { return TotalDeConsumosFijosInactivoMn + TotalDeOtrosConsumosInactivoMn; }
        }

        public virtual decimal TotalDeConsumosInactivoMe
        {
            get { return TotalDeConsumosFijosInactivoMe + TotalDeOtrosConsumosInactivoMe; }
        }

        public virtual decimal TotalDeConsumosEnEspera
        {
            get { return TotalDeConsumosFijosEnEspera + TotalDeOtrosConsumosEnEspera; }
        }

        public virtual decimal TotalDeConsumosEnEsperaMn
        {
            get { return TotalDeConsumosFijosEnEsperaMn + TotalDeOtrosConsumosEnEsperaMn; }
        }

        public virtual decimal TotalDeConsumosEnEsperaMe
        {
            get { return TotalDeConsumosFijosEnEsperaMe + TotalDeOtrosConsumosEnEsperaMe; }
        }

        /// <summary>
        /// Per-hour labour, copied from the matrix in RecalculaDespuesDeCalcularMatriz after the
        /// division by HorasPorTurno.
        /// </summary>
        public virtual decimal TotalDeOperacion
        {
            get { return ke; }
            set
            {
                if (Equals(ke, value))
                {
                    return;
                }

                ke = value;
                OnPropertyChanged("TotalDeOperacion");
            }
        }

        public virtual decimal TotalDeOperacionMn
        {
            get { return kf; }
            set
            {
                if (Equals(kf, value))
                {
                    return;
                }

                kf = value;
                OnPropertyChanged("TotalDeOperacionMn");
            }
        }

        public virtual decimal TotalDeOperacionMe
        {
            get { return kg; }
            set
            {
                if (Equals(kg, value))
                {
                    return;
                }

                kg = value;
                OnPropertyChanged("TotalDeOperacionMe");
            }
        }

        public virtual decimal TotalDeOperacionInactivo
        {
            get { return kh; }
            set
            {
                if (Equals(kh, value))
                {
                    return;
                }

                kh = value;
                OnPropertyChanged("TotalDeOperacionInactivo");
            }
        }

        public virtual decimal TotalDeOperacionInactivoMn
        {
            get { return ki; }
            set
            {
                if (Equals(ki, value))
                {
                    return;
                }

                ki = value;
                OnPropertyChanged("TotalDeOperacionInactivoMn");
            }
        }

        public virtual decimal TotalDeOperacionInactivoMe
        {
            get { return kj; }
            set
            {
                if (Equals(kj, value))
                {
                    return;
                }

                kj = value;
                OnPropertyChanged("TotalDeOperacionInactivoMe");
            }
        }

        public virtual decimal TotalDeOperacionEnEspera
        {
            get { return kk; }
            set
            {
                if (Equals(kk, value))
                {
                    return;
                }

                kk = value;
                OnPropertyChanged("TotalDeOperacionEnEspera");
            }
        }

        public virtual decimal TotalDeOperacionEnEsperaMn
        {
            get { return kl; }
            set
            {
                if (Equals(kl, value))
                {
                    return;
                }

                kl = value;
                OnPropertyChanged("TotalDeOperacionEnEsperaMn");
            }
        }

        public virtual decimal TotalDeOperacionEnEsperaMe
        {
            get { return km; }
            set
            {
                if (Equals(km, value))
                {
                    return;
                }

                km = value;
                OnPropertyChanged("TotalDeOperacionEnEsperaMe");
            }
        }

        /// <summary>
        /// Removes every matrix row, including operators and the other consumptions.
        /// </summary>
        public virtual void QuitarConsumos()
        {
            // Needs Matriz to be set, because the call is made without the null check that
            // TotalDeOtrosCostos uses.
            Matriz.RemueveComponentesTodos();
        }

        public virtual void AgregarCombustible(RecursoMaterial recurso)
        {
            // The fuel resource also prices installed capacity, so both slots receive it.
            consumos[FactorDeCostoHorario.Combustible].Insumo = recurso;
            consumos[FactorDeCostoHorario.CapacidadInstalada].Insumo = recurso;
        }

        public virtual void AgregarLubricante(RecursoMaterial recurso)
        {
            consumos[FactorDeCostoHorario.Lubricante].Insumo = recurso;
        }

        public virtual void AgregarLlantas(RecursoMaterial recurso)
        {
            consumos[FactorDeCostoHorario.Llantas].Insumo = recurso;
        }

        public virtual void AgregarInsumoValorDeAdquisicion(Recurso recurso)
        {
            // Goes through the protected setter, so the three ValorDeAdquisicion names are raised
            // and an equal resource is ignored.
            InsumoValorDeAdquisicion = recurso;
        }

        public virtual void AgregarPiezasEspeciales(RecursoMaterial recurso)
        {
            consumos[FactorDeCostoHorario.PiezasEspeciales].Insumo = recurso;
        }

        public virtual void AgregarOtraFuenteDeEnergia(RecursoMaterial recurso)
        {
            consumos[FactorDeCostoHorario.OtrasFuentesDeEnergia].Insumo = recurso;
            // Also copies the unit price. A null resource clears the slot and sets the price to
            // zero.
            ValorDeOtrasFuentesDeEnergia = recurso == null ? decimal.Zero : recurso.CostoUnitario;
        }

        /// <summary>
        /// A null resource is ignored without error. Otherwise a row is appended at the end of the
        /// matrix.
        /// </summary>
        public virtual void AgregarOtrosConsumos(RecursoMaterial recurso, decimal cantidad)
        {
            if (recurso == null)
            {
                return;
            }

            // The quantity becomes an expression string. decimal.ToString() without arguments
            // formats with the current culture.
            Matriz.InsertarComponente(recurso, Matriz.Count).ExpresionCantidad = cantidad.ToString();
        }

        public virtual void AgregarOperacion(RecursoManoDeObra manoDeObra, decimal cantidad)
        {
            if (manoDeObra == null)
            {
                return;
            }

            // The same pattern as other consumptions, for labour rows. A null operator is ignored.
            Matriz.InsertarComponente(manoDeObra, Matriz.Count).ExpresionCantidad = cantidad.ToString();
        }

        /// <summary>
        /// Motor must be set before the table lookup, so the new engine is the one whose parameters
        /// are reset. The consumptions are then recomputed with the new engine.
        /// </summary>
        public virtual void CambiarTipoDeMotor(TipoDeMotor motor, RecalculoInfo recalculoInfo)
        {
            Motor = motor;
            listaDeMotores[Motor].RestablecerParametros();
            RecalcularConsumos(recalculoInfo);
        }

        public virtual void CambiarTipoDeCostoHorario(TipoDeCostoHorario tipoDeCostoHorario)
        {

            // Unlike CambiarTipoDeMotor, this method does not recompute consumptions. Fuel and
            // lubricant keep their old figures until RecalcularConsumos or a power change runs.
            TipoDeCostoHorario = tipoDeCostoHorario;
            // Otro keeps the user's figures. Any group restores that engine's defaults for the new
            // group.
            if (TipoDeCostoHorario != TipoDeCostoHorario.Otro)
            {
                listaDeMotores[Motor].RestablecerParametros();
            }
        }

        /// <summary>
        /// Resets the analysis parameters to the engine defaults, except under Otro, which keeps
        /// hand-entered figures.
        /// </summary>
        public virtual void RestablecerParametrosDeAnalisis()
        {
            if (TipoDeCostoHorario == TipoDeCostoHorario.Otro)
            {
                return;
            }

            listaDeMotores[Motor].RestablecerParametros();
        }

        /// <summary>
        /// Rejects engine types missing from the table with ArgumentException. The value is rounded
        /// to 2 decimals before the engine derives the other units from it.
        /// </summary>
        public virtual void CambiarPotenciaEnHp(decimal valor)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                throw new ArgumentException("No se pueden analizar equipos con motor " + Motor + ".");
            }

            // The index cannot throw here because ContainsKey has already passed. The strategy
            // writes hp, kW and CFM through the owner's setters.
            listaDeMotores[Motor].CambiarPotenciaEnHp(valor.Precision(2), DecInfo);

            // Builds a fresh RecalculoInfo from the cached decimal settings rather than taking one
            // from the caller.
            var recalculoInfo = new RecalculoInfo(DecInfo);
            RecalcularConsumos(recalculoInfo); 
        }

        public virtual void CambiarPotenciaEnKw(decimal valor)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                throw new ArgumentException("No se pueden analizar equipos con motor " + Motor + ".");
            }

            // Same sequence with kW entered, and the strategy derives hp from it. For example, 75
            // kW divided by 0.746 is 100.5361..., and the 2-decimal rounding in the strategy
            // decides the stored hp.
            listaDeMotores[Motor].CambiarPotenciaEnKw(valor.Precision(2), DecInfo);

            var recalculoInfo = new RecalculoInfo(DecInfo);
            RecalcularConsumos(recalculoInfo);
        }

        public virtual void CambiarPotenciaEnCfm(decimal valor)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                throw new ArgumentException("No se pueden analizar equipos con motor " + Motor + ".");
            }

            // CFM is rounded here and again inside the strategy, which also clears hp and kW.
            listaDeMotores[Motor].CambiarPotenciaEnCfm(valor.Precision(2), DecInfo);

            var recalculoInfo = new RecalculoInfo(DecInfo);
            RecalcularConsumos(recalculoInfo);
        }

        /// <summary>
        /// The order matters here. CalculaMontos produces ValorNeto and ValorDeRescate, which the
        /// fixed-charge calculator needs. Tyre and parts quantities must exist before
        /// CalculadoraDeConsumos runs.
        /// </summary>
        public override void RecalculaAntesDeCalcularMatriz(RecalculoInfo recalculaInfo)
        {
            CalculaMontos();
            CalculaCostoDeCargosFijos(recalculaInfo);
            CalcularCantidadesDeLlantasyPiezasEspeciales();
            // The calculator receives this object and the caller's RecalculoInfo. The tyre and
            // parts quantities it sees are the ones written in the previous step.
            CalculadoraDeConsumos.Calcular(this, recalculaInfo);
        }

        /// <summary>
        /// Runs after the matrix has totalled its rows. It folds this equipment's own consumptions,
        /// fixed charges and per-hour labour into those totals.
        /// </summary>
        public override void RecalculaDespuesDeCalcularMatriz(RecalculoInfo recalculaInfo)
        {
            // Both precisions come from the caller's RecalculoInfo, while the Obtener row builders
            // round with DecInfo. If the caller builds RecalculoInfo from other settings, the two
            // roundings can differ.
            short precisionPorcentajes = recalculaInfo.DecimalesInfo.Porcentajes;
            short precisionCostos = recalculaInfo.DecimalesInfo.Costos;

            // Captures the materials total before line 3226 adds the fixed consumptions to it.
            // Swapping the two steps would count the fixed consumptions twice.
            TotalDeOtrosConsumos = Matriz.TotalDeMaterial;
            TotalDeOtrosConsumosMn = Matriz.TotalDeMaterialMn;
            TotalDeOtrosConsumosMe = Matriz.TotalDeMaterialMe;
            // Idle and standby amounts apply the configured percent. For example, 1,000.00 at 25
            // percent gives 250.00.
            TotalDeOtrosConsumosInactivo = CalcularPorcentaje(TotalDeOtrosConsumos, PorcentajeDeOtrosConsumosInactivo, precisionPorcentajes, precisionCostos);
            TotalDeOtrosConsumosInactivoMn = CalcularPorcentaje(TotalDeOtrosConsumosMn, PorcentajeDeOtrosConsumosInactivo, precisionPorcentajes, precisionCostos);
            TotalDeOtrosConsumosInactivoMe = CalcularPorcentaje(TotalDeOtrosConsumosMe, PorcentajeDeOtrosConsumosInactivo, precisionPorcentajes, precisionCostos);
            TotalDeOtrosConsumosEnEspera = CalcularPorcentaje(TotalDeOtrosConsumos, PorcentajeDeOtrosConsumosEnEspera, precisionPorcentajes, precisionCostos);
            TotalDeOtrosConsumosEnEsperaMn = CalcularPorcentaje(TotalDeOtrosConsumosMn, PorcentajeDeOtrosConsumosEnEspera, precisionPorcentajes, precisionCostos);
            TotalDeOtrosConsumosEnEsperaMe = CalcularPorcentaje(TotalDeOtrosConsumosMe, PorcentajeDeOtrosConsumosEnEspera, precisionPorcentajes, precisionCostos);

            // From this point on, the matrix material total includes fuel, lubricant, tyres,
            // parts, other energy and installed capacity.
            Matriz.TotalDeMaterial += TotalDeConsumosFijos;
            Matriz.TotalDeMaterialMn += TotalDeConsumosFijosMn;
            Matriz.TotalDeMaterialMe += TotalDeConsumosFijosMe;

            // Keeps the labour total before it is divided by hours per shift. For example, a crew
            // of 800.00 per shift is kept here as 800.00.
            ValorDeOperacion = Matriz.TotalDeManoDeObra;
            // Converts labour to a per-hour figure. For example, 800.00 over 8 hours becomes
            // 100.00. Zero HorasPorTurno yields zero.
            Matriz.TotalDeManoDeObra = CalcularMontoPorHoras(Matriz.TotalDeManoDeObra, precisionCostos);
            Matriz.TotalDeManoDeObraMn = CalcularMontoPorHoras(Matriz.TotalDeManoDeObraMn, precisionCostos);
            Matriz.TotalDeManoDeObraMe = CalcularMontoPorHoras(Matriz.TotalDeManoDeObraMe, precisionCostos);
            // The operation totals are taken after the division, so they are per hour, and the
            // idle and standby percents apply to that figure. For example, 100.00 per hour at 20
            // percent idle gives 20.00.
            TotalDeOperacion = Matriz.TotalDeManoDeObra;
            TotalDeOperacionMn = Matriz.TotalDeManoDeObraMn;
            TotalDeOperacionMe = Matriz.TotalDeManoDeObraMe;
            TotalDeOperacionInactivo = CalcularPorcentaje(TotalDeOperacion, PorcentajeDeOperacionInactivo, precisionPorcentajes, precisionCostos);
            TotalDeOperacionInactivoMn = CalcularPorcentaje(TotalDeOperacionMn, PorcentajeDeOperacionInactivo, precisionPorcentajes, precisionCostos);
            TotalDeOperacionInactivoMe = CalcularPorcentaje(TotalDeOperacionMe, PorcentajeDeOperacionInactivo, precisionPorcentajes, precisionCostos);
            TotalDeOperacionEnEspera = CalcularPorcentaje(TotalDeOperacion, PorcentajeDeOperacionEnEspera, precisionPorcentajes, precisionCostos);
            TotalDeOperacionEnEsperaMn = CalcularPorcentaje(TotalDeOperacionMn, PorcentajeDeOperacionEnEspera, precisionPorcentajes, precisionCostos);
            TotalDeOperacionEnEsperaMe = CalcularPorcentaje(TotalDeOperacionMe, PorcentajeDeOperacionEnEspera, precisionPorcentajes, precisionCostos);

            // Adds the fixed charges to the equipment total. TotalDeOtrosCostos subtracts them
            // again to isolate the other equipment rows.
            Matriz.TotalDeEquipo += TotalDeCargoFijo;
            Matriz.TotalDeEquipoMn += TotalDeCargoFijoMn;
            Matriz.TotalDeEquipoMe += TotalDeCargoFijoMe;

            // Rebuilds the grand total from this object's consumptions and labour plus the
            // matrix's other groups. Material and labour therefore enter through TotalDeConsumos
            // and TotalDeOperacion, not through the matrix fields.
            Matriz.Total = TotalDeConsumos + TotalDeOperacion + Matriz.TotalDeHerramienta +
                Matriz.TotalDeEquipo + Matriz.TotalDeAuxiliares + Matriz.TotalDeConceptos +
                Matriz.TotalDeContratos + Matriz.TotalDeFletes;

            // The per-currency grand totals repeat the same sum with the Mn and Me figures.
            Matriz.TotalMoneda1 = TotalDeConsumosMn + TotalDeOperacionMn + Matriz.TotalDeHerramientaMn +
                Matriz.TotalDeEquipoMn + Matriz.TotalDeAuxiliaresMn + Matriz.TotalDeConceptosMn +
                Matriz.TotalDeContratosMn + Matriz.TotalDeFletesMn;

            Matriz.TotalMoneda2 = TotalDeConsumosMe + TotalDeOperacionMe + Matriz.TotalDeHerramientaMe +
                Matriz.TotalDeEquipoMe + Matriz.TotalDeAuxiliaresMe + Matriz.TotalDeConceptosMe +
                Matriz.TotalDeContratosMe + Matriz.TotalDeFletesMe;

            // Idle and standby costs are the sums of the three idle or standby parts:
            // consumptions, operation and fixed charges.
            CostoInactivo = TotalDeConsumosInactivo + TotalDeOperacionInactivo + TotalDeCargoFijoInactivo;
            CostoEnEspera = TotalDeConsumosEnEspera + TotalDeOperacionEnEspera + TotalDeCargoFijoEnEspera;
        }

        /// <summary>
        /// Divides by hours per shift rounded to 2 decimals. A zero shift length returns zero
        /// instead of throwing.
        /// </summary>
        public virtual decimal CalcularMontoPorHoras(decimal monto, int decimales)
        {
            decimal horas = HorasPorTurno.Precision(2);
            // For example, 1,000.00 over 7.5 hours is 133.333..., which two cost decimals round to
            // 133.33.
            return horas != decimal.Zero ? (monto / horas).Precision(decimales) : decimal.Zero;
        }

        /// <summary>
        /// Rounds the percent, converts it to a fraction, then rounds the product to the cost
        /// decimals. For example, 1234.56 at 25 percent gives 308.64.
        /// </summary>
        protected virtual decimal CalcularPorcentaje(decimal monto, decimal factor, int precisionPorcentajes, int precisionCostos)
        {
            factor = factor.Precision(precisionPorcentajes) / 100.00m;
            return (monto * factor).Precision(precisionCostos);
        }

        /// <summary>
        /// Returns silently for engine types missing from the table. Lubricant is computed before
        /// installed capacity.
        /// </summary>
        public virtual void RecalcularConsumos(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            // Fuel goes first because the electric strategy computes installed capacity by
            // dividing the fuel consumption written here.
            CalcularConsumoDeCombustible(recalculoInfo);
            CalcularConsumoDeLubricante(recalculoInfo);
            CalcularCapacidadInstalada(recalculoInfo);
        }

        public virtual void CalcularCapacidadInstalada(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            // Only the electric engine gives a nonzero value. The hydrocarbon, pneumatic and
            // no-engine types return zero.
            ConsumoDeCapacidadInstalada = listaDeMotores[Motor].ObtenerConsumoDeCapacidadInstalada(recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH);
        }

        public virtual void CalcularMesesTrabajadosPorAnio(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            // Meses = Hea / (Gh / Cpi). For example, 2000 h and 20 units per hour over 0.1 per
            // hour give 2000/200 = 10. Both consumptions must be nonzero, because decimal division
            // by zero throws.
            MesesTrabajadosPorAnio = TiempoTrabajadoPorAnio / (ConsumoDeCombustible / ConsumoDeCapacidadInstalada);
            MesesTrabajadosPorAnio = MesesTrabajadosPorAnio.Precision(recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH);
            // Recomputes the installed capacity with the new month count.
            CalcularCapacidadInstalada(recalculoInfo);
        }

        /// <summary>
        /// The result goes through ConsumoDeCombustible into the fuel Consumo. That setter raises
        /// no notification, so this call does not refresh CombustibleEval.
        /// </summary>
        public virtual void CalcularConsumoDeCombustible(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            ConsumoDeCombustible = listaDeMotores[Motor].ObtenerConsumoDeCombustible(recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH);
        }

        /// <summary>
        /// Does the same work as CalcularCapacidadInstalada.
        /// </summary>
        public virtual void CalcularConsumoDeCapacidadInstalada(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            ConsumoDeCapacidadInstalada = listaDeMotores[Motor].ObtenerConsumoDeCapacidadInstalada(recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH);
        }

        public virtual void CalcularCoeficienteDeCombustible(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            // Derives the coefficient from the current fuel consumption, then recomputes
            // consumption from the coefficient, which settles it at the working precision.
            listaDeMotores[Motor].GenerarCoeficienteDeCombustible(recalculoInfo.DecimalesInfo);
            CalcularConsumoDeCombustible(recalculoInfo);
        }

        /// <summary>
        /// Unlike CalcularConsumoDeLubricante, it stores the strategy results without rounding them
        /// a second time.
        /// </summary>
        public virtual void CalcularLubricanteEntreCambios(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            short precision = recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH;
            // The consumption between changes and the quantity are set first, because the total is
            // their sum.
            ConsumoEntreCambiosDeAceite = listaDeMotores[Motor].ObtenerConsumoDeLubricanteEntreCambios(precision);
            CantidadDeLubricante = listaDeMotores[Motor].ObtenerCantidadDeLubricante(precision);
            ConsumoDeLubricante = listaDeMotores[Motor].ObtenerConsumoTotalDeLubricante(precision);
        }

        public virtual void CalcularCapacidadDeCarter(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            // For fuel engines, the sump is rebuilt as hours between changes times consumption
            // between changes. The other strategies return the stored sump unchanged.
            short precision = recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH;
            CapacidadDeCarter = listaDeMotores[Motor].ObtenerCapacidadDeCarter(precision);
            // A new sump capacity changes the consumption between changes, so the lubricant
            // figures are recomputed.
            CalcularConsumoDeLubricante(recalculoInfo);
        }

        public virtual void CalcularTiempoEntreCambios(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            short precision = recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH;
            // Derives the interval as sump over consumption. Unlike CalcularCapacidadDeCarter, no
            // lubricant recalculation follows.
            TiempoParaCambioDeAceite = listaDeMotores[Motor].ObtenerTiempoParaCambioDeLubricante(precision);
        }

        public virtual void CalcularCantidadDeLubricante(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            short precision = recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH;
            // Same three steps as CalcularLubricanteEntreCambios. The total must still come last.
            CantidadDeLubricante = listaDeMotores[Motor].ObtenerCantidadDeLubricante(precision);
            ConsumoEntreCambiosDeAceite = listaDeMotores[Motor].ObtenerConsumoDeLubricanteEntreCambios(precision);
            ConsumoDeLubricante = listaDeMotores[Motor].ObtenerConsumoTotalDeLubricante(precision);
        }

        public virtual void CalcularFactorDeLubricantePorCantidad(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            // Sets the factor backward from the entered quantity. The engine code also updates
            // ConsumoDeLubricante.
            FactorDeLubricante = listaDeMotores[Motor].ObtenerFactorDeLubricantePorCantidad(recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH);
            // Recomputing with the new factor rebuilds the quantity as Fo * power * factor. For
            // fuel engines, the entered quantity thus passes through double arithmetic and back.
            CalcularConsumoDeLubricante(recalculoInfo);
        }

        public virtual void CalcularFactorDeLubricantePorConsumo(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            // Sets the factor backward from the entered total. The engine code may throw when the
            // total is below the consumption between changes.
            FactorDeLubricante = listaDeMotores[Motor].ObtenerFactorDeLubricantePorConsumo(recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH);
            // For fuel engines the strategy has already stored the derived quantity, so this step
            // rebuilds the quantity and the total from it.
            CalcularConsumoDeLubricante(recalculoInfo);
        }

        public virtual void CalcularConsumoDeLubricante(RecalculoInfo recalculoInfo)
        {
            if (!listaDeMotores.ContainsKey(Motor))
            {
                return;
            }

            short precision = recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH;

            // Each value is rounded again here, even though the engine methods already round.
            ConsumoEntreCambiosDeAceite = listaDeMotores[Motor].ObtenerConsumoDeLubricanteEntreCambios(precision).Precision(precision);
            CantidadDeLubricante = listaDeMotores[Motor].ObtenerCantidadDeLubricante(precision).Precision(precision);
            ConsumoDeLubricante = listaDeMotores[Motor].ObtenerConsumoTotalDeLubricante(precision).Precision(precision);
        }

        public virtual List<FactorDeCargoFijo> ObtenerFactoresDeCargoFijo()
        {
            // Six rows in this order: investment, depreciation, insurance, maintenance, storage
            // and other charges. Each row is built from the stored amounts without recalculating
            // them.
            return new List<FactorDeCargoFijo>
                       {
                           GenerarFactorDeCargoFijo(FactorDeCostoHorario.Inversion),
                           GenerarFactorDeCargoFijo(FactorDeCostoHorario.Depreciacion),
                           GenerarFactorDeCargoFijo(FactorDeCostoHorario.Seguros),
                           GenerarFactorDeCargoFijo(FactorDeCostoHorario.Mantenimiento),
                           GenerarFactorDeCargoFijo(FactorDeCostoHorario.Almacenamiento),
                           GenerarFactorDeCargoFijo(FactorDeCostoHorario.OtrosCargosFijos),
                       };
        }

        public virtual List<FactorDeConsumo> ObtenerFactoresDeConsumo()
        {
            // Five fixed rows come first, followed by one row per matrix material, so the list
            // always has at least five entries.
            List<FactorDeConsumo> factores = new List<FactorDeConsumo>();

            FactorDeConsumo combustible = GenerarFactorDeConsumo(FactorDeCostoHorario.Combustible, Combustible, ConsumoDeCombustible);
            // Electric equipment shows installed capacity in the second position instead of
            // lubricant.
            FactorDeConsumo lubricante = (Motor == TipoDeMotor.Electrico) ? GenerarFactorDeConsumo(FactorDeCostoHorario.CapacidadInstalada, CapacidadInstalada, ConsumoDeCapacidadInstalada) : GenerarFactorDeConsumo(FactorDeCostoHorario.Lubricante, Lubricante, ConsumoDeLubricante);
            FactorDeConsumo llantas = GenerarFactorDeConsumo(FactorDeCostoHorario.Llantas, Llantas, ConsumoDeLlantas);
            FactorDeConsumo piezasEspeciales = GenerarFactorDeConsumo(FactorDeCostoHorario.PiezasEspeciales, PiezasEspeciales, ConsumoDePiezasEspeciales);
            FactorDeConsumo otrasFuentesDeEnergia = GenerarFactorDeConsumo(FactorDeCostoHorario.OtrasFuentesDeEnergia, OtrasFuentesDeEnergia, ConsumoDeOtrasFuentesDeEnergia);

            factores.AddRange(new[] { combustible, lubricante, llantas, piezasEspeciales, otrasFuentesDeEnergia });
            // Other consumptions are the material rows of the matrix, one factor per row.
            factores.AddRange(ObtenerFactoresDeOtrosConsumos());

            return factores;
        }

        public virtual List<FactorDeConsumo> ObtenerFactoresDeOtrosConsumos()
        {
            var factores = new List<FactorDeConsumo>();
            // Queries the matrix again on each call, so Matriz must be set.
            IList<RecursoComponente> materiales = Matriz.ObtieneComponentesPorTipoDeRecurso(TipoDeRecurso.Material);

            foreach (RecursoComponente componente in materiales)
            {
                decimal cantidad = componente.Cantidad;
                // The RecursoComponente overload is chosen here, so prices and totals come from
                // the matrix row itself.
                FactorDeConsumo otrosMateriales = GenerarFactorDeConsumo(FactorDeCostoHorario.OtrosConsumos, componente, cantidad);
                factores.Add(otrosMateriales);
            }

            return factores;
        }

        /// <summary>
        /// Blank row template that carries the other-consumption idle and standby percents.
        /// </summary>
        public virtual FactorDeConsumo ObtenerNuevoConsumo()
        {
            return new FactorDeConsumo
                            {
                                Factor = FactorDeCostoHorario.OtrosConsumos,
                                Descripcion = Resources.ConsumoOtrosText,
                                Formula = string.Empty,
                                Recurso = string.Empty,
                                Cantidad = decimal.Zero,
                                PorcentajeInactivo = PorcentajeDeOtrosConsumosInactivo,
                                PorcentajeEnEspera = PorcentajeDeOtrosConsumosEnEspera
                            };
        }

        private FactorDeConsumo GenerarFactorDeConsumo(FactorDeCostoHorario tipo, Recurso recurso, decimal cantidad)
        {
            // Other consumptions use the matrix quantity decimals. Fixed factors use the equipment
            // coefficient decimals.
            short precision = tipo == FactorDeCostoHorario.OtrosConsumos
                                 ? DecInfo.CantidadesEnMatrices
                                 : DecInfo.FactoresCoeficientesEquipoCH;
            // The resource's Unidad is read without a null check, so any resource in a slot needs
            // a unit. For OtrosConsumos, ObtenerTotal and its Mn and Me forms return zero, so only
            // the fixed slots get a nonzero cost from this overload.
            var factorDeConsumo = new FactorDeConsumo
            {
                Factor = tipo,
                Descripcion = ObtenerDescripcionDeFactor(tipo),
                Formula = ObtenerFormula(tipo),
                Oid = recurso == null ? 0 : recurso.Oid,
                Recurso = recurso == null ? string.Empty : recurso.Clave,
                PrecioUnitario = recurso == null ? decimal.Zero : recurso.CostoUnitario,
                PrecioMn = recurso == null ? decimal.Zero : recurso.CostoUnitarioMn,
                PrecioMe = recurso == null ? decimal.Zero : recurso.CostoUnitarioMe,
                Cantidad = cantidad.Precision(precision),
                CostoTotal = ObtenerTotal(tipo),
                CostoMn = ObtenerTotalMn(tipo),
                CostoMe = ObtenerTotalMe(tipo),
                PorcentajeInactivo = ObtenerPorcentajeInactivo(tipo),
                PorcentajeEnEspera = ObtenerPorcentajeEnEspera(tipo),
                NombreRecurso = recurso == null ? String.Empty : recurso.Descripcion,
                CostoInactivo = ObtenerTotalInactivo(tipo),
                Unidad = recurso == null ? String.Empty : recurso.Unidad.Oid,
                EvaluacionFormula = ObtenerEvaluacionFormula(tipo, recurso, cantidad)
            };

            // Overwrites the CostoInactivo set in the initializer with a value recomputed from
            // CostoTotal and the row's own percent.
            factorDeConsumo.CostoInactivo = ObtenerFactorInactivo(factorDeConsumo);
            factorDeConsumo.CostoInactivoMn = ObtenerFactorInactivoMn(factorDeConsumo);
            factorDeConsumo.CostoInactivoMe = ObtenerFactorInactivoMe(factorDeConsumo);
            factorDeConsumo.CostoEnEspera = ObtenerFactorEnEspera(factorDeConsumo);
            factorDeConsumo.CostoEnEsperaMn = ObtenerFactorEnEsperaMn(factorDeConsumo);
            factorDeConsumo.CostoEnEsperaMe = ObtenerFactorEnEsperaMe(factorDeConsumo);

            return factorDeConsumo;
        }

        /// <summary>
        /// Variant for matrix rows. Prices and totals come from the component, not from a Consumo
        /// slot.
        /// </summary>
        private FactorDeConsumo GenerarFactorDeConsumo(FactorDeCostoHorario tipo, RecursoComponente componente, decimal cantidad)
        {
            short precision = tipo == FactorDeCostoHorario.OtrosConsumos
                                 ? DecInfo.CantidadesEnMatrices
                                 : DecInfo.FactoresCoeficientesEquipoCH;
            // Costs come from the component's own totals, so each matrix row carries its real cost
            // into the idle and standby amounts computed below.
            var factorDeConsumo = new FactorDeConsumo
            {
                Factor = tipo,
                Descripcion = ObtenerDescripcionDeFactor(tipo),
                Formula = ObtenerFormula(tipo),
                Oid = componente.Recurso == null ? 0 : componente.Recurso.Oid,
                Componente = componente,
                Recurso = componente.Recurso == null ? string.Empty : componente.Recurso.Clave,
                PrecioUnitario = componente.Costo,
                PrecioMn = componente.CostoMonedaNacional,
                PrecioMe = componente.CostoMonedaExtranjera,
                Cantidad = cantidad.Precision(precision),
                CostoTotal = componente.Total,
                CostoMn = componente.TotalMonedaNacional,
                CostoMe = componente.TotalMonedaExtranjera,
                PorcentajeInactivo = ObtenerPorcentajeInactivo(tipo),
                PorcentajeEnEspera = ObtenerPorcentajeEnEspera(tipo),
                NombreRecurso = componente.Recurso == null ? String.Empty : componente.Recurso.Descripcion,
                Unidad = componente.Recurso == null ? string.Empty : componente.Recurso.Unidad.Oid,
                EvaluacionFormula = ObtenerEvaluacionFormula(tipo, componente.Recurso, cantidad)
            };

            // The initializer above sets no CostoInactivo, so these six lines are the only source
            // of the row's idle and standby costs.
            factorDeConsumo.CostoInactivo = ObtenerFactorInactivo(factorDeConsumo);
            factorDeConsumo.CostoInactivoMn = ObtenerFactorInactivoMn(factorDeConsumo);
            factorDeConsumo.CostoInactivoMe = ObtenerFactorInactivoMe(factorDeConsumo);
            factorDeConsumo.CostoEnEspera = ObtenerFactorEnEspera(factorDeConsumo);
            factorDeConsumo.CostoEnEsperaMn = ObtenerFactorEnEsperaMn(factorDeConsumo);
            factorDeConsumo.CostoEnEsperaMe = ObtenerFactorEnEsperaMe(factorDeConsumo);

            return factorDeConsumo;
        }

        /// <summary>
        /// Builds one operator row per matrix labour component. CostoTotal is the component total
        /// before division by shift hours.
        /// </summary>
        public virtual List<FactorDeOperacion> ObtenerFactoresDeOperacion(RecalculoInfo recalculoInfo)
        {
            var operadores = new List<FactorDeOperacion>();
            IList<RecursoComponente> manoDeObras = Matriz.ObtieneComponentesPorTipoDeRecurso(TipoDeRecurso.ManoDeObra);

            foreach (RecursoComponente componente in manoDeObras)
            {
                // Recurso and its Unidad are read without null checks, so every labour component
                // needs both.
                var operador = new FactorDeOperacion
                    {
                        Factor = FactorDeCostoHorario.Operacion,
                        Descripcion = Resources.OperacionText,
                        Formula = string.Empty,
                        Oid = componente.Recurso.Oid,
                        Componente = componente,
                        Recurso = componente.Recurso.Clave,
                        Cantidad = componente.Cantidad.Precision(DecInfo.CantidadesEnMatrices)
                    };
                // The salaries are the component's unit costs in each currency. SalarioFijado
                // copies the component's FijarCostospp4439 flag.
                operador.Salario = componente.Costo;
                operador.SalarioMn = componente.CostoMonedaNacional;
                operador.SalarioMe = componente.CostoMonedaExtranjera;
                operador.SalarioFijado = componente.FijarCostospp4439;
                operador.CostoTotal = componente.Total;
                operador.CostoMn = componente.TotalMonedaNacional;
                operador.CostoMe = componente.TotalMonedaExtranjera;
                operador.PorcentajeInactivo = PorcentajeDeOperacionInactivo;

                // Rounds the fraction to percentage decimals. For example, 15 percent becomes
                // 0.15, and 300.00 then gives 45.00.
                decimal porcentajesInactivo = (PorcentajeDeOperacionInactivo / 100.00m).Precision(DecInfo.Porcentajes);
                operador.CostoInactivo =
                    (operador.CostoTotal * porcentajesInactivo).Precision(DecInfo.Costos);
                operador.CostoInactivoMn =
                    (operador.CostoMn * porcentajesInactivo).Precision(DecInfo.Costos);
                operador.CostoInactivoMe =
                    (operador.CostoMe * porcentajesInactivo).Precision(DecInfo.Costos);

                operador.PorcentajeEnEspera = PorcentajeDeOperacionEnEspera;
                // Standby uses the same rounding: 10 percent becomes 0.10, and 300.00 then gives
                // 30.00.
                decimal porcentajesEnEspera = (PorcentajeDeOperacionEnEspera / 100.00m).Precision(DecInfo.Porcentajes);
                operador.CostoEnEspera =
                    (operador.CostoTotal * porcentajesEnEspera).Precision(DecInfo.Costos);
                operador.CostoEnEsperaMn =
                    (operador.CostoMn * porcentajesEnEspera).Precision(DecInfo.Costos);
                operador.CostoEnEsperaMe =
                    (operador.CostoMe * porcentajesEnEspera).Precision(DecInfo.Costos);

                operador.NombreRecurso = componente.Recurso.Descripcion;
                operador.Unidad = componente.Recurso.Unidad.Oid;
                operadores.Add(operador);
            }

            return operadores;
        }

        public virtual FactorDeOperacion ObtenerNuevoOperador()
        {
            // Template only; it is not inserted into the matrix.
            return new FactorDeOperacion
                        {
                            Factor = FactorDeCostoHorario.Operacion,
                            Descripcion = Resources.OperacionText,
                            Formula = string.Empty,
                            Recurso = string.Empty,
                            Cantidad = decimal.Zero,
                            PorcentajeInactivo = PorcentajeDeOperacionInactivo,
                            PorcentajeEnEspera = PorcentajeDeOperacionEnEspera
                        };
        }

        public virtual RecursoComponente RemoverOperacion(RecursoComponente componente)
        {
            // Removes the component from the matrix and returns the same reference.
            Matriz.RemueveComponente(componente);
            return componente;
        }

        /// <summary>
        /// A fixed-charge row combines the stored amounts. Nothing is recomputed here.
        /// </summary>
        private FactorDeCargoFijo GenerarFactorDeCargoFijo(FactorDeCostoHorario tipo)
        {
            // ObtenerFormula has no case for OtrosCargosFijos, so that row gets an empty formula.
            // The amounts and percents come from the switch helpers below.
            return new FactorDeCargoFijo
            {
                Factor = tipo,
                Descripcion = ObtenerDescripcionDeFactor(tipo),
                Formula = ObtenerFormula(tipo),
                CostoTotal = ObtenerTotal(tipo),
                CostoMn = ObtenerCostoMonedaNacional(tipo),
                CostoMe = ObtenerCostoMonedaExtranjera(tipo),
                PorcentajeInactivo = ObtenerPorcentajeInactivo(tipo),
                CostoInactivo = ObtenerTotalInactivo(tipo),
                CostoInactivoMn = ObtenerCostoInactivoMonedaNacional(tipo),
                CostoInactivoMe = ObtenerCostoInactivoMonedaExtranjera(tipo),
                PorcentajeEnEspera = ObtenerPorcentajeEnEspera(tipo),
                CostoEnEspera = ObtenerTotalEnEspera(tipo),
                CostoEnEsperaMn = ObtenerCostoEnEsperaMonedaNacional(tipo),
                CostoEnEsperaMe = ObtenerCostoEnEsperaMonedaExtranjera(tipo)
            };
        }

        /// <summary>
        /// Six fixed charges are mapped. Any other factor returns zero.
        /// </summary>
        private decimal ObtenerCostoMonedaNacional(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionMn;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionMn;
                case FactorDeCostoHorario.Seguros:
                    return SeguroMn;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoMn;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoMn;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosFijosMn;
                default:
                    return decimal.Zero;
            }
        }

        private decimal ObtenerCostoInactivoMonedaNacional(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionInactivoMn;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionInactivoMn;
                case FactorDeCostoHorario.Seguros:
                    return SeguroInactivoMn;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoInactivoMn;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoInactivoMn;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosInactivoMn;
                default:
                    return decimal.Zero;
            }
        }

        private decimal ObtenerCostoEnEsperaMonedaNacional(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionEnEsperaMn;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionEnEsperaMn;
                case FactorDeCostoHorario.Seguros:
                    return SeguroEnEsperaMn;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoEnEsperaMn;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoEnEsperaMn;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosEnEsperaMn;
                default:
                    return decimal.Zero;
            }
        }

        private decimal ObtenerCostoMonedaExtranjera(FactorDeCostoHorario tipo)
        {
            // Foreign-currency version of ObtenerCostoMonedaNacional, with the same six cases and
            // a zero default.
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionMe;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionMe;
                case FactorDeCostoHorario.Seguros:
                    return SeguroMe;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoMe;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoMe;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosFijosMe;
                default:
                    return decimal.Zero;
            }
        }

        private decimal ObtenerCostoInactivoMonedaExtranjera(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionInactivoMe;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionInactivoMe;
                case FactorDeCostoHorario.Seguros:
                    return SeguroInactivoMe;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoInactivoMe;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoInactivoMe;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosInactivoMe;
                default:
                    return decimal.Zero;
            }
        }

        private decimal ObtenerCostoEnEsperaMonedaExtranjera(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionEnEsperaMe;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionEnEsperaMe;
                case FactorDeCostoHorario.Seguros:
                    return SeguroEnEsperaMe;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoEnEsperaMe;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoEnEsperaMe;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosEnEsperaMe;
                default:
                    return decimal.Zero;
            }
        }

        /// <summary>
        /// Rounds the percent, divides by 100, rounds again, then applies it to the cost rounded to
        /// cost decimals. For example, 150.00 at 30 percent gives 45.00.
        /// </summary>
        private decimal ObtenerFactorInactivo(FactorDeConsumo factor)
        {
            short precisionCostos = DecInfo.Costos;
            short precisionPorcentajes = DecInfo.Porcentajes;
            decimal factorPorcentajeInactivo = factor.PorcentajeInactivo.Precision(precisionPorcentajes)/100.00m;
            // The fraction is rounded again because dividing by 100 adds two decimals. With 2
            // percentage decimals, for example, 12.5 percent becomes 0.125 and is then brought
            // back to 2 decimals.
            factorPorcentajeInactivo = factorPorcentajeInactivo.Precision(precisionPorcentajes);
            decimal costoInactivo = factor.CostoTotal.Precision(precisionCostos)*factorPorcentajeInactivo;
            return costoInactivo.Precision(precisionCostos);
        }

        private decimal ObtenerFactorInactivoMn(FactorDeConsumo factor)
        {
            short precisionCostos = DecInfo.Costos;
            short precisionPorcentajes = DecInfo.Porcentajes;
            decimal factorPorcentajeInactivoMn = factor.PorcentajeInactivo.Precision(precisionPorcentajes)/100.00m;
            factorPorcentajeInactivoMn = factorPorcentajeInactivoMn.Precision(precisionPorcentajes);
            decimal costoInactivoMn = factor.CostoMn.Precision(precisionCostos)*factorPorcentajeInactivoMn;
            return costoInactivoMn.Precision(precisionCostos);
        }

        private decimal ObtenerFactorInactivoMe(FactorDeConsumo factor)
        {
            short precisionCostos = DecInfo.Costos;
            short precisionPorcentajes = DecInfo.Porcentajes;
            decimal factorPorcentajeInactivoMe = factor.PorcentajeInactivo.Precision(precisionPorcentajes)/100;
            factorPorcentajeInactivoMe = factorPorcentajeInactivoMe.Precision(precisionPorcentajes);
            decimal costoInactivoMe = factor.CostoMe.Precision(precisionCostos)*factorPorcentajeInactivoMe;
            return costoInactivoMe.Precision(precisionCostos);
        }

        /// <summary>
        /// Standby version of ObtenerFactorInactivo, using PorcentajeEnEspera with the same two
        /// roundings.
        /// </summary>
        private decimal ObtenerFactorEnEspera(FactorDeConsumo factor)
        {
            short precisionCostos = DecInfo.Costos;
            short precisionPorcentajes = DecInfo.Porcentajes;
            decimal factorPorcentajeEnEspera = factor.PorcentajeEnEspera.Precision(precisionPorcentajes)/100.00m;
            factorPorcentajeEnEspera = factorPorcentajeEnEspera.Precision(precisionPorcentajes);
            decimal costoEnEspera = factor.CostoTotal.Precision(precisionCostos)*factorPorcentajeEnEspera;
            return costoEnEspera.Precision(precisionCostos);
        }

        private decimal ObtenerFactorEnEsperaMn(FactorDeConsumo factor)
        {
            short precisionCostos = DecInfo.Costos;
            short precisionPorcentajes = DecInfo.Porcentajes;
            decimal factorPorcentajeEnEsperaMn = factor.PorcentajeEnEspera.Precision(precisionPorcentajes)/100.00m;
            factorPorcentajeEnEsperaMn = factorPorcentajeEnEsperaMn.Precision(precisionPorcentajes);
            decimal costoEnEsperaMn = factor.CostoMn.Precision(precisionCostos)*factorPorcentajeEnEsperaMn;
            return costoEnEsperaMn.Precision(precisionCostos);
        }

        private decimal ObtenerFactorEnEsperaMe(FactorDeConsumo factor)
        {
            short precisionCostos = DecInfo.Costos;
            short precisionPorcentajes = DecInfo.Porcentajes;
            decimal factorPorcentajeEnEsperaMe = factor.PorcentajeEnEspera.Precision(precisionPorcentajes)/100.00m;
            factorPorcentajeEnEsperaMe = factorPorcentajeEnEsperaMe.Precision(precisionPorcentajes);
            decimal costoEnEsperaMe = factor.CostoMe.Precision(precisionCostos)*factorPorcentajeEnEsperaMe;
            return costoEnEsperaMe.Precision(precisionCostos);
        }

        private string ObtenerDescripcionDeFactor(FactorDeCostoHorario tipo)
        {
            // Two labels are literal strings rather than resources. Factors without a case, such
            // as Operacion, get an empty description.
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return Resources.CargoFijoInversionText;
                case FactorDeCostoHorario.Depreciacion:
                    return Resources.CargoFijoDepreciacionText;
                case FactorDeCostoHorario.Seguros:
                    return Resources.CargoFijoSegurosText;
                case FactorDeCostoHorario.Mantenimiento:
                    return Resources.CargoFijoMantenimientoText;
                case FactorDeCostoHorario.Almacenamiento:
                    return Resources.CargoFijoAlmacenamientoText;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return Resources.CargoFijoOtrosCargosText;
                case FactorDeCostoHorario.Combustible:
                    return Resources.ConsumoCombustibleText;
                case FactorDeCostoHorario.Lubricante:
                    return Resources.ConsumoLubricanteText;
                case FactorDeCostoHorario.Llantas:
                    return Resources.ConsumoLlantasText;
                case FactorDeCostoHorario.PiezasEspeciales:
                    return Resources.ConsumoPiezasEspecialesText;
                case FactorDeCostoHorario.OtrasFuentesDeEnergia:
                    return "Otras fuentes de energía";
                case FactorDeCostoHorario.CapacidadInstalada:
                    return "Capacidad instalada";
                case FactorDeCostoHorario.OtrosConsumos:
                    return Resources.ConsumoOtrosText;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Symbolic formula shown beside each factor. Factors not listed get an empty string.
        /// </summary>
        private string ObtenerFormula(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return "Im=((Vm+Vr)/2Hea)i";
                case FactorDeCostoHorario.Depreciacion:
                    return "D=(Vm-Vr)/Ve";
                case FactorDeCostoHorario.Seguros:
                    return "Sm=((Vm+Vr)/2Hea)s";
                case FactorDeCostoHorario.Mantenimiento:
                    return "M=Ko*D";
                case FactorDeCostoHorario.Almacenamiento:
                    return "A=K*D";
                case FactorDeCostoHorario.Combustible:
                    return "Co = Gh*Pc";
                case FactorDeCostoHorario.Lubricante:
                    return "Lb = (Ah+Ga)Pac";
                case FactorDeCostoHorario.Llantas:
                    return "Pn/Vn";
                case FactorDeCostoHorario.PiezasEspeciales:
                    return "Pa/Va";
                case FactorDeCostoHorario.CapacidadInstalada:
                    return "Cpi = Gh/(Hea/Ma)*Pc";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The three prefix strings are built on every call, whatever the factor. Formatting is
        /// invariant, so decimals print with '.'.
        /// </summary>
        private string ObtenerEvaluacionFormula(FactorDeCostoHorario tipo, Recurso recurso, decimal cantidad)
        {
            // Zero, formatted with the cost decimals. It is used as the price when a slot has no
            // resource.
            string precioRecurso = (decimal.Zero).Precision(DecInfo.Costos).ToString(CultureInfo.InvariantCulture);
            // Ends with '*' so that appending a price gives the Gh*Pc form of the fuel formula.
            string consumoDeCombustible = ConsumoDeCombustible.Precision(DecInfo.FactoresCoeficientesEquipoCH).ToString(CultureInfo.InvariantCulture) + "*";
            // The quantity and the consumption between changes go inside one pair of parentheses,
            // ahead of the lubricant price.
            string consumoDeLubricante = "(" + CantidadDeLubricante.Precision(DecInfo.FactoresCoeficientesEquipoCH).ToString(CultureInfo.InvariantCulture) + "+" + ConsumoEntreCambiosDeAceite.Precision(DecInfo.FactoresCoeficientesEquipoCH).ToString(CultureInfo.InvariantCulture) + ")";
            // Mirrors Cpi = Gh/(Hea/Ma)*Pc, with the capacity price or zero.
            string consumoDeCapacidadInstalada = String.Format("{0}/({1}/{2})*{3}",
                                                           ConsumoDeCombustible.Precision(DecInfo.FactoresCoeficientesEquipoCH).ToString(CultureInfo.InvariantCulture),
                                                           TiempoTrabajadoPorAnio.Precision(DecInfo.FactoresCoeficientesEquipoCH).ToString(CultureInfo.InvariantCulture),
                                                           MesesTrabajadosPorAnio.Precision(DecInfo.FactoresCoeficientesEquipoCH).ToString(CultureInfo.InvariantCulture),
                                                           (CapacidadInstalada != null ? CapacidadInstalada.CostoUnitario : 0.0m).Precision(DecInfo.Costos).ToString(CultureInfo.InvariantCulture));

            switch (tipo)
            {
                case FactorDeCostoHorario.Combustible:
                    return Combustible == null
                               ? consumoDeCombustible + precioRecurso
                               : consumoDeCombustible + Combustible.CostoUnitario.Precision(DecInfo.Costos).ToString(CultureInfo.InvariantCulture);

                case FactorDeCostoHorario.CapacidadInstalada:
                    return consumoDeCapacidadInstalada;

                case FactorDeCostoHorario.OtrasFuentesDeEnergia:
                    // No format provider is passed here, so this branch formats with the current
                    // culture, unlike the invariant texts around it. The default branch below does
                    // the same.
                    return String.Format("{0}*{1}", ConsumoDeOtrasFuentesDeEnergia.Precision(DecInfo.FactoresCoeficientesEquipoCH), ValorDeOtrasFuentesDeEnergia.Precision(DecInfo.Costos));

                case FactorDeCostoHorario.Lubricante:
                    return Lubricante == null
                               ? consumoDeLubricante + precioRecurso
                               : consumoDeLubricante + Lubricante.CostoUnitario.Precision(DecInfo.Costos).ToString(CultureInfo.InvariantCulture);

                // Prints all tyres' value over their service life, matching Pn/Vn.
                case FactorDeCostoHorario.Llantas:
                    return ValorTotalDeLlantas.Precision(DecInfo.Costos).ToString(CultureInfo.InvariantCulture)
                           + "/" + VidaEconomicaDeLlantas.Precision(2).ToString(CultureInfo.InvariantCulture);

                case FactorDeCostoHorario.PiezasEspeciales:
                    return ValorDePiezasEspeciales.Precision(DecInfo.Costos).ToString(CultureInfo.InvariantCulture)
                           + "/" + VidaEconomicaDePiezasEspeciales.Precision(2).ToString(CultureInfo.InvariantCulture);

                default:
                    // Other rows print quantity times the resource's unit cost, or an empty string
                    // when there is no resource.
                    return recurso == null ? String.Empty : String.Format("{0}*{1}", cantidad.Precision(DecInfo.CantidadesEnMatrices), recurso.CostoUnitario.Precision(DecInfo.Costos));
            }
        }

        /// <summary>
        /// Returns zero for OtrosConsumos and Operacion, whose rows take their totals from matrix
        /// components instead.
        /// </summary>
        private decimal ObtenerTotal(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return Inversion;
                case FactorDeCostoHorario.Depreciacion:
                    return Depreciacion;
                case FactorDeCostoHorario.Seguros:
                    return Seguro;
                case FactorDeCostoHorario.Mantenimiento:
                    return Mantenimiento;
                case FactorDeCostoHorario.Almacenamiento:
                    return Almacenamiento;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosFijos;
                case FactorDeCostoHorario.Combustible:
                    return TotalDeCombustible;
                case FactorDeCostoHorario.CapacidadInstalada:
                    return TotalDeCapacidadInstalada;
                case FactorDeCostoHorario.Lubricante:
                    return TotalDeLubricante;
                case FactorDeCostoHorario.Llantas:
                    return TotalDeLlantas;
                case FactorDeCostoHorario.PiezasEspeciales:
                    return TotalDePiezasEspeciales;
                case FactorDeCostoHorario.OtrasFuentesDeEnergia:
                    return TotalDeOtrasFuentesDeEnergia;
                default:
                    return 0.0m;
            }
        }

        /// <summary>
        /// National-currency version of the same mapping.
        /// </summary>
        private decimal ObtenerTotalMn(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionMn;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionMn;
                case FactorDeCostoHorario.Seguros:
                    return SeguroMn;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoMn;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoMn;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosFijosMn;
                case FactorDeCostoHorario.Combustible:
                    return TotalDeCombustibleMn;
                case FactorDeCostoHorario.CapacidadInstalada:
                    return TotalDeCapacidadInstaladaMn;
                case FactorDeCostoHorario.Lubricante:
                    return TotalDeLubricanteMn;
                case FactorDeCostoHorario.Llantas:
                    return TotalDeLlantasMn;
                case FactorDeCostoHorario.PiezasEspeciales:
                    return TotalDePiezasEspecialesMn;
                case FactorDeCostoHorario.OtrasFuentesDeEnergia:
                    return TotalDeOtrasFuentesDeEnergiaMn;
                default:
                    return 0.0m;
            }
        }

        private decimal ObtenerTotalMe(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionMe;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionMe;
                case FactorDeCostoHorario.Seguros:
                    return SeguroMe;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoMe;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoMe;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosFijosMe;
                case FactorDeCostoHorario.Combustible:
                    return TotalDeCombustibleMe;
                case FactorDeCostoHorario.CapacidadInstalada:
                    return TotalDeCapacidadInstaladaMe;
                case FactorDeCostoHorario.Lubricante:
                    return TotalDeLubricanteMe;
                case FactorDeCostoHorario.Llantas:
                    return TotalDeLlantasMe;
                case FactorDeCostoHorario.PiezasEspeciales:
                    return TotalDePiezasEspecialesMe;
                case FactorDeCostoHorario.OtrasFuentesDeEnergia:
                    return TotalDeOtrasFuentesDeEnergiaMe;
                default:
                    return 0.0m;
            }
        }

        /// <summary>
        /// Unlike ObtenerTotal, this mapping covers OtrosConsumos and returns the standby amount of
        /// the whole matrix materials total.
        /// </summary>
        private decimal ObtenerTotalEnEspera(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionEnEspera;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionEnEspera;
                case FactorDeCostoHorario.Seguros:
                    return SeguroEnEspera;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoEnEspera;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoEnEspera;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosEnEspera;
                case FactorDeCostoHorario.Combustible:
                    return TotalDeCombustibleEnEspera;
                case FactorDeCostoHorario.CapacidadInstalada:
                    return TotalDeCapacidadInstaladaEnEspera;
                case FactorDeCostoHorario.Lubricante:
                    return TotalDeLubricanteEnEspera;
                case FactorDeCostoHorario.Llantas:
                    return TotalDeLlantasEnEspera;
                case FactorDeCostoHorario.PiezasEspeciales:
                    return TotalDePiezasEspecialesEnEspera;
                case FactorDeCostoHorario.OtrasFuentesDeEnergia:
                    return TotalDeOtrasFuentesDeEnergiaEnEspera;
                case FactorDeCostoHorario.OtrosConsumos:
                    return TotalDeOtrosConsumosEnEspera;
                default:
                    return decimal.Zero;
            }
        }

        /// <summary>
        /// Used by the fixed-charge rows, and as the first CostoInactivo of a consumption row,
        /// which GenerarFactorDeConsumo then replaces.
        /// </summary>
        private decimal ObtenerTotalInactivo(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return InversionInactivo;
                case FactorDeCostoHorario.Depreciacion:
                    return DepreciacionInactivo;
                case FactorDeCostoHorario.Seguros:
                    return SeguroInactivo;
                case FactorDeCostoHorario.Mantenimiento:
                    return MantenimientoInactivo;
                case FactorDeCostoHorario.Almacenamiento:
                    return AlmacenamientoInactivo;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return OtrosCargosInactivo;
                case FactorDeCostoHorario.Combustible:
                    return TotalDeCombustibleInactivo;
                case FactorDeCostoHorario.CapacidadInstalada:
                    return TotalDeCapacidadInstaladaInactivo;
                case FactorDeCostoHorario.Lubricante:
                    return TotalDeLubricanteInactivo;
                case FactorDeCostoHorario.Llantas:
                    return TotalDeLlantasInactivo;
                case FactorDeCostoHorario.PiezasEspeciales:
                    return TotalDeLlantasInactivo;
                case FactorDeCostoHorario.OtrasFuentesDeEnergia:
                    return TotalDeOtrasFuentesDeEnergiaInactivo;
                case FactorDeCostoHorario.OtrosConsumos:
                    return TotalDeOtrosConsumosInactivo;
                default:
                    return decimal.Zero;
            }
        }

        /// <summary>
        /// Factors without a case, such as Operacion, get zero, so their idle and standby costs
        /// come out zero wherever this lookup feeds them.
        /// </summary>
        private decimal ObtenerPorcentajeEnEspera(FactorDeCostoHorario tipo)
        {
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return PorcentajeDeInversionEnEspera;
                case FactorDeCostoHorario.Depreciacion:
                    return PorcentajeDeDepreciacionEnEspera;
                case FactorDeCostoHorario.Seguros:
                    return PorcentajeDeSeguroEnEspera;
                case FactorDeCostoHorario.Mantenimiento:
                    return PorcentajeDeMantenimientoEnEspera;
                case FactorDeCostoHorario.Almacenamiento:
                    return PorcentajeDeAlmacenamientoEnEspera;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return PorcentajeDeOtrosCargosFijosEnEspera;
                case FactorDeCostoHorario.Combustible:
                    return PorcentajeDeCombustibleEnEspera;
                case FactorDeCostoHorario.CapacidadInstalada:
                    return PorcentajeDeCapacidadInstaladaEnEspera;
                case FactorDeCostoHorario.Lubricante:
                    return PorcentajeDeLubricanteEnEspera;
                case FactorDeCostoHorario.Llantas:
                    return PorcentajeDeLlantasEnEspera;
                case FactorDeCostoHorario.PiezasEspeciales:
                    return PorcentajeDePiezasEspecialesEnEspera;
                case FactorDeCostoHorario.OtrasFuentesDeEnergia:
                    return PorcentajeDeOtrasFuentesDeEnergiaEnEspera;
                case FactorDeCostoHorario.OtrosConsumos:
                    return PorcentajeDeOtrosConsumosEnEspera;
                default:
                    return decimal.Zero;
            }
        }

        private decimal ObtenerPorcentajeInactivo(FactorDeCostoHorario tipo)
        {
            // Idle version of ObtenerPorcentajeEnEspera, with the same cases.
            switch (tipo)
            {
                case FactorDeCostoHorario.Inversion:
                    return PorcentajeDeInversionInactivo;
                case FactorDeCostoHorario.Depreciacion:
                    return PorcentajeDeDepreciacionInactivo;
                case FactorDeCostoHorario.Seguros:
                    return PorcentajeDeSeguroInactivo;
                case FactorDeCostoHorario.Mantenimiento:
                    return PorcentajeDeMantenimientoInactivo;
                case FactorDeCostoHorario.Almacenamiento:
                    return PorcentajeDeAlmacenamientoInactivo;
                case FactorDeCostoHorario.OtrosCargosFijos:
                    return PorcentajeDeOtrosCargosFijosInactivo;
                case FactorDeCostoHorario.Combustible:
                    return PorcentajeDeCombustibleInactivo;
                case FactorDeCostoHorario.CapacidadInstalada:
                    return PorcentajeDeCapacidadInstaladaInactivo;
                case FactorDeCostoHorario.Lubricante:
                    return PorcentajeDeLubricanteInactivo;
                case FactorDeCostoHorario.Llantas:
                    return PorcentajeDeLlantasInactivo;
                case FactorDeCostoHorario.PiezasEspeciales:
                    return PorcentajeDePiezasEspecialesInactivo;
                case FactorDeCostoHorario.OtrasFuentesDeEnergia:
                    return PorcentajeDeOtrasFuentesDeEnergiaInactivo;
                case FactorDeCostoHorario.OtrosConsumos:
                    return PorcentajeDeOtrosConsumosInactivo;
                default:
                    return decimal.Zero;
            }
        }

        /// <summary>
        /// The engine table is filled with all five types here. Code that guards with ContainsKey
        /// only skips on types added outside this table.
        /// </summary>
        private void InicializarCostoHorario()
        {
            Composicion = ComposicionDeRecurso.Simple;
            Tipo = TipoDeRecurso.EquipoCostoHorario;
            Motor = TipoDeMotor.Diesel;
            TipoDeCostoHorario = TipoDeCostoHorario.Otro;
            FormaDeCalculo = FormaDeCalculoDeEquipo.Estandar;

            // Each strategy receives this object, so its reads and writes go to the owning
            // instance.
            listaDeMotores = new Dictionary<TipoDeMotor, MotorBase>
                                 {
                                     {TipoDeMotor.Diesel, new MotorDiesel(this)},
                                     {TipoDeMotor.Gasolina, new MotorGasolina(this)},
                                     {TipoDeMotor.Electrico, new MotorElectrico(this)},
                                     {TipoDeMotor.Neumatico, new MotorNeumatico(this)},
                                     {TipoDeMotor.NoUtiliza, new SinMotor(this)}
                                 };
            // Default 8-hour shift used by CalcularMontoPorHoras.
            HorasPorTurno = 8;
        }

        private void CalcularCantidadesDeLlantasyPiezasEspeciales()
        {
            // Rounds with DecInfo, because its caller passes no RecalculoInfo.
            short precision = DecInfo.FactoresCoeficientesEquipoCH;

            // Tyres per hour = count / service life. For example, 6 tyres over 2000 h gives 0.003.
            // A service life of zero gives zero.
            ConsumoDeLlantas = VidaEconomicaDeLlantas == decimal.Zero ? decimal.Zero
                                    : (NumeroDeLlantas / VidaEconomicaDeLlantas.Precision(2)).Precision(precision);

            // One set of parts spread over its service life. For example, 1/5000 gives 0.0002.
            ConsumoDePiezasEspeciales = VidaEconomicaDePiezasEspeciales == decimal.Zero ? decimal.Zero
                                            : (decimal.One / VidaEconomicaDePiezasEspeciales.Precision(2)).Precision(precision);
        }

        /// <summary>
        /// Net value = acquisition - all tyres - special parts. For example, 1,000,000 - 20,000 -
        /// 30,000 = 950,000, and a 10 percent rescue gives 95,000.
        /// </summary>
        private void CalculaMontos()
        {
            // Each term is rounded to cost decimals before subtracting, while the Mn and Me forms
            // below subtract unrounded values. There is no floor at zero: tyres and parts worth
            // more than the acquisition value give a negative net value.
            ValorNeto = ValorDeAdquisicion.Precision(DecInfo.Costos)
                - ValorTotalDeLlantas.Precision(DecInfo.Costos) - ValorDePiezasEspeciales.Precision(DecInfo.Costos);

            // The per-currency net value is forced to zero when that currency holds no acquisition
            // value, unlike the consolidated figure.
            ValorNetoMn = ValorDeAdquisicionMn == 0
                                             ? decimal.Zero
                                             : ValorDeAdquisicionMn - ValorTotalDeLlantasMn - ValorDePiezasEspecialesMn;
            ValorNetoMe = ValorDeAdquisicionMe == 0
                                             ? decimal.Zero
                                             : ValorDeAdquisicionMe - ValorTotalDeLlantasMe - ValorDePiezasEspecialesMe;

            // The same fraction serves all three currencies. A currency with no acquisition value
            // has a zero net value and therefore a zero rescue value.
            decimal porcentajeDeRescate = PorcentajeDeRescate.Precision(DecInfo.Porcentajes) / 100.00m;

            ValorDeRescate = 
                (ValorNeto.Precision(DecInfo.Costos) * porcentajeDeRescate).Precision(DecInfo.Costos);
            ValorDeRescateMn = 
                (ValorNetoMn.Precision(DecInfo.Costos) * porcentajeDeRescate).Precision(DecInfo.Costos);
            ValorDeRescateMe = 
                (ValorNetoMe.Precision(DecInfo.Costos) * porcentajeDeRescate).Precision(DecInfo.Costos);
        }

        /// <summary>
        /// The calculator runs charges in this order: investment, depreciation, insurance,
        /// maintenance, storage, others, then totals. Maintenance and storage are built from
        /// depreciation.
        /// </summary>
        private void CalculaCostoDeCargosFijos(RecalculoInfo recalculoInfo)
        {
            // A new calculator is built on every recalculation, holding this object and the
            // caller's RecalculoInfo.
            var calculadoraDeCargosFijos = new CalculadoraDeCargosFijos(this, recalculoInfo);
            calculadoraDeCargosFijos.CalcularInversion();
            calculadoraDeCargosFijos.CalcularDepreciacion();
            calculadoraDeCargosFijos.CalcularSeguro();
            calculadoraDeCargosFijos.CalcularMantenimiento();
            calculadoraDeCargosFijos.CalcularAlmacenamiento();
            calculadoraDeCargosFijos.CalcularOtrosCargosFijos();
            calculadoraDeCargosFijos.CalcularTotales();
        }

        private void InicializarParametros()
        {
            // With the defaults Diesel and Otro set just before, this gives a fuel coefficient of
            // 0.1514, a lubricant factor of 0.0095 and an operation factor of zero.
            EstablecerParametrosSegunMotor();
        }

        /// <summary>
        /// Starting coefficients chosen from Motor and TipoDeCostoHorario. The float literals are
        /// widened to double, so they carry float rounding.
        /// </summary>
        private void EstablecerParametrosSegunMotor()
        {
            switch (Motor)
            {
                case TipoDeMotor.Diesel:
                    CoeficienteDeCombustible = 0.1514f;
                    FactorDeLubricante = 0.0095f;
                    switch (TipoDeCostoHorario)
                    {
                        case TipoDeCostoHorario.GrupoI:
                            FactorDeOperacion = 0.09400m;
                            break;
                        case TipoDeCostoHorario.GrupoII:
                            FactorDeOperacion = 0.13400m;
                            break;
                        default:
                            FactorDeOperacion = decimal.Zero;
                            break;
                    }
                    break;
                case TipoDeMotor.Gasolina:
                    CoeficienteDeCombustible = 0.2271f;
                    FactorDeLubricante = 0.0075f;
                    switch (TipoDeCostoHorario)
                    {
                        case TipoDeCostoHorario.GrupoI:
                            FactorDeOperacion = 0.13400m;
                            break;
                        case TipoDeCostoHorario.GrupoII:
                            FactorDeOperacion = 0.20100m;
                            break;
                        default:
                            FactorDeOperacion = decimal.Zero;
                            break;
                    }
                    break;
                // Other engine types only clear the operation factor; the two coefficients keep
                // their current values.
                default:
                    FactorDeOperacion = decimal.Zero;
                    break;
            }
        }
        /// <summary>
        /// Copies the standby and idle percents for each listed factor. Unlisted types are ignored,
        /// and a later entry of the same type overwrites an earlier one.
        /// </summary>
        public virtual void AplicarConfiguracionDeFactores(IList<Propuesta.ConfiguracionFactorEquipoCH> factores)
        {
            // factores must not be null, because the foreach dereferences it.
            foreach (Propuesta.ConfiguracionFactorEquipoCH factor in factores)
            {
                // The assignments go through the properties. Fixed-charge percents therefore raise
                // notifications, while consumption percents write straight into the porcentajes
                // slots.
                switch (factor.TipoFactor)
                {
                    case TipoDeFactorEquipoCH.Depreciacion:
                        PorcentajeDeDepreciacionEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeDepreciacionInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.Inversion:
                        PorcentajeDeInversionEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeInversionInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.Seguros:
                        PorcentajeDeSeguroEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeSeguroInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.Mantenimiento:
                        PorcentajeDeMantenimientoEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeMantenimientoInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.Almacenamiento:
                        PorcentajeDeAlmacenamientoEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeAlmacenamientoInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.OtrosCargosFijos:
                        PorcentajeDeOtrosCargosFijosEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeOtrosCargosFijosInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.Combustible:
                        PorcentajeDeCombustibleEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeCombustibleInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.CapacidadInstalada:
                        PorcentajeDeCapacidadInstaladaEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeCapacidadInstaladaInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.Lubricante:
                        PorcentajeDeLubricanteEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeLubricanteInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.Llantas:
                        PorcentajeDeLlantasEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeLlantasInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.PiezasEspeciales:
                        PorcentajeDePiezasEspecialesEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDePiezasEspecialesInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.OtrosConsumos:
                        PorcentajeDeOtrosConsumosEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeOtrosConsumosInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.OtrasFuentesDeEnergia:
                        PorcentajeDeOtrasFuentesDeEnergiaEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeOtrasFuentesDeEnergiaInactivo = factor.PorcentajeInactivo;
                        break;
                    case TipoDeFactorEquipoCH.Operacion:
                        PorcentajeDeOperacionEnEspera = factor.PorcentajeEnEspera;
                        PorcentajeDeOperacionInactivo = factor.PorcentajeInactivo;
                        break;
                }
            }
        }

        #region Nested Type: MotorBase

        /// <summary>
        /// Per-engine strategy that reads and writes the owning CostoHorario through Equipo.
        /// </summary>
        private abstract class MotorBase
        {
            /// <summary>
            /// Keeps the owner for the strategy's lifetime; every formula below reads and writes
            /// through it.
            /// </summary>
            protected MotorBase(CostoHorario unEquipo)
            {
                Equipo = unEquipo;
            }

            protected CostoHorario Equipo { get; set; }
            /// <summary>
            /// Each concrete strategy registers GrupoI, GrupoII and Otro, so a lookup by any of
            /// those three types finds an entry.
            /// </summary>
            protected abstract IDictionary<TipoDeCostoHorario, decimal> FactoresDeOperacion { get; }

            /// <summary>
            /// Zero by default. Only the Diesel and gasoline strategies override these two
            /// properties.
            /// </summary>
            protected virtual double CoeficienteDeCombustible
            {
                get { return 0; }
            }

            protected virtual double FactorDeLubricante
            {
                get { return 0; }
            }

            /// <summary>
            /// Same 0.746 as the owner's property, built again on each read.
            /// </summary>
            protected decimal FactorDeConversionHpKw
            {
                get { return new decimal(746, 0, 0, false, 3); }
            }

            /// <summary>
            /// Copies the three starting factors onto the owner through its setters, which raise
            /// their notifications.
            /// </summary>
            internal virtual void InicializaParametros()
            {
                Equipo.CoeficienteDeCombustible = CoeficienteDeCombustible;
                Equipo.FactorDeLubricante = FactorDeLubricante;
                // Throws KeyNotFoundException if the current type is missing from the subclass
                // table.
                Equipo.FactorDeOperacion = FactoresDeOperacion[Equipo.TipoDeCostoHorario];
            }

            /// <summary>
            /// The Obtener methods return values for the caller to store. The overrides that also
            /// write to Equipo say so in their comments.
            /// </summary>
            internal abstract decimal ObtenerConsumoDeCombustible(short precision);

            internal abstract void GenerarCoeficienteDeCombustible(CalculosDecimalesInfo decimalesInfo);

            internal abstract decimal ObtenerConsumoDeLubricanteEntreCambios(short precision);
            internal abstract decimal ObtenerCapacidadDeCarter(short precision);
            internal abstract decimal ObtenerTiempoParaCambioDeLubricante(short precision);
            internal abstract decimal ObtenerCantidadDeLubricante(short precision);
            internal abstract double ObtenerFactorDeLubricantePorCantidad(short precision);
            internal abstract double ObtenerFactorDeLubricantePorConsumo(short precision);
            internal abstract decimal ObtenerConsumoTotalDeLubricante(short precision);

            internal abstract decimal ObtenerConsumoDeCapacidadInstalada(short precision);

            /// <summary>
            /// Hp is entered and kW is derived. For example, 100 hp gives 74.60 kW. CFM is cleared.
            /// </summary>
            internal virtual void CambiarPotenciaEnHp(decimal valor, CalculosDecimalesInfo decimalesInfo)
            {
                Equipo.PotenciaNominalEnHp = valor;
                // Rounded to 2 decimals whatever the scale of the input.
                Equipo.PotenciaNominalEnKw = (valor * FactorDeConversionHpKw).Precision(2);
                Equipo.PotenciaNominalEnCfm = decimal.Zero;
            }

            /// <summary>
            /// kW is entered and hp is derived. For example, 74.6 kW gives 100.00 hp.
            /// </summary>
            internal virtual void CambiarPotenciaEnKw(decimal valor, CalculosDecimalesInfo decimalesInfo)
            {
                Equipo.PotenciaNominalEnKw = valor;
                // Dividing by 0.746 rarely terminates: 75 kW gives 100.5361..., so the 2-decimal
                // rounding here decides the stored hp.
                Equipo.PotenciaNominalEnHp = (valor / FactorDeConversionHpKw).Precision(2);
                Equipo.PotenciaNominalEnCfm = decimal.Zero;
            }

            internal virtual void CambiarPotenciaEnCfm(decimal valor, CalculosDecimalesInfo decimalesInfo)
            {
                // Entering CFM clears hp and kW. The value is rounded here even though the owner
                // has already rounded it.
                Equipo.PotenciaNominalEnHp = decimal.Zero;
                Equipo.PotenciaNominalEnKw = decimal.Zero;
                Equipo.PotenciaNominalEnCfm = valor.Precision(2);
            }

            /// <summary>
            /// Clears the derived fuel and lubricant figures. The engine-specific defaults are left
            /// to the overrides.
            /// </summary>
            internal virtual void RestablecerParametros()
            {
                Equipo.ConsumoDeCombustible = decimal.Zero;
                Equipo.ConsumoEntreCambiosDeAceite = decimal.Zero;
                Equipo.CantidadDeLubricante = decimal.Zero;
                Equipo.ConsumoDeLubricante = decimal.Zero;
            }
        }

        #endregion

        #region Nested Type: MotorHidrocarburos

        /// <summary>
        /// Shared formulas for fuel engines. Otro reads power in hp; the groups read it in kW.
        /// </summary>
        private abstract class MotorHidrocarburos : MotorBase
        {
            /// <summary>
            /// Message of the ArgumentException raised by ObtenerFactorDeLubricantePorConsumo.
            /// </summary>
            private const string ConsumoDeLubricanteInvalidoMsg =
                "El consumo de lubricante proporcionado genera una cantidad de lubricante negativa. Por favor, revise los datos proporcionados.";

            protected MotorHidrocarburos(CostoHorario unEquipo) : base(unEquipo)
            {
            }

            internal override decimal ObtenerConsumoDeCombustible(short precision)
            {
                // Despite its name, this local holds the operation factor, not a lubricant factor.
                decimal factorDeLubricante = Equipo.FactorDeOperacion.Precision(precision);
                decimal potencia = (Equipo.TipoDeCostoHorario == TipoDeCostoHorario.Otro)
                                       ? Equipo.PotenciaNominalEnHp.Precision(2)
                                       : Equipo.PotenciaNominalEnKw.Precision(2);
                // The default coefficients come from float literals, so this double carries float
                // rounding. Convert.ToDecimal passes that on, and the final rounding hides it.
                double coeficiente = Equipo.CoeficienteDeCombustible;
                // Fuel per hour = Fo * power * coefficient. For example, 0.094 * 100 kW * 0.1514 =
                // 1.42316 before rounding.
                return (factorDeLubricante * potencia * Convert.ToDecimal(coeficiente)).Precision(precision);
            }

            internal override void GenerarCoeficienteDeCombustible(CalculosDecimalesInfo decimalesInfo)
            {
                short precision = decimalesInfo.FactoresCoeficientesEquipoCH;
                decimal factorDeOperacion = Equipo.FactorDeOperacion.Precision(precision);
                decimal potencia = (Equipo.TipoDeCostoHorario == TipoDeCostoHorario.Otro) ? Equipo.PotenciaNominalEnHp.Precision(2) :
                                       Equipo.PotenciaNominalEnKw.Precision(2);
                decimal consumoDeCombustible = Equipo.ConsumoDeCombustible.Precision(precision);

                // With no fuel consumption, the coefficient is set to zero rather than derived.
                if (consumoDeCombustible == decimal.Zero)
                {
                    Equipo.CoeficienteDeCombustible = 0;
                    return;
                }

                // For example, a consumption of 1.4232 with Fo 0.094 and 100 kW gives 1.4232 / 9.4
                // = 0.151404..., close to the Diesel default of 0.1514.
                decimal clt = factorDeOperacion * potencia;
                // The inverse of ObtenerConsumoDeCombustible: coefficient = Gh / (Fo * power). A
                // zero divisor gives zero.
                Equipo.CoeficienteDeCombustible = (clt == 0.0m) ? 0 : Convert.ToDouble(consumoDeCombustible / clt);
            }

            internal override decimal ObtenerConsumoDeLubricanteEntreCambios(short precision)
            {
                decimal tPac = Equipo.TiempoParaCambioDeAceite.Precision(2);
                decimal cc = Equipo.CapacidadDeCarter.Precision(precision);

                // Lubricant between changes = sump / hours between changes. For example, 20 over
                // 100 h gives 0.2. A time of zero gives zero.
                return tPac != decimal.Zero ? (cc / tPac).Precision(precision) : decimal.Zero;
            }

            internal override decimal ObtenerCapacidadDeCarter(short precision)
            {
                decimal tPac = Equipo.TiempoParaCambioDeAceite.Precision(2);
                decimal consumoDeLubricanteEntreCambio = Equipo.ConsumoEntreCambiosDeAceite.Precision(precision);

                // Inverse of the consumption between changes: 100 hours times 0.2 per hour gives a
                // sump of 20.
                return (tPac * consumoDeLubricanteEntreCambio).Precision(precision);
            }

            internal override decimal ObtenerTiempoParaCambioDeLubricante(short precision)
            {
                decimal cc = Equipo.CapacidadDeCarter.Precision(precision);
                decimal consumoDeLubricanteEntreCambio = Equipo.ConsumoEntreCambiosDeAceite.Precision(precision);
                // Time between changes = sump / consumption, rounded to 2 decimals. A consumption
                // of zero gives zero.
                return consumoDeLubricanteEntreCambio != decimal.Zero ? (cc / consumoDeLubricanteEntreCambio).Precision(2) : decimal.Zero;
            }

            internal override decimal ObtenerCantidadDeLubricante(short precision)
            {
                decimal factorDeOperacion = Equipo.FactorDeOperacion.Precision(precision);
                decimal clt = (Equipo.TipoDeCostoHorario == TipoDeCostoHorario.Otro)
                                  ? Equipo.PotenciaNominalEnHp.Precision(2)
                                  : Equipo.PotenciaNominalEnKw.Precision(2);
                // For example, Fo 0.094, 100 kW and the Diesel factor 0.0095 give 0.0893 before
                // rounding.
                double flb = Equipo.FactorDeLubricante;
                // Quantity = Fo * power * factor, computed in double and converted back to
                // decimal.
                return (Convert.ToDecimal(Convert.ToDouble(factorDeOperacion) * Convert.ToDouble(clt) * flb)).Precision(
                    precision);
            }

            internal override double ObtenerFactorDeLubricantePorCantidad(short precision)
            {
                decimal consumoDeLubricanteEntreCambio = Equipo.ConsumoEntreCambiosDeAceite.Precision(precision);
                decimal cantidadDeLubricante = Equipo.CantidadDeLubricante.Precision(precision);
                decimal consumoDeLubricante = cantidadDeLubricante + consumoDeLubricanteEntreCambio;

                decimal factorDeOperacion = Equipo.FactorDeOperacion.Precision(precision);
                decimal clt = (Equipo.TipoDeCostoHorario == TipoDeCostoHorario.Otro)
                                  ? Equipo.PotenciaNominalEnHp.Precision(2)
                                  : Equipo.PotenciaNominalEnKw.Precision(2);

                // A quantity of zero returns zero before the total is updated.
                if (cantidadDeLubricante == decimal.Zero)
                {
                    return 0;
                }

                // For example, a quantity of 0.0893 with Fo 0.094 and 100 kW gives 0.0893 / 9.4 =
                // 0.0095.
                decimal lbc = factorDeOperacion * clt;
                // Side effect: stores the total as quantity plus consumption between changes.
                Equipo.ConsumoDeLubricante = consumoDeLubricante;

                return (lbc != decimal.Zero) ? Convert.ToDouble(cantidadDeLubricante / lbc) : 0;
            }

            internal override double ObtenerFactorDeLubricantePorConsumo(short precision)
            {
                decimal consumoDeLubricanteEntreCambio = Equipo.ConsumoEntreCambiosDeAceite.Precision(precision);
                decimal consumoDeLubricante = Equipo.ConsumoDeLubricante.Precision(precision);
                // For example, a total of 0.2893 with 0.2 between changes leaves a quantity of
                // 0.0893.
                decimal cantidadDeLubricanteTemporal = consumoDeLubricante - consumoDeLubricanteEntreCambio;

                // The quantity is the total minus the consumption between changes. A negative
                // quantity is rejected with ArgumentException.
                if (cantidadDeLubricanteTemporal < decimal.Zero)
                {
                    throw new ArgumentException(ConsumoDeLubricanteInvalidoMsg);
                }

                decimal factorDeOperacion = Equipo.FactorDeOperacion.Precision(precision);
                decimal clt = (Equipo.TipoDeCostoHorario == TipoDeCostoHorario.Otro)
                                  ? Equipo.PotenciaNominalEnHp.Precision(2)
                                  : Equipo.PotenciaNominalEnKw.Precision(2);

                // A total equal to the consumption between changes means no extra lubricant, so
                // the quantity is cleared and the factor is zero.
                if (cantidadDeLubricanteTemporal == decimal.Zero)
                {
                    Equipo.CantidadDeLubricante = decimal.Zero;
                    return 0;
                }

                decimal lbc = factorDeOperacion * clt;
                // Stores the derived quantity before returning the factor = quantity / (Fo *
                // power).
                Equipo.CantidadDeLubricante = cantidadDeLubricanteTemporal;

                // Unlike the by-quantity path, the division here is done in double.
                return lbc != decimal.Zero
                           ? Convert.ToDouble(cantidadDeLubricanteTemporal) / Convert.ToDouble(lbc)
                           : 0;
            }

            /// <summary>
            /// Sum of the stored quantity and the consumption between changes, so callers must
            /// store those two first.
            /// </summary>
            internal override decimal ObtenerConsumoTotalDeLubricante(short precision)
            {
                return (Equipo.CantidadDeLubricante + Equipo.ConsumoEntreCambiosDeAceite).Precision(precision);
            }

            internal override decimal ObtenerConsumoDeCapacidadInstalada(short precision)
            {
                return decimal.Zero;
            }
        }

        #endregion

        #region Nested Type: MotorDiesel

        /// <summary>
        /// Diesel defaults: operation factors 0.094 for GrupoI and 0.134 for GrupoII.
        /// </summary>
        private class MotorDiesel : MotorHidrocarburos
        {
            /// <summary>
            /// Otro maps to zero, so InicializaParametros finds an entry for every type.
            /// </summary>
            private readonly Dictionary<TipoDeCostoHorario, decimal> factoresDeOperacion;

            internal MotorDiesel(CostoHorario unEquipo) : base(unEquipo)
            {
                factoresDeOperacion = new Dictionary<TipoDeCostoHorario, decimal>
                                          {
                                              {TipoDeCostoHorario.GrupoI, 0.09400m},
                                              {TipoDeCostoHorario.GrupoII, 0.13400m},
                                              {TipoDeCostoHorario.Otro, decimal.Zero}
                                          };
            }

            protected override double CoeficienteDeCombustible
            {
                get { return 0.1514f; }
            }

            protected override double FactorDeLubricante
            {
                get { return 0.0095f; }
            }

            protected override IDictionary<TipoDeCostoHorario, decimal> FactoresDeOperacion
            {
                get { return factoresDeOperacion; }
            }

            /// <summary>
            /// Otro keeps the user's operation factor. The coefficients are always reset.
            /// </summary>
            internal override void RestablecerParametros()
            {
                if (Equipo.TipoDeCostoHorario != TipoDeCostoHorario.Otro)
                {
                    Equipo.FactorDeOperacion = FactoresDeOperacion[Equipo.TipoDeCostoHorario];
                }

                Equipo.CoeficienteDeCombustible = CoeficienteDeCombustible;
                Equipo.FactorDeLubricante = FactorDeLubricante;
            }
        }

        #endregion

        #region Nested Type: MotorGasolina

        /// <summary>
        /// Gasoline defaults: operation factors of 0.134 for GrupoI and 0.201 for GrupoII, a fuel
        /// coefficient of 0.2271 and a lubricant factor of 0.0075.
        /// </summary>
        private class MotorGasolina : MotorHidrocarburos
        {
            private readonly IDictionary<TipoDeCostoHorario, decimal> factoresDeOperacion;

            internal MotorGasolina(CostoHorario unEquipo) : base(unEquipo)
            {
                factoresDeOperacion = new Dictionary<TipoDeCostoHorario, decimal>
                                          {
                                              {TipoDeCostoHorario.GrupoI, 0.13400m},
                                              {TipoDeCostoHorario.GrupoII, 0.20100m},
                                              {TipoDeCostoHorario.Otro, decimal.Zero}
                                          };
                // Writes the gasoline lubricant factor onto the equipment during construction. The
                // constructor's later InicializarParametros overwrites it with the Motor default.
                Equipo.FactorDeLubricante = FactorDeLubricante;
            }

            protected override double CoeficienteDeCombustible
            {
                get { return 0.2271f; }
            }

            protected override double FactorDeLubricante
            {
                get { return 0.0075f; }
            }

            protected override IDictionary<TipoDeCostoHorario, decimal> FactoresDeOperacion
            {
                get { return factoresDeOperacion; }
            }

            internal override void RestablecerParametros()
            {
                // Same reset rule as Diesel: Otro keeps the user's operation factor, and both
                // coefficients return to the gasoline defaults.
                if (Equipo.TipoDeCostoHorario != TipoDeCostoHorario.Otro)
                {
                    Equipo.FactorDeOperacion = FactoresDeOperacion[Equipo.TipoDeCostoHorario];
                }

                Equipo.CoeficienteDeCombustible = CoeficienteDeCombustible;
                Equipo.FactorDeLubricante = FactorDeLubricante;
            }
        }

        #endregion

        #region Nested Type: MotorElectrico

        /// <summary>
        /// Electric: what this code calls fuel is energy = Fo * kW. There is no lubricant.
        /// </summary>
        private class MotorElectrico : MotorBase
        {
            /// <summary>
            /// Every type maps to zero, so InicializaParametros gives electric equipment a zero
            /// operation factor.
            /// </summary>
            private readonly IDictionary<TipoDeCostoHorario, decimal> factoresDeOperacion;

            internal MotorElectrico(CostoHorario unEquipo) : base(unEquipo)
            {
                factoresDeOperacion = new Dictionary<TipoDeCostoHorario, decimal>
                                          {
                                              {TipoDeCostoHorario.GrupoI, decimal.Zero},
                                              {TipoDeCostoHorario.GrupoII, decimal.Zero},
                                              {TipoDeCostoHorario.Otro, decimal.Zero}
                                          };
            }

            protected override IDictionary<TipoDeCostoHorario, decimal> FactoresDeOperacion
            {
                get { return factoresDeOperacion; }
            }

            internal override decimal ObtenerConsumoDeCombustible(short precision)
            {
                // The local holds the operation factor. Energy per hour is Fo * kW with no
                // coefficient, so Fo 0.75 and 100 kW give 75.
                decimal factorDeLubricante = Equipo.FactorDeOperacion.Precision(precision);
                decimal potencia = Equipo.PotenciaNominalEnKw.Precision(2);
                return (factorDeLubricante * potencia).Precision(precision);
            }

            /// <summary>
            /// For electric equipment the derived value is the operation factor, not the fuel
            /// coefficient: Fo = consumption / kW.
            /// </summary>
            internal override void GenerarCoeficienteDeCombustible(CalculosDecimalesInfo decimalesInfo)
            {
                short precision = decimalesInfo.FactoresCoeficientesEquipoCH;
                decimal potencia = Equipo.PotenciaNominalEnKw.Precision(2);
                decimal consumoDeCombustible = Equipo.ConsumoDeCombustible.Precision(precision);

                if (consumoDeCombustible == decimal.Zero)
                {
                    Equipo.FactorDeOperacion = decimal.Zero;
                    return;
                }

                // For example, 75 per hour over 100 kW gives Fo 0.75; zero kW gives zero.
                Equipo.FactorDeOperacion = (potencia == decimal.Zero) ? decimal.Zero : (consumoDeCombustible/potencia).Precision(precision);
            }

            /// <summary>
            /// No lubricant: the lubricant quantities are zero, and the sump, change time and
            /// factor are handed back as stored, so recalculations leave them unchanged.
            /// </summary>
            internal override decimal ObtenerConsumoDeLubricanteEntreCambios(short precision)
            {
                return 0.0m;
            }

            internal override decimal ObtenerCapacidadDeCarter(short precision)
            {
                return Equipo.CapacidadDeCarter;
            }

            internal override decimal ObtenerTiempoParaCambioDeLubricante(short precision)
            {
                return Equipo.TiempoParaCambioDeAceite;
            }

            internal override double ObtenerFactorDeLubricantePorCantidad(short precision)
            {
                return Equipo.FactorDeLubricante;
            }

            internal override double ObtenerFactorDeLubricantePorConsumo(short precision)
            {
                return Equipo.FactorDeLubricante;
            }

            internal override decimal ObtenerCantidadDeLubricante(short precision)
            {
                return 0.0m;
            }

            internal override decimal ObtenerConsumoTotalDeLubricante(short precision)
            {
                return 0.0m;
            }

            /// <summary>
            /// Installed capacity per hour = consumption / hours per month. For example, 20 over
            /// 200 gives 0.1. A month count of zero gives zero.
            /// </summary>
            internal override decimal ObtenerConsumoDeCapacidadInstalada(short precision)
            {
                decimal horasPorMes = CalcularHorasPorMes();
                return (horasPorMes == decimal.Zero) ? decimal.Zero : (Equipo.ConsumoDeCombustible / horasPorMes).Precision(precision);
            }

            private decimal CalcularHorasPorMes()
            {
                // Hours per month = annual hours / months. For example, 2000 over 10 gives 200.00.
                // Zero in either value gives zero.
                decimal tiempoAnual = Equipo.TiempoTrabajadoPorAnio.Precision(2);
                decimal mesesPorAnio = Equipo.MesesTrabajadosPorAnio.Precision(2);

                if (tiempoAnual == decimal.Zero || mesesPorAnio == decimal.Zero)
                {
                    return decimal.Zero;
                }

                return mesesPorAnio == decimal.Zero ? decimal.Zero : (tiempoAnual/mesesPorAnio).Precision(2);
            }
        }

        #endregion

        #region Nested Type: MotorNeumatico

        /// <summary>
        /// Pneumatic: no fuel. Lubricant is scaled by CFM, not by hp or kW.
        /// </summary>
        private class MotorNeumatico : MotorBase
        {
            /// <summary>
            /// All types map to zero, as in the electric strategy.
            /// </summary>
            private readonly IDictionary<TipoDeCostoHorario, decimal> factoresDeOperacion;

            internal MotorNeumatico(CostoHorario unEquipo) : base(unEquipo)
            {
                factoresDeOperacion = new Dictionary<TipoDeCostoHorario, decimal>
                                          {
                                              {TipoDeCostoHorario.GrupoI, decimal.Zero},
                                              {TipoDeCostoHorario.GrupoII, decimal.Zero},
                                              {TipoDeCostoHorario.Otro, decimal.Zero}
                                          };
            }

            protected override IDictionary<TipoDeCostoHorario, decimal> FactoresDeOperacion
            {
                get { return factoresDeOperacion; }
            }

            /// <summary>
            /// No fuel: consumption is zero, and GenerarCoeficienteDeCombustible below does
            /// nothing.
            /// </summary>
            internal override decimal ObtenerConsumoDeCombustible(short precision)
            {
                return decimal.Zero;
            }

            internal override void GenerarCoeficienteDeCombustible(CalculosDecimalesInfo decimalesInfo)
            { }

            internal override decimal ObtenerConsumoDeLubricanteEntreCambios(short precision)
            {
                return decimal.Zero;
            }

            internal override decimal ObtenerCapacidadDeCarter(short precision)
            {
                return Equipo.CapacidadDeCarter;
            }

            internal override decimal ObtenerTiempoParaCambioDeLubricante(short precision)
            {
                return Equipo.TiempoParaCambioDeAceite;
            }

            internal override double ObtenerFactorDeLubricantePorConsumo(short precision)
            {
                // Uses the whole lubricant total, not a quantity net of the consumption between
                // changes. For example, 0.05 with Fo 0.5 and 100 CFM gives 0.05 / 50 = 0.001.
                decimal consumoDeLubricante = Equipo.ConsumoDeLubricante.Precision(precision);
                decimal factorDeOperacion = Equipo.FactorDeOperacion.Precision(precision);
                decimal potencia = Equipo.PotenciaNominalEnCfm.Precision(2);
                decimal productoVarios = factorDeOperacion * potencia;
                // Factor = consumption / (Fo * CFM), or zero when that product is zero.
                return productoVarios != decimal.Zero ? Convert.ToDouble(consumoDeLubricante) / Convert.ToDouble(productoVarios) : 0;
            }

            internal override decimal ObtenerCantidadDeLubricante(short precision)
            {
                decimal factorDeOperacion = Equipo.FactorDeOperacion.Precision(precision);
                decimal potencia = Equipo.PotenciaNominalEnCfm.Precision(2);
                double flb = Equipo.FactorDeLubricante;
                // Quantity = Fo * CFM * factor, computed in double. It is the pneumatic version of
                // the fuel-engine formula.
                return (Convert.ToDecimal(Convert.ToDouble(factorDeOperacion) * Convert.ToDouble(potencia) * flb)).Precision(precision);
            }

            internal override decimal ObtenerConsumoTotalDeLubricante(short precision)
            {
                return (Equipo.CantidadDeLubricante + Equipo.ConsumoEntreCambiosDeAceite).Precision(precision);
            }

            internal override double ObtenerFactorDeLubricantePorCantidad(short precision)
            {
                return Equipo.FactorDeLubricante;
            }

            internal override decimal ObtenerConsumoDeCapacidadInstalada(short precision)
            {
                return 0.0m;
            }
        }

        #endregion

        #region Nested Type: SinMotor

        /// <summary>
        /// No engine: fuel and lubricant totals are returned as already stored, and the other
        /// quantities are zero.
        /// </summary>
        private class SinMotor : MotorBase
        {
            /// <summary>
            /// All types map to zero.
            /// </summary>
            private readonly IDictionary<TipoDeCostoHorario, decimal> factoresDeOperacion;

            internal SinMotor(CostoHorario unEquipo) : base(unEquipo)
            {
                factoresDeOperacion = new Dictionary<TipoDeCostoHorario, decimal>
                                          {
                                              {TipoDeCostoHorario.GrupoI, decimal.Zero},
                                              {TipoDeCostoHorario.GrupoII, decimal.Zero},
                                              {TipoDeCostoHorario.Otro, decimal.Zero}
                                          };
            }

            protected override IDictionary<TipoDeCostoHorario, decimal> FactoresDeOperacion
            {
                get { return factoresDeOperacion; }
            }

            /// <summary>
            /// Returns the stored fuel consumption, so RecalcularConsumos keeps a hand-entered
            /// value instead of overwriting it.
            /// </summary>
            internal override decimal ObtenerConsumoDeCombustible(short precision)
            {
                return Equipo.ConsumoDeCombustible;
            }

            internal override decimal ObtenerConsumoDeLubricanteEntreCambios(short precision)
            {
                // With these two at zero, CalcularConsumoDeLubricante clears the quantity and the
                // consumption between changes. It keeps the stored total, which
                // ObtenerConsumoTotalDeLubricante returns unchanged.
                return 0.0m;
            }

            internal override decimal ObtenerCantidadDeLubricante(short precision)
            {
                return 0.0m;
            }

            internal override void GenerarCoeficienteDeCombustible(CalculosDecimalesInfo decimalesInfo)
            { }

            internal override decimal ObtenerCapacidadDeCarter(short precision)
            {
                return Equipo.CapacidadDeCarter;
            }

            internal override decimal ObtenerTiempoParaCambioDeLubricante(short precision)
            {
                return Equipo.TiempoParaCambioDeAceite;
            }

            internal override double ObtenerFactorDeLubricantePorCantidad(short precision)
            {
                return Equipo.FactorDeLubricante;
            }

            internal override double ObtenerFactorDeLubricantePorConsumo(short precision)
            {
                return FactorDeLubricante;
            }

            internal override decimal ObtenerConsumoTotalDeLubricante(short precision)
            {
                return Equipo.ConsumoDeLubricante;
            }

            internal override decimal ObtenerConsumoDeCapacidadInstalada(short precision)
            {
                return 0.0m;
            }

            /// <summary>
            /// Clears the coefficient, sump, change time and lubricant factor. The final value
            /// comes from the base factor.
            /// </summary>
            internal override void RestablecerParametros()
            {
                Equipo.CoeficienteDeCombustible = 0;
                Equipo.CapacidadDeCarter = 0.0m;
                Equipo.TiempoParaCambioDeAceite = 0.0m;
                Equipo.FactorDeLubricante = 0;
                Equipo.FactorDeLubricante = FactorDeLubricante;
            }
        }

        #endregion
    }
}
