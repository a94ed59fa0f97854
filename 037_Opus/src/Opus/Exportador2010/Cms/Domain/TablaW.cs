using System;

namespace Opus.Exportador2010.Cms.Domain
{
    public partial class TablaW
    {
        /// <summary>
        /// Partial class: ObtenerPropiedades is not declared in this file, so it must come from
        /// another part of TablaW.
        /// </summary>
        public TablaW()
        {
            // Runs before any caller sets a property, so values it assigns can be overwritten by
            // an object initializer.
            ObtenerPropiedades(this);
        }
        public int Res_tip { get; set; }
        public string Res_num { get; set; }
        public string Res_cve { get; set; }
        public DateTime Res_fei { get; set; }
        public DateTime Res_fet { get; set; }
        public int Res_imp { get; set; }
        public int Res_noe { get; set; }
        public int Res_fae { get; set; }
    }
}
