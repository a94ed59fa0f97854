/*
 * Declares one delegate type for handlers of ActualizarFormulaRecursosEventArgs events.
 */
namespace Opus.Modulo1.Application.SmartParts
{
    #region Delegates
    /// <summary>
    /// Follows the standard sender-plus-arguments event handler shape.
    /// </summary>
    public delegate void ActualizarFormulaRecursosEventHandler(object sender, ActualizarFormulaRecursosEventArgs e);
    #endregion
}
