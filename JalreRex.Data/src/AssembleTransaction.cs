using System;
using NHibernate;

namespace JalreRex.Data
{
    /// <summary>
    /// Crea las transacciones de las unidades de trabajo.
    /// </summary>
    public static class AssembleTransaction
    {
        /// <summary>
        /// Una transacción de tipo TManager sobre la sesión dada, de lectura y escritura o de solo lectura.
        /// Sin sesión, la transacción trabaja sobre la del objeto al que se agrega como colaborador.
        /// </summary>
        public static TTransaction Assemble<TTransaction, TManager>(ISession session, bool readWrite)
            where TManager : TTransaction
        {
            return (TTransaction)Activator.CreateInstance(typeof(TManager), session, readWrite);
        }
    }
}
