/*
 * Defines two module values, each reachable under two member names.
 */
using System.Windows.Forms;

namespace JalreRex.Windows.ProjectSession
{
    public enum DataRepositoryModule
    {
        PresupuestoProgramable,
        ControlIntegral,
        /// <summary>
        /// Equals PresupuestoProgramable, value 0, so both names compare equal.
        /// </summary>
        Budgeting = PresupuestoProgramable,
        DamEstimating = ControlIntegral
    }
}
