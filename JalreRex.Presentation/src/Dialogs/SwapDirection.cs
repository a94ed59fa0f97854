/*
 * Gives the two directions, Up and Down, for dialog swap operations.
 */
namespace JalreRex.Presentation.Dialogs
{
    internal enum SwapDirection
    {
        Up,
        Down,
    }
}
