/*
 * Typed collection of document windows, with all behavior inherited from the base.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
    public class DocumentWindowCollection : BaseWindowCollection<DocumentWindow>
    {
    }
}
