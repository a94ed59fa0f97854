/*
 * Holds one record of named numeric and text values in a plain mutable class, with one private
 * field behind each public property. Callers fill the object through the setters and read it back
 * through the getters. The class computes nothing, checks nothing and has no ordering rules, so
 * any value relationships exist only if the code that fills it keeps them. Most property names
 * copy their field names in upper case, but several differ, so look up the backing field before
 * renaming or mapping a column.
 */
namespace Opus.Exportador2010.Cms.Domain
{
    /// <summary>
    /// There is no explicit constructor and no Equals override, so two instances with identical
    /// values still compare unequal with == or Equals, and every field starts at its language
    /// default until a setter runs.
    /// </summary>
    public class TablaJ
    {

        #region Atributos privados

        /// <summary>
        /// The string fields (v_nombre, v_valor, v_otro, v_moneda, v_ver96) start as null, not
        /// empty, so a reader that calls string methods on them before assignment will throw
        /// NullReferenceException.
        /// </summary>
        private string v_nombre;
        private decimal v_costo_base;
        private decimal v_costo_llan;
        private decimal v_vida_util;
        private decimal v_horas_an;
        private decimal v_seguro;
        private decimal v_tasa_inter;
        private decimal v_mantenime;
        private decimal v_rescate;
        private decimal v_almacenaj;
        private decimal v_otros;
        /// <summary>
        /// v_total is only ever written by its setter; no code here sums the other amounts into it,
        /// so it can disagree with them when a caller changes one and not the other.
        /// </summary>
        private decimal v_total;
        private decimal v_renta_hora;
        /// <summary>
        /// Fields come in max, min and increment triples for the R, HA, V, I, S and Q prefixes,
        /// each stored separately. For example, setting RMIN to 5 and RMAX to 2 is accepted and
        /// both read back unchanged, because nothing compares them or rejects a zero increment.
        /// </summary>
        private decimal v_rmax;
        private decimal v_rmin;
        private decimal v_rinc;
        private decimal v_hamax;
        private decimal v_hamin;
        private decimal v_hainc;
        private decimal v_vmax;
        private decimal v_vmin;
        private decimal v_vinc;
        private decimal v_imax;
        private decimal v_imin;
        private decimal v_iinc;
        private decimal v_smax;
        private decimal v_smin;
        private decimal v_sinc;
        private decimal v_qmax;
        private decimal v_qmin;
        private decimal v_qinc;
        /// <summary>
        /// v_valor is a string, unlike the decimal fields around it, so any numeric reading of it
        /// depends on the caller's parsing and culture.
        /// </summary>
        private string v_valor;
        private decimal v_inac_total;
        /// <summary>
        /// v_motor, v_num_llanta and v_grupo are int and start at 0, so an unset record cannot be
        /// told apart from one set to 0 explicitly.
        /// </summary>
        private int v_motor;
        private string v_otro;
        private decimal v_ve_llantas;
        private decimal v_potencia;
        private decimal v_fac_opera;
        private decimal v_potencial;
        private decimal v_coef_comb;
        private decimal v_cap_carter;
        private decimal v_t_cambio;
        private decimal v_coef_aceit;
        private decimal v_c_combusti;
        private decimal v_c_lubrican;
        private decimal v_c_llantas;
        /// <summary>
        /// v_costototin, v_costototes, v_inac_total and v_espe_total are stored totals like
        /// v_total; none is derived from other fields inside this class.
        /// </summary>
        private decimal v_costototin;
        private string v_moneda;
        /// <summary>
        /// v_ver96 is read and written only through the Revision property, so a search for a
        /// matching property name will not find it.
        /// </summary>
        private string v_ver96;
        /// <summary>
        /// v_sal_gra is reached through the GrossSalary property, not a property named after the
        /// field.
        /// </summary>
        private decimal v_sal_gra;
        private decimal v_espe_total;
        private decimal v_costototes;
        private int v_num_llanta;
        private decimal v_horas_jor;
        /// <summary>
        /// v_p_lub is reached through LubricantPrice, while its neighbours v_p_comb and v_p_llan
        /// keep their own names as P_comb and P_llan.
        /// </summary>
        private decimal v_p_lub;
        private decimal v_p_comb;
        private decimal v_p_llan;
        private decimal v_costo_baso;
        private decimal v_costo_llao;
        private decimal v_meses_ano;
        private decimal v_capins;
        private int v_grupo;
        private decimal v_costo_piez;
        private decimal v_costo_pieo;
        private decimal v_ve_piez;
        private decimal v_c_piez;

