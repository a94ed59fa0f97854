/*
 * Gives a view a settable PresentationService and a method to apply its presentation.
 */
using JalreRex.Presentation;

namespace JalreRex.Gui
{
    public interface IViewFormat
    {
        PresentationService PresentationService { get; set; }
        void InitPresentation();
    }
}
