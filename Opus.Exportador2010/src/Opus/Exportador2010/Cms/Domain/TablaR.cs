/*
 * Holds one record of TablaR as a set of public auto-properties with no logic of their own.
 * Whatever fills an instance and whatever reads it must agree on the values, because nothing here
 * checks them or links one field to another.
 */
using System;

namespace Opus.Exportador2010.Cms.Domain
{
    /// <summary>
    /// Only the implicit parameterless constructor exists, so every field starts at its type's
    /// default until it is assigned.
    /// </summary>
    public class TablaR
    {
        /// <summary>
        /// Id and Idunico are separate ints, and nothing here keeps either one unique or ties them
        /// together.
        /// </summary>
        public int Id { get; set; }
        public int Idunico { get; set; }
        public int Frente { get; set; }
        /// <summary>
        /// String properties stay null until set, so readers should handle null as well as empty
        /// text.
        /// </summary>
        public string Descripcio { get; set; }
        public string Visto { get; set; }
        public string Nivel { get; set; }
        /// <summary>
        /// DateTime is non-nullable here, so an unset date reads as DateTime.MinValue and can't be
        /// told apart from that value being stored.
        /// </summary>
        public DateTime FechaAux { get; set; }
        public string Signo { get; set; }
        public string Nombre { get; set; }
        public string Numcal { get; set; }
        /// <summary>
        /// Decimal amounts default to 0, so an unset quantity reads the same as a real zero.
        /// </summary>
        public decimal Cantidad { get; set; }
        public decimal Avanzado { get; set; }
        public DateTime Fini { get; set; }
        public DateTime Fter { get; set; }
        public int Hini { get; set; }
        public int Hter { get; set; }
        public string Cadura { get; set; }
        public decimal Asignado { get; set; }
        public string Claveusuar { get; set; }
        public string Unidad { get; set; }
        public decimal Uniasig { get; set; }
        public decimal Rendi { get; set; }
        public string Comenta { get; set; }
        public decimal Costo { get; set; }
        public int Tamdis { get; set; }
        /// <summary>
        /// Discan is typed object, so it can hold any value or null, and readers must check its
        /// runtime type before casting.
        /// </summary>
        public object Discan { get; set; }
        public int Horaux { get; set; }
        public int Hollibre { get; set; }
        public int Holtotal { get; set; }
        public string Marca1 { get; set; }
        public int Pre_idun { get; set; }
        public string Archifoto { get; set; }
        public decimal Mulvol { get; set; }
        public string Selcont { get; set; }
        public decimal Remcontrat { get; set; }
        public string Canoprop { get; set; }
        public decimal Asigacum { get; set; }
        public decimal Asigacumon { get; set; }
        public decimal Avanestvol { get; set; }
        public decimal Avanestmon { get; set; }
        public decimal Avanconvol { get; set; }
        public decimal Avanconmon { get; set; }
        public DateTime Fechavaest { get; set; }
        public int Horavaest { get; set; }
        public DateTime Fechavacon { get; set; }
        public int Horavacon { get; set; }
        public decimal Cantidadc { get; set; }
        public decimal Costopac { get; set; }
        public decimal Pagado { get; set; }
        public decimal Cextra { get; set; }
        public decimal Simporest { get; set; }
        public decimal Simporprog { get; set; }
        public decimal Asigacu2 { get; set; }
        public decimal Asigacumo2 { get; set; }
        public int PosX { get; set; }
        public int Posy { get; set; }
        public int Num_Suc { get; set; }
        public string Posusu { get; set; }
        public string Tiporen { get; set; }
        public int Mini { get; set; }
        public int Sini { get; set; }
        public int Mter { get; set; }
        public int Ster { get; set; }
        public int Minaux { get; set; }
        public int Segaux { get; set; }
        /// <summary>
        /// The Ind_ fields follow the same defaults: numbers start at 0 and strings start at null.
        /// </summary>
        public decimal Ind_pun_of { get; set; }
        public int Ind_pref { get; set; }
        public string Ind_tipo { get; set; }
        public decimal Ind_pun_ob { get; set; }
        public string Ind_uni_ob { get; set; }
        public decimal Ind_ctd_ob { get; set; }
        public string Ind_catfsr { get; set; }
        public decimal Ind_fsr { get; set; }
        public string Ind_wbs { get; set; }
    }
}
