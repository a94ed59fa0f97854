/*
 * Carries one row as plain settable properties, with no logic or validation, so every value is
 * whatever the caller assigns.
 */
namespace Opus.Exportador2010.Cms.Domain
{
    public class TablaI
    {


        public int Renglon { get;set; }

        public string Var { get;set; }

        public string Desc { get;set; }

        public decimal Porcen { get;set; }

        public string Formula { get;set; }

        public decimal Importe { get;set; }

        /// <summary>
        /// Porcen, Formula and Importe repeat here and below with mn and me suffixes, giving three
        /// parallel sets of the same fields.
        /// </summary>
        public decimal Porcenmn { get;set; }

        public string Formulamn { get;set; }

        public decimal Importemn { get;set; }

        public decimal Porcenme { get;set; }

        public string Formulame { get;set; }

        public decimal Importeme { get;set; }

        /// <summary>
        /// These four flags default to false unless assigned.
        /// </summary>
        public bool Se_suma { get;set; }

        public bool Se_impr { get;set; }

        public bool Se_fin { get;set; }

        public bool Se_subraya { get;set; }

        public string Alinea { get;set; }

        public int Decimales { get;set; }


    }
}