        #endregion

        #region Propiedades

        // Permiten acceder a variables.

        public string NOMBRE
        {
            get { return v_nombre; }
            set { v_nombre = value; }
        }

        public decimal COSTO_BASE
        {
            get { return v_costo_base; }
            set { v_costo_base = value; }
        }

        public decimal COSTO_LLAN
        {
            get { return v_costo_llan; }
            set { v_costo_llan = value; }
        }

        public decimal VIDA_UTIL
        {
            get { return v_vida_util; }
            set { v_vida_util = value; }
        }

        public decimal HORAS_AN
        {
            get { return v_horas_an; }
            set { v_horas_an = value; }
        }

        public decimal SEGURO
        {
            get { return v_seguro; }
            set { v_seguro = value; }
        }

        public decimal TASA_INTER
        {
            get { return v_tasa_inter; }
            set { v_tasa_inter = value; }
        }

        /// <summary>
        /// The property is spelled MANTENIMIE while its field is v_mantenime; both names are used
        /// as they stand elsewhere, so renaming either one breaks callers that refer to it.
        /// </summary>
        public decimal MANTENIMIE
        {
            get { return v_mantenime; }
            set { v_mantenime = value; }
        }

        public decimal RESCATE
        {
            get { return v_rescate; }
            set { v_rescate = value; }
        }

        /// <summary>
        /// ALMACENAJE writes to v_almacenaj; the property name and field name differ in their last
        /// letters.
        /// </summary>
        public decimal ALMACENAJE
        {
            get { return v_almacenaj; }
            set { v_almacenaj = value; }
        }

        public decimal OTROS
        {
            get { return v_otros; }
            set { v_otros = value; }
        }

        /// <summary>
        /// TOTAL returns whatever value was last assigned, or 0 if none was; reading it does not
        /// recompute anything.
        /// </summary>
        public decimal TOTAL
        {
            get { return v_total; }
            set { v_total = value; }
        }

        public decimal RENTA_HORA
        {
            get { return v_renta_hora; }
            set { v_renta_hora = value; }
        }

        /// <summary>
        /// RMAX, RMIN and RINC are separate properties with no shared validation, so they can be
        /// set in any order without one setter overwriting another.
        /// </summary>
        public decimal RMAX
        {
            get { return v_rmax; }
            set { v_rmax = value; }
        }

        public decimal RMIN
        {
            get { return v_rmin; }
            set { v_rmin = value; }
        }

        public decimal RINC
        {
            get { return v_rinc; }
            set { v_rinc = value; }
        }

        public decimal HAMAX
        {
            get { return v_hamax; }
            set { v_hamax = value; }
        }

        public decimal HAMIN
        {
            get { return v_hamin; }
            set { v_hamin = value; }
        }

        public decimal HAINC
        {
            get { return v_hainc; }
            set { v_hainc = value; }
        }

        public decimal VMAX
        {
            get { return v_vmax; }
            set { v_vmax = value; }
        }

        public decimal VMIN
        {
            get { return v_vmin; }
            set { v_vmin = value; }
        }

        public decimal VINC
        {
            get { return v_vinc; }
            set { v_vinc = value; }
        }

        public decimal IMAX
        {
            get { return v_imax; }
            set { v_imax = value; }
        }

        public decimal IMIN
        {
            get { return v_imin; }
            set { v_imin = value; }
        }

        public decimal IINC
        {
            get { return v_iinc; }
            set { v_iinc = value; }
        }

        public decimal SMAX
        {
            get { return v_smax; }
            set { v_smax = value; }
        }

        public decimal SMIN
        {
            get { return v_smin; }
            set { v_smin = value; }
        }

        public decimal SINC
        {
            get { return v_sinc; }
            set { v_sinc = value; }
        }

        /// <summary>
        /// QuantityMax is the getter and setter for v_qmax, although the matching members of its
        /// triple are named QMIN and QINC.
        /// </summary>
        public decimal QuantityMax
        {
            get { return v_qmax; }
            set { v_qmax = value; }
        }

        public decimal QMIN
        {
            get { return v_qmin; }
            set { v_qmin = value; }
        }

        public decimal QINC
        {
            get { return v_qinc; }
            set { v_qinc = value; }
        }

        public string VALOR
        {
            get { return v_valor; }
            set { v_valor = value; }
        }

        public decimal INAC_TOTAL
        {
            get { return v_inac_total; }
            set { v_inac_total = value; }
        }

        public int MOTOR
        {
            get { return v_motor; }
            set { v_motor = value; }
        }

