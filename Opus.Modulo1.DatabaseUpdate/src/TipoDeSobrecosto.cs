/*
 * Enumerates seven sobrecosto kinds, usable only inside this assembly.
 */
namespace Opus.Modulo1.DatabaseUpdate
{
    internal enum TipoDeSobrecosto
    {
        /// <summary>
        /// Has value zero, so it is the default for any unassigned field of this type.
        /// </summary>
        TotalSobrecostos,
        VariableSistema,
        FormulaSistema,
        VariableUsuario,
        FormulaUsuario,
        FormulaUsuarioME,
        SubTotal
    }
}
