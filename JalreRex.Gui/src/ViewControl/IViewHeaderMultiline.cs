/*
 * Grid header contract for multi-line captions: setup, height adjustment and maximum height.
 */
namespace JalreRex.Gui.ViewControl
{
    internal interface IViewHeaderMultiline
    {
        int AdjustHeaderHeight();
        float GetMaximumHeaderHeight();
        void InitMultiLineBehavior();
    }
}
