/*
 * Typed collection of project windows, with all behavior inherited from the base.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
    public class ProjectWindowCollection : BaseWindowCollection<ProjectWindow>
    {
    }
}
