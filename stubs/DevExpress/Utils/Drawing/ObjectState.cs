// Stand-in for DevExpress Utils.Drawing: ObjectState, the state an element is drawn in.
namespace DevExpress.Utils.Drawing
{
    public enum ObjectState
    {
        Normal = 0,
        Hot = 1,
        Pressed = 2,
        Disabled = 4,
        Selected = 8
    }
}
