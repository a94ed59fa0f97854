/*
 * Holds one flat record of named values as public read-write auto-properties: strings, decimals,
 * DateTimes, ints and bools, with no methods, validation or links between members. Each property
 * is independent, so the class keeps no invariant, and a value stays whatever the last caller
 * assigned. A new instance starts with null strings, zero numbers, false flags and
 * DateTime.MinValue dates. A reader therefore cannot tell an unset member from one deliberately
 * set to zero, false or null. The using directive is needed only for DateTime.
 */
using System;
namespace Opus.Exportador2010.Cms.Domain
{
    /// <summary>
    /// No constructor is declared, so only the compiler-supplied parameterless one exists; callers
    /// fill members one by one, for example with an object initializer, and any member they skip
    /// keeps its type default.
    /// </summary>
    public class TablaC
    {
        /// <summary>
        /// Five string slots numbered 1 to 5 rather than an array, so code that walks them must
        /// name each property in turn; each is null until assigned.
        /// </summary>
        public string DEPREN1 { get; set; }
        public string DEPREN2 { get; set; }
        public string DEPREN3 { get; set; }
        public string DEPREN4 { get; set; }
        public string DEPREN5 { get; set; }
        public string AUTOR { get; set; }
        public string CONNUM { get; set; }
        /// <summary>
        /// CONFEC is a non-nullable DateTime, so it cannot express absence; when unset it reads as
        /// DateTime.MinValue, and code comparing dates should treat that value as not set.
        /// </summary>
        public DateTime CONFEC { get; set; }
        public string OBRDES { get; set; }
        public string OBRUBI { get; set; }
        public DateTime OBRFEC { get; set; }
        /// <summary>
        /// The decimal members from here on keep exact base-10 fractions, so sums such as 0.1m +
        /// 0.2m give exactly 0.3m, with no binary rounding; unset ones read 0m.
        /// </summary>
        public decimal OBRCOS { get; set; }
        public decimal OBRMOGRA { get; set; }
        public decimal OBRMOGIND { get; set; }
        public decimal OBRPRE { get; set; }
        public decimal OBRPIND { get; set; }
        public decimal OBRPIND2 { get; set; }
        public decimal OBRPFIN { get; set; }
        public decimal OBRPUTI { get; set; }
        public decimal OBRPCAD { get; set; }
        public decimal OBRPOTR { get; set; }
        /// <summary>
        /// OBRFINI and OBRFTER are separate DateTime members; nothing here keeps one before the
        /// other, and both read DateTime.MinValue when unset.
        /// </summary>
        public DateTime OBRFINI { get; set; }
        public DateTime OBRFTER { get; set; }
        public decimal IND_NP_OCE { get; set; }
        public decimal IND_NP_OCA { get; set; }
        public decimal IND_EJEANT { get; set; }
        public string ANEXO { get; set; }
        /// <summary>
        /// Plain ints defaulting to 0; nothing here limits their range, so negative values are
        /// accepted as assigned.
        /// </summary>
        public int DECCANP { get; set; }
        public int DECCAND { get; set; }
        public int DECPRE { get; set; }
        public int DECPORCE { get; set; }
        public decimal TIPCAM { get; set; }
        /// <summary>
        /// IMPUESTO is distinct from the Impuesto member further down, because C# names are
        /// case-sensitive.
        /// </summary>
        public decimal IMPUESTO { get; set; }
        public string LEYMONNAC { get; set; }
        public string LEYREMMN { get; set; }
        public string LEYCVSMN { get; set; }
        public string SIMMONNAC { get; set; }
        public string LEYMONEXT { get; set; }
        public string LEYCVSME { get; set; }
        public string LEYREMME { get; set; }
        public string SIMMONEXT { get; set; }
        public string TITDIR { get; set; }
        public string TITSAL { get; set; }
        public string TITMOI { get; set; }
        public string TITGRA { get; set; }
        public string TITIND { get; set; }
        public string TITIND2 { get; set; }
        public string TITSUB1 { get; set; }
        public string TITFIN { get; set; }
        public string TITSUB2 { get; set; }
        public string TITUTI { get; set; }
        public string TITSUB3 { get; set; }
        public string TITSAR { get; set; }
        public string TITINF { get; set; }
        public string TITSUB4 { get; set; }
        public string TITCAD { get; set; }
        public string TITSUB5 { get; set; }
        public string TITOTR { get; set; }
        public string TITIVA { get; set; }
        /// <summary>
        /// Impuesto and IMPUESTO are two separate decimal properties; assigning one leaves the
        /// other unchanged, so readers must pick the intended spelling exactly.
        /// </summary>
        public decimal Impuesto { get; set; }
        /// <summary>
        /// The PON flags default to false. Their suffixes repeat those of the TIT strings above,
        /// but nothing in this class ties a flag to its string, so keeping them consistent is up to
        /// the caller.
        /// </summary>
        public bool PONDIR { get; set; }
        public bool PONSAL { get; set; }
        public bool PONMOI { get; set; }
        public bool PONGRA { get; set; }
        public bool PONPMOI { get; set; }
        public bool PONIND { get; set; }
        public bool PONIND2 { get; set; }
        public bool PONSUB1 { get; set; }
        public bool PONFIN { get; set; }
        public bool PONSUB2 { get; set; }
        public bool PONUTI { get; set; }
        public bool PONSUB3 { get; set; }
        public bool PONSAR { get; set; }
        public bool PONINF { get; set; }
        public bool PONSUB4 { get; set; }
        public bool PONCAD { get; set; }
        public bool PONSUB5 { get; set; }
        public bool PONOTR { get; set; }
        /// <summary>
        /// Four int members whose suffixes repeat FIN, UTI, CAD and OTR from the TIT and PON
        /// groups; each defaults to 0.
        /// </summary>
        public int TIPFUNFIN { get; set; }
        public int TIPFUNUTI { get; set; }
        public int TIPFUNCAD { get; set; }
        public int TIPFUNOTR { get; set; }
        public decimal PSAR { get; set; }
        public decimal PINF { get; set; }
        public decimal PMOI { get; set; }
        public decimal FGRAVSAR { get; set; }
        public decimal FSRMIN { get; set; }
        public decimal FSRSUP { get; set; }
        public bool CVSLETRA { get; set; }
        public bool REGLA5 { get; set; }
        public bool PORINDEST { get; set; }
        public bool ENOEM { get; set; }
        public bool YAFEN96 { get; set; }
        /// <summary>
        /// VERSION is typed decimal, not string or int, so it holds a numeric value such as 2.5m;
        /// comparisons on it are numeric.
        /// </summary>
        public decimal VERSION { get; set; }
        public bool SARANTES99 { get; set; }
        /// <summary>
        /// COLNIV1 to COLNIV9 plus COLCON form a numbered series of ints, matched by the LEYNIV1 to
        /// LEYNIV9 plus LEYCON strings below; both are separate properties, not arrays, so a level
        /// index must be mapped to a property by name.
        /// </summary>
        public int COLNIV1 { get; set; }
        public int COLNIV2 { get; set; }
        public int COLNIV3 { get; set; }
        public int COLNIV4 { get; set; }
        public int COLNIV5 { get; set; }
        public int COLNIV6 { get; set; }
        public int COLNIV7 { get; set; }
        public int COLNIV8 { get; set; }
        public int COLNIV9 { get; set; }
        public int COLCON { get; set; }
        public string LEYNIV1 { get; set; }
        public string LEYNIV2 { get; set; }
        public string LEYNIV3 { get; set; }
        public string LEYNIV4 { get; set; }
        public string LEYNIV5 { get; set; }
        public string LEYNIV6 { get; set; }
        public string LEYNIV7 { get; set; }
        public string LEYNIV8 { get; set; }
        public string LEYNIV9 { get; set; }
        public string LEYCON { get; set; }
        /// <summary>
        /// The IDFOR ints default to 0, so an unassigned one cannot be told from one set to 0; more
        /// members of the same prefix appear further down.
        /// </summary>
        public int IDFORHP { get; set; }
        public int IDFORAP { get; set; }
        public int IDFORAPMO { get; set; }
        public int IDFORAPEQ { get; set; }
        public int IDFORCOMEQ { get; set; }
        public int IDFORCAT { get; set; }
        public int IDFORCATMO { get; set; }
        public int IDFORCATEQ { get; set; }
        public int IDFOREXIN { get; set; }
        public int IDFORPIE { get; set; }
        public int IDFORPAD { get; set; }
        public int IDFORLIC { get; set; }
        public int IDFORHP1 { get; set; }
        public int IDFOREST { get; set; }
        public int IDFORXEST { get; set; }
        public int IDFORREST { get; set; }
        public int IDFORACT { get; set; }
        public int IDFORSUM { get; set; }
        public int IDFORFSR { get; set; }
        public int IDFORCAPRE { get; set; }
        public int IDFORESCEX { get; set; }
        public int IDFORRESC { get; set; }
        public int IDFORINDI { get; set; }
        public int IDFORINDIP { get; set; }
        public int IDFORINDID { get; set; }
        public int IDFORHESC { get; set; }
        public int IDFORUTI { get; set; }
        /// <summary>
        /// Eleven INAC decimals followed by eleven ESPE decimals that use the same eleven suffixes
        /// in the same order, from DEP to OTRIN; nothing here links a pair or fixes their totals.
        /// </summary>
        public decimal INAC_DEP { get; set; }
        public decimal INAC_INV { get; set; }
        public decimal INAC_SEG { get; set; }
        public decimal INAC_MAN { get; set; }
        public decimal INAC_ALM { get; set; }
        public decimal INAC_OTR { get; set; }
        public decimal INAC_COM { get; set; }
        public decimal INAC_LUB { get; set; }
        public decimal INAC_LLA { get; set; }
        public decimal INAC_OPE { get; set; }
        public decimal INAC_OTRIN { get; set; }
        public decimal ESPE_DEP { get; set; }
        public decimal ESPE_INV { get; set; }
        public decimal ESPE_SEG { get; set; }
        public decimal ESPE_MAN { get; set; }
        public decimal ESPE_ALM { get; set; }
        public decimal ESPE_OTR { get; set; }
        public decimal ESPE_COM { get; set; }
        public decimal ESPE_LUB { get; set; }
        public decimal ESPE_LLA { get; set; }
        public decimal ESPE_OPE { get; set; }
        public decimal ESPE_OTRIN { get; set; }
        /// <summary>
        /// ANCNIV1 to ANCNIV9 are ints numbered like COLNIV and LEYNIV above; the similarly named
        /// Ancniva members near the end are different properties.
        /// </summary>
        public int ANCNIV1 { get; set; }
        public int ANCNIV2 { get; set; }
        public int ANCNIV3 { get; set; }
        public int ANCNIV4 { get; set; }
        public int ANCNIV5 { get; set; }
        public int ANCNIV6 { get; set; }
        public int ANCNIV7 { get; set; }
        public int ANCNIV8 { get; set; }
        public int ANCNIV9 { get; set; }
        /// <summary>
        /// Five groups of six strings, TITPBASE, TITAD, TITBE, TITCF and TITOT, each ending in the
        /// same suffixes M, O, H, E, A, C in that order.
        /// </summary>
        public string TITPBASEM { get; set; }
        public string TITPBASEO { get; set; }
        public string TITPBASEH { get; set; }
        public string TITPBASEE { get; set; }
        public string TITPBASEA { get; set; }
        public string TITPBASEC { get; set; }
        public string TITADM { get; set; }
        public string TITADO { get; set; }
        public string TITADH { get; set; }
        public string TITADE { get; set; }
        public string TITADA { get; set; }
        public string TITADC { get; set; }
        public string TITBEM { get; set; }
        public string TITBEO { get; set; }
        public string TITBEH { get; set; }
        public string TITBEE { get; set; }
        public string TITBEA { get; set; }
        public string TITBEC { get; set; }
        public string TITCFM { get; set; }
        public string TITCFO { get; set; }
        public string TITCFH { get; set; }
        public string TITCFE { get; set; }
        public string TITCFA { get; set; }
        public string TITCFC { get; set; }
        public string TITOTM { get; set; }
        public string TITOTO { get; set; }
        public string TITOTH { get; set; }
        public string TITOTE { get; set; }
        public string TITOTA { get; set; }
        public string TITOTC { get; set; }
        /// <summary>
        /// Twelve strings: the stems MAT, MOB, HER, EQU, AUX and CON appear first with suffix N,
        /// then again in the same order with suffix E.
        /// </summary>
        public string FORMUMATN { get; set; }
        public string FORMUMOBN { get; set; }
        public string FORMUHERN { get; set; }
        public string FORMUEQUN { get; set; }
        public string FORMUAUXN { get; set; }
        public string FORMUCONN { get; set; }
        public string FORMUMATE { get; set; }
        public string FORMUMOBE { get; set; }
        public string FORMUHERE { get; set; }
        public string FORMUEQUE { get; set; }
        public string FORMUAUXE { get; set; }
        public string FORMUCONE { get; set; }
        public string LEYPESO { get; set; }
        public int ESCALAHIST { get; set; }
        /// <summary>
        /// These IDFOR ints continue the series that starts at IDFORHP; being declared apart does
        /// not change them, and they also default to 0.
        /// </summary>
        public int IDFORCATMA { get; set; }
        public int IDFORCATHE { get; set; }
        public int IDFORCATAU { get; set; }
        public int IDFORCATCO { get; set; }
        public int IDFORAPMA { get; set; }
        public int IDFORAPHE { get; set; }
        public int IDFORAPAU { get; set; }
        public int IDFORAPCO { get; set; }
        public string ABREVMN { get; set; }
        public string ABREVME { get; set; }
        public string FILTRO_PRE { get; set; }
        /// <summary>
        /// USA_FIL_P is a string, not a bool like the PON flags, so its value is whatever text the
        /// caller stores, null when unset.
        /// </summary>
        public string USA_FIL_P { get; set; }
        public bool ENMONEXT { get; set; }
        public string CANAGRUPA { get; set; }
        /// <summary>
        /// WBSNIV1 to WBSNIV9 are another numbered series of nine ints, separate from COLNIV and
        /// ANCNIV.
        /// </summary>
        public int WBSNIV1 { get; set; }
        public int WBSNIV2 { get; set; }
        public int WBSNIV3 { get; set; }
        public int WBSNIV4 { get; set; }
        public int WBSNIV5 { get; set; }
        public int WBSNIV6 { get; set; }
        public int WBSNIV7 { get; set; }
        public int WBSNIV8 { get; set; }
        public int WBSNIV9 { get; set; }
        public int LIMITE { get; set; }
        public string FSRFMT1 { get; set; }
        public string FSRFMT2 { get; set; }
        /// <summary>
        /// Decporce is a separate property from DECPORCE; assigning one does not update the other.
        /// </summary>
        public int Decporce { get; set; }
        public int Cduracion { get; set; }
        /// <summary>
        /// Ancniva1 to Ancniva9 are nine ints distinct from ANCNIV1 to ANCNIV9; each defaults to 0
        /// and is set independently.
        /// </summary>
        public int Ancniva1 { get; set; }
        public int Ancniva2 { get; set; }
        public int Ancniva3 { get; set; }
        public int Ancniva4 { get; set; }
        public int Ancniva5 { get; set; }
        public int Ancniva6 { get; set; }
        public int Ancniva7 { get; set; }
        public int Ancniva8 { get; set; }
        public int Ancniva9 { get; set; }
        /// <summary>
        /// Tipoind is an int defaulting to 0, separate from the TIPFUN ints.
        /// </summary>
        public int Tipoind { get; set; }
    }
}
