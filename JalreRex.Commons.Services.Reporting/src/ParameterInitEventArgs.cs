/*
 * Event data that names one parameter by its id, fixed at construction, with a Handled flag for
 * subscribers to set.
 */
namespace JalreRex.Commons.Services.Reporting
{
    public class ParameterInitEventArgs
    {
        string idParameter;
        bool handled;
        public string IdParameter { get { return idParameter; } private set { idParameter = value; } }

        public bool Handled { get { return handled; } set { handled = true; } }

        public ParameterInitEventArgs(string idParameter) {
            IdParameter = idParameter;
        }
    }
}
