/*
 * Carries a set of independent boolean flags, each settable, all false on a new instance because
 * the empty constructor assigns none. The class has no behavior, so what each flag means depends
 * entirely on the code that reads it.
 */
using Jalrerex.Commons.Services.Utility;
using System.Windows.Forms;

namespace Opus.Control.Aplicacion.Services.Proyectos
{
    public class OpcionesCargarCatalogo
    {
        public bool DatosGenerales { get; set; }
        public bool MascaraEdc { get; set; }
        public bool MascaraEdo { get; set; }
        public bool Cad { get; set; }
        public bool ManoObra { get; set; }
        public bool FechasProgramacion { get; set; }
        public bool Calculos { get; set; }
        public bool Recalculo { get; set; }
        public bool TipoMovimientosBodega { get; set; }
        public bool TipoCostosBodega { get; set; }
        public bool Clasificaciones { get; set; }

        public OpcionesCargarCatalogo()
        {
        }
    }
}
