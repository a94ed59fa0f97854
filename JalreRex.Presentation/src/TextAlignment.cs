/*
 * Three text alignments, numbered 0, 1 and 2 in declared order.
 */
namespace JalreRex.Presentation
{
    public enum TextAlignment
    {
        Left,
        Right,
        Center,
    }
}
