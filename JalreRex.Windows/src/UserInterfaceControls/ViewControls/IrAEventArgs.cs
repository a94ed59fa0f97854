/*
 * Event data carrying an integer object id and a result-type string. Both are set by the
 * constructor and can be replaced later through the public setters.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls {
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Descripción breve de EventArgs.
    /// </summary>
    public class IrAEventArgs : EventArgs {
        #region Miembros de servicio

        private int _objectOid;
        private string _resultType;

        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectOid"></param>
        /// <param name="tipo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]public IrAEventArgs(int objectOid, string tipo) {
            // The constructor assigns through the setters rather than the fields. The string is
            // stored exactly as given, including null or empty.
            ObjectOid = objectOid;
            ResultType = tipo;
        }

        public int ObjectOid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _objectOid; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _objectOid = value; }
        }

        public string ResultType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _resultType; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _resultType = value; }
        }
    }
}
