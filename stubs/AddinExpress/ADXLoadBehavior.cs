// Stand-in for Add-in Express (AddinExpress.MSO): how the Office host loads an add-in.
namespace AddinExpress.MSO
{
    public enum ADXLoadBehavior
    {
        lbDisconnected,
        lbNeverLoaded
    }
}
