/*
 * Plain data holder in the Cms domain. It is a partial class with an empty constructor and
 * settable integer, string and DateTime properties, and it has no logic of its own.
 */
using System;

namespace Opus.Exportador2010.Cms.Domain
{
    public partial class TablaW
    {
        public TablaW()
        {
        }
        public int Res_tip { get; set; }
        public string Res_num { get; set; }
        public string Res_cve { get; set; }
        /// <summary>
        /// Nothing assigns defaults, so unset dates stay DateTime.MinValue and unset strings stay
        /// null.
        /// </summary>
        public DateTime Res_fei { get; set; }
        public DateTime Res_fet { get; set; }
        public int Res_imp { get; set; }
        public int Res_noe { get; set; }
        public int Res_fae { get; set; }
    }
}
