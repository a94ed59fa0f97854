/*
 * Lists the ways an activity can be copied, from None (0) to AddNew (7).
 */
namespace Opus.Control.Domain.Recursos
{
    public enum OpcionCopiadoActividad
    {
        None,
        Move,
        Copy,
        Replace,
        CutReplace,
        ReplaceDrillDown,
        AddDrillDown,
        AddNew
    }
}
