/*
 * Stores ViewWindow items and finds one by name anywhere in the view tree.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
  public class ViewWindowCollection : BaseWindowCollection<ViewWindow>
  {
    public ViewWindowCollection()
    {
    }

    /// <summary>
    /// Searches depth-first, checking each item and then all of its descendants before the next
    /// sibling. It returns the first match, or null when there is none.
    /// </summary>
    public ViewWindow FindViewWindow(string name)
    {
      ViewWindow result = null;
      if (this.Items != null)
      {
        foreach (ViewWindow viewWindow in this.Items)
        {
          if (viewWindow.Name == name)
          {
            result = viewWindow;
            break;
          }
          else
          {
            result = viewWindow.ChildViews.FindViewWindow(name);
            if (result != null)
            {
              break;
            }
          }
        }
      }
      return result;
    }
  }
}
