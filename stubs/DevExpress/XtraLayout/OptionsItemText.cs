// Stand-in for DevExpress XtraLayout: OptionsItemText, how a group's items place their captions.
namespace DevExpress.XtraLayout
{
    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
    }
}
