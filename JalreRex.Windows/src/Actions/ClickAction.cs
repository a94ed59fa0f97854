/*
 * Implements IAction with the fixed action name "Click".
 */
namespace JalreRex.Windows.Actions
{
    public class ClickAction : IAction
    {
        public string ActionName
        {
            get
            {
                return "Click";
            }
        }
    }
}
