// Stand-in for DevExpress XtraSplashScreen: SplashScreenManager, which shows wait forms.
using System.ComponentModel;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
    }
}
