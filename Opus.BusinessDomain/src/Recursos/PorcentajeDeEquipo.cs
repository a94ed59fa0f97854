/*
 * Holds the EnEspera and Inactivo percentages for equipment; the constructor starts both at zero
 * until a caller sets them.
 */
namespace Opus.BusinessDomain.Recursos
{
    #region Propiedades

    public class PorcentajeDeEquipo
    {
        #region [ CONSTRUCTORES ]

        public PorcentajeDeEquipo()
        {
            EnEspera = decimal.Zero;
            Inactivo = decimal.Zero;
        }

        #endregion

        public decimal EnEspera { get; set; }

        public decimal Inactivo { get; set; }
    }

    #endregion
}