        public string OTRO
        {
            get { return v_otro; }
            set { v_otro = value; }
        }

        public decimal VE_LLANTAS
        {
            get { return v_ve_llantas; }
            set { v_ve_llantas = value; }
        }

        public decimal POTENCIA
        {
            get { return v_potencia; }
            set { v_potencia = value; }
        }

        public decimal FAC_OPERA
        {
            get { return v_fac_opera; }
            set { v_fac_opera = value; }
        }

        public decimal POTENCIAL
        {
            get { return v_potencial; }
            set { v_potencial = value; }
        }

        public decimal COEF_COMB
        {
            get { return v_coef_comb; }
            set { v_coef_comb = value; }
        }

        public decimal CAP_CARTER
        {
            get { return v_cap_carter; }
            set { v_cap_carter = value; }
        }

        public decimal T_CAMBIO
        {
            get { return v_t_cambio; }
            set { v_t_cambio = value; }
        }

        public decimal COEF_ACEIT
        {
            get { return v_coef_aceit; }
            set { v_coef_aceit = value; }
        }

        public decimal C_COMBUSTI
        {
            get { return v_c_combusti; }
            set { v_c_combusti = value; }
        }

        public decimal C_LUBRICAN
        {
            get { return v_c_lubrican; }
            set { v_c_lubrican = value; }
        }

        public decimal C_LLANTAS
        {
            get { return v_c_llantas; }
            set { v_c_llantas = value; }
        }

        public decimal COSTOTOTIN
        {
            get { return v_costototin; }
            set { v_costototin = value; }
        }

        public string MONEDA
        {
            get { return v_moneda; }
            set { v_moneda = value; }
        }

        /// <summary>
        /// Revision returns v_ver96 directly, so it is null on a new instance until assigned.
        /// </summary>
        public string Revision
        {
            get { return v_ver96; }
            set { v_ver96 = value; }
        }

        public decimal GrossSalary
        {
            get { return v_sal_gra; }
            set { v_sal_gra = value; }
        }

        public decimal ESPE_TOTAL
        {
            get { return v_espe_total; }
            set { v_espe_total = value; }
        }

        public decimal COSTOTOTES
        {
            get { return v_costototes; }
            set { v_costototes = value; }
        }

        /// <summary>
        /// NUM_LLANTA is an int, so a fractional count has to be converted by the caller before
        /// assignment; a decimal cannot be assigned to it implicitly.
        /// </summary>
        public int NUM_LLANTA
        {
            get { return v_num_llanta; }
            set { v_num_llanta = value; }
        }

        public decimal HORAS_JOR
        {
            get { return v_horas_jor; }
            set { v_horas_jor = value; }
        }

        /// <summary>
        /// LubricantPrice backs onto v_p_lub; its English name differs from the field, unlike most
        /// members of this class.
        /// </summary>
        public decimal LubricantPrice
        {
            get { return v_p_lub; }
            set { v_p_lub = value; }
        }

        public decimal P_comb
        {
            get { return v_p_comb; }
            set { v_p_comb = value; }
        }

        public decimal P_llan
        {
            get { return v_p_llan; }
            set { v_p_llan = value; }
        }

        public decimal Costo_baso
        {
            get { return v_costo_baso; }
            set { v_costo_baso = value; }
        }

        public decimal Costo_llao
        {
            get { return v_costo_llao; }
            set { v_costo_llao = value; }
        }

        public decimal Meses_ano
        {
            get { return v_meses_ano; }
            set { v_meses_ano = value; }
        }

        public decimal Capins
        {
            get { return v_capins; }
            set { v_capins = value; }
        }

        /// <summary>
        /// Grupo is an int with default 0; the class attaches no meaning to any particular value.
        /// </summary>
        public int Grupo
        {
            get { return v_grupo; }
            set { v_grupo = value; }
        }

        public decimal Costo_piez
        {
            get { return v_costo_piez; }
            set { v_costo_piez = value; }
        }

        public decimal Costo_pieo
        {
            get { return v_costo_pieo; }
            set { v_costo_pieo = value; }
        }

        public decimal Ve_piez
        {
            get { return v_ve_piez; }
            set { v_ve_piez = value; }
        }

        /// <summary>
        /// C_piez is the last property; like all the others it has no side effects, so reading and
        /// writing properties in any order gives the same stored state.
        /// </summary>
        public decimal C_piez
        {
            get { return v_c_piez; }
            set { v_c_piez = value; }
        }
        #endregion
    }
}
