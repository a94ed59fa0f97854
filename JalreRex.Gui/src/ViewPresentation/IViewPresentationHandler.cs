
/*
 * Contract for moving a presentation schema between a control and its IViewPresentation.
 */
namespace JalreRex.Gui.ViewPresentation
{
    public interface IViewPresentationHandler
    {
        IViewPresentation ViewPresentation { get; set; }
        void CreateSchemaFromControl();
        void SetSchemaToControl();
        void ClearOrphanViewColumns();
    }
}
