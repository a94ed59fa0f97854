/*
 * Plain data holder pairing an integer Id and Nivel with a TipoRenglon; no logic.
 */
using JalreRex.Domain;

namespace Opus.Control.AdministradorReportes.Reportes
{
    public class TareaDto
    {
        public int Id { get; set; }
        public int Nivel { get; set; }
        public TipoRenglon Tipo { get; set; }
    }
}
