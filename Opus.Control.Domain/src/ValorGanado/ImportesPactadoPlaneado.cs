/*
 * Holds two decimal amounts, ImportePactado and ImportePlaneado, as a plain carrier with no entity
 * identity, validation or derived values.
 */
using JalreRex.Domain;

namespace Opus.Control.Domain.ValorGanado {
    public class ImportesPactadoPlaneado {
        #region Propiedades

        public decimal ImportePactado { get; set; }
        public decimal ImportePlaneado { get; set; }

        #endregion Propiedades

        #region Constructor

        public ImportesPactadoPlaneado() : base() {

        }

        #endregion Constructor

    }
}
